namespace IXTEZO.Web.API
{
    /// <summary>
    /// 栏目类型: the kinds of content and category the site has, named as the pages name them.
    /// </summary>
    public enum ColumnType
    {
        // A comment kind's number is the ColumnID its comments have in tbComment (project 3, franchise 4,
        // help 5); the other names are numbered from 100 on.
        Agent = 100, agent, AgentComment = 4, Articles = 102, cp, Download, download, Help = 5, help = 106, HelpColumn, Helps, helpsys,
        list, Mdownload, News, news, PRODUCT, Product, product, ProductColumn, Products, products,
        products_project, Project = 3, project = 121, ProjectColumn, server_s, ShowCase, Store, TuWen, unknown, WebSite,
        产品, 代理商, 商家产品, 手机版, 招商加盟, 方案, 方案服务中心, 资讯, 项目
    }
}
