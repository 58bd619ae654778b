/*
 * Mobile comment list page for a product, news item, agent or project. DataBind first reads the
 * OID and type query values, then calls SetPager to query one page of comments and put the rows
 * and pager into the Velocity context. After that it looks up the subject's title to build the
 * page title. Page_Load resolves the template first, runs DataBind, adds SEO tags, and writes the
 * rendered template to a cleared response. SetPager depends on Oid and Type being set, so it must
 * run after they are read.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using System.Collections.Generic;
using BlueCrystal.Data;
using System.Data.SqlClient;
using IXTEZO;
using NVelocity;
using NVEngine;
using NVEngine.Tools;
using IXTEZO.Web.API;
using NVTools;
namespace IXTEZO.Web.Mobile.MArticles
{
    /// <summary>
    /// 产品评论类，调用文章模块数据
    /// </summary>
    public class Comment : MUserPage
    {
        /// <summary>
        /// Template variables collected by DataBind and SetPager and consumed by the renderer in
        /// Page_Load.
        /// </summary>
        protected VelocityContext context = new VelocityContext();
        /// <summary>
        /// 模板路径
        /// </summary>
        protected string TempPath = string.Empty;

        private string _oid;
        private string _type;
        /// <summary>
        /// Title of the commented subject; empty when no enabled record matches.
        /// </summary>
        public string newsTitle;
        private string Type_ = "ToolsComment";

        #region 属性
        /// <summary>
        /// 强类型化 Profile 属性
        /// </summary>
        /// <value></value>
        protected new virtual System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// 应用程序类
        /// </summary>
        /// <value></value>
        protected virtual ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion

        /// <summary>
        /// id
        /// </summary>
        public string Oid
        {
            get { return _oid; }
            set { _oid = value; }
        }

        /// <summary>
        /// 栏目类型
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 数据连接
        /// </summary>
        private void DataBind()
        {
            Oid = QS("OID", "");
            // Type is lowercased and trimmed before comparison, so "Agent " matches the "agent"
            // branch.
            Type = QS("type", "1").ToLower().Trim();
            // Runs after Oid and Type are assigned, because SetPager builds its SQL filter from
            // both.
            this.SetPager();


            // Type "1" reads products, "2" news and "agent" agents; any other value, including
            // unrecognised ones, reads projects.
            if (Type == "1")
            {
                VW_Product product = DbSession.Default.Get<VW_Product>(VW_Product._.ID == Oid && VW_Product._.Enable == true);
                newsTitle = product != null ? product.Title : string.Empty;
            }
            else if (Type == "2")
            {
                VW_News news = DbSession.Default.Get<VW_News>(VW_News._.ID == Oid && VW_News._.Enable == true);
                newsTitle = news != null ? news.Title : string.Empty;
            }
            else if (Type == "agent")
            {
                VW_Agent agent = DbSession.Default.Get<VW_Agent>(VW_Agent._.ID == Oid && VW_Agent._.Enable == true);
                newsTitle = agent != null ? agent.Title : string.Empty;
            }
            else
            {
                VW_Project project = DbSession.Default.Get<VW_Project>(VW_Project._.ID == Oid && VW_Project._.Enable == true);
                newsTitle = project != null ? project.Title : string.Empty;
            }

            // Builds the visible page title from the subject title; when no record matched, the
            // quotes around the title are empty.
            string title = "关于“" + newsTitle + "”的评论";//标题
            context.Put("pagetitle", title);
            context.Put("newsTitle", newsTitle);


        }



        #region 页面构造函数

        public override bool AddScripts
        {
            get
            {
                return true;
            }
        }

        public override Dictionary<string, string> Styles
        {
            get
            {
                return new Dictionary<string, string>
                {
                    {"skins","/Mobile/css/skins.css"},
                   {"news","/Mobile/Css/news.css"},
                   {"common","/Mobile/css/common.css"},
                };
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Template name comes from the "ToolsCommentTemp" mobile global setting, or
            // "ToolsComment01" if that setting is empty.
            TempPath = NVTools.NTools.GetMobileOtherTempPath(Type_, NVTools.Tools.GetNotNullOrEmpty(NewTools.GetMobileGlobal(Type_+"Temp"), Type_ + "01"));

            //调用数据
            DataBind();

            // Passes no column type, so SEO is set without column-specific data.
            NTools.SetColumnSeo(null, string.Empty, context, true);//模板seo

            Response.Clear();
            //分析模板页面
            Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
        }
        #endregion

        #region 页面方法

        /// <summary>
        /// 设置分页
        /// </summary>
        private void SetPager()
        {
            //分页设置
            this.PageSize = 10;
            string pagerUrl = "";
            // Single quotes are doubled because the value is inserted into a SQL string literal
            // below.
            string safeOid = (Oid ?? string.Empty).Replace("'", "''");
            if (Type == "agent")
            {
                // Agent comments come from agent applications filtered by ColumnID alone, not
                // SubjectID.
                this.TableName = "tbAgentApply";
                this.SqlOrder = "orderid asc,inputtime desc";
                this.SqlWhere = string.Format("Enable = 1 and  ColumnID='{0}'", safeOid);
                // Aliases ShortDesc as content and returns a constant 1 as FeedBack, so the
                // template sees the same columns as the tbcomment branch.
                this.ShowedFields = "ID,UserName,InputTime,ShortDesc as content,1 as FeedBack";

                //设置查询结果数据表
                DT = this.QueryTable();
            }
            else
            {
                this.TableName = "tbcomment";
                this.SqlOrder = "orderid asc,inputtime desc";
                // Other comments are matched on both the subject ID and the type string stored as
                // ColumnID, so a product comment with OID 5 needs SubjectID='5' and ColumnID='1'.
                this.SqlWhere = string.Format("Enable = 1 and SubjectID='{0}' and ColumnID='{1}'", safeOid, (Type ?? string.Empty).Replace("'", "''"));
                this.ShowedFields = "ID,UserName,InputTime,content,FeedBack";

                //设置查询结果数据表
                DT = this.QueryTable();
            }

            // The rows and pager are added only when results exist, so the template gets neither
            // variable for an empty list.
            if (DT != null && DT.Rows.Count > 0)
            {
                context.Put("rows", DT.Rows);
                //分析分页变量
                context.Put("pageSplit", new PageSplit(this.RecordCountVariable, this.PageSize, this.PageIndex, pagerUrl));
            }
        }
        #endregion
    }
}
