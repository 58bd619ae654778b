namespace IXTEZO.Web.API
{
    /// <summary>
    /// 栏目类型: the kinds of content and category the site has, named as the pages name them.
    /// </summary>
    public enum ColumnType
    {
        // A comment kind's number is the ColumnID its comments have in tbComment (franchise: 4).
        Agent = 100, agent, AgentComment = 4, Articles, cp, Download, download, Help, help, HelpColumn, Helps, helpsys,
        list, Mdownload, News, news, PRODUCT, Product, product, ProductColumn, Products, products,
        products_project, Project, project, ProjectColumn, server_s, ShowCase, Store, TuWen, unknown, WebSite,
        产品, 代理商, 商家产品, 手机版, 招商加盟, 方案, 方案服务中心, 资讯, 项目
    }
}
