/*
 * Lists site map entries from VW_SiteMap in a paged repeater, filtered by a column drop-down, and
 * can rebuild the whole tbsitemap table from scratch. Page_PreLoad fills the drop-down and
 * restores its selection before Page_Load binds the list, so the filter is in place on every
 * request. btnInitHtml_Click clears tbsitemap, inserts top-level menu rows from Config/Mune.xml,
 * then copies rows from the product, news, help, project and agent sources chosen by the
 * pipe-separated SiteMapColumn setting. After rebuilding it regenerates the mobile and PC site map
 * HTML and XML files and redirects to the same URL. LinkButton_Click regenerates the PC files
 * after a "del" command.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.Mobile;
using IXTEZO.Web.UI;
using IXTEZO.Web.Tools;

namespace IXTEZO.Web.Manager
{
    public class SiteMap : IXTEZO.Web.UI.AdminPageSet
    {

        #region 属性集
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected System.Web.UI.WebControls.DropDownList ddlColumnID;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.WebControls.LinkButton btnSave;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected ManagerUserControl.RightColumn RightColumn;
        protected System.Web.UI.HtmlControls.HtmlForm Form2;

        /// <summary>
        /// Column list handed to BindRepeatAndPager for the VW_SiteMap view; it must include every
        /// field the repeater template reads.
        /// </summary>
        protected string ShowedFields = IXTEZO.ComUtls.GetFields(false, VW_SiteMap._.ID, VW_SiteMap._.Title, VW_SiteMap._.URL
        , VW_SiteMap._.ChangeFreq, VW_SiteMap._.Priority, VW_SiteMap._.OrderID, VW_SiteMap._.Enable, VW_SiteMap._.InputTime
        , VW_SiteMap._.ColumnName);
        /// <summary>
        /// ItemName and TableName override AdminPageSet members, so the base class works against
        /// the tbSiteMap table under this display name.
        /// </summary>
        protected override string ItemName
        {
            get { return "网站地图"; }
        }

        protected override string TableName
        {
            get
            {
                return "tbSiteMap";
            }
        }

        #endregion


        #region 事件集
        /// <summary>
        /// Runs before Page_Load on every request, postbacks included, so the drop-down exists and
        /// its selection is set from the "cid" query value before any binding or event handler uses
        /// it.
        /// </summary>
        protected void Page_PreLoad(object sender, EventArgs e)
        {           
            GetColumnID();
            ComUtls.SetSelectedItemByValue(ddlColumnID, QS("cid",""));

        }

        /// <summary>
        /// Binding happens only on the first GET; postbacks rebind through the BindBatch callback
        /// passed to ActionLinkButton_Click.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;

            BindBatch();
        }


        protected virtual void BindBatch()
        {
            // SqlWhere and SqlOrder come from the base class, so any filter or sort they carry is
            // applied here.
            BindRepeatAndPager("VW_SiteMap", ShowedFields, SqlWhere, SqlOrder);
        }

        /// <summary>
        /// The base ActionLinkButton_Click handles the command first, with BindBatch as its rebind
        /// callback. Only after it returns are the PC site map files rebuilt for "del", so the
        /// files reflect the table after the delete. A failure is logged and sends the user to the
        /// error page.
        /// </summary>
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            #region 防止跨站式攻击，必须由本网站程序引发关键操作
            ActionLinkButton_Click(sender, e, BindBatch);
            #endregion

            LinkButton btn = sender as LinkButton;
            if (btn.CommandName == "del")
            {
                try
                {
                    Tools.CreateHTML.CreateSiteMapHtml();
                    Tools.CreateHTML.CreateSiteMapXML();
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                    RedirectErrorPage("页面修改失败，请检查是否有权限进行文件的修改。");
                }
            }
        }

        /// <summary>
        /// The items come from OCache.SiteMapColumnTree, with ReName as the text and SID as the
        /// value. The first item is then turned into a prompt with an empty value, so choosing it
        /// means no column filter. The list must hold at least one item because Items[0] is
        /// indexed.
        /// </summary>
        protected virtual void GetColumnID()
        {
            DT = OCache.SiteMapColumnTree;
            ComUtls.BindDataToDropDownList(ddlColumnID, DT.DefaultView, "ReName", "SID");

            ddlColumnID.Items[0].Text = "请选择栏目名称";
            ddlColumnID.Items[0].Value = "";
        }

        /// <summary>
        /// 初始化站点地图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnInitHtml_Click(object sender, EventArgs e)
        {
            // Splitting with StringSplitOptions.None keeps empty parts, so each section keeps its
            // position: 0 product, 1 news, 2 help, 3 project, 4 agent. For example
            // "3|5|7,false|0|9" gives product rows with columnid 3, news rows with 5, help records
            // from tbhelp with 7, no project rows, and agent column rows with 9.
            string[] arrColumn = OConfig2.SMTP.SiteMapColumn.Split(new string[] { "|" }, StringSplitOptions.None);
            //清空表
            DbSession.Default.Excute("delete from tbsitemap");
            // The menu file is read from the site root into a DataTable, and menu rows are picked
            // from it with DataTable.Select below.
            DataTable dtMune = XMLTool.GetXML(System.Web.HttpContext.Current.Server.MapPath("/") + @"/Config/Mune.xml");
            // The change frequency is read from the app config key SiteMapChangeFreq, with
            // "weekly" given as the fallback. It is wrapped in single quotes so that it drops
            // straight into the SQL text as a string literal.
            string strChangeFreq = "'" + NVEngine.Tools.NewTools.GetNotNullOrEmpty(NVEngine.Tools.NewTools.GetAppWebConfig("SiteMapChangeFreq"), "weekly") + "'";
            if (dtMune.Rows.Count > 0)
            {
                //写主菜单
                foreach (DataRow row in dtMune.Select("MenuType = 1 and enable=1 and parentid=0", "Order ASC"))
                {
                    // Single quotes are doubled so that titles and URLs stay inside their SQL
                    // string literals.
                    string url = row["URL"].ToString().Replace("'", "''");
                    string order = row["Order"].ToString();
                    // This is a positional insert with no column list, so it depends on
                    // tbsitemap's column order. Placeholder {4} is used twice, so murl equals url.
                    // getdate() is left unquoted so that SQL Server evaluates it. For example,
                    // Title "About", URL "/about.html" and Order 3 give
                    // values(2,'About','','','/about.html','weekly','1.0',3,1,getdate(),'/about.html').
                    string str = string.Format("insert into tbsitemap values({0},'{1}','{2}','{3}','{4}',{5},'{6}',{7},{8},{9},'{4}')", 2, row["Title"].ToString().Replace("'", "''"), "", "", url, strChangeFreq, "1.0", order, 1, "getdate()");
                    DbSession.Default.Excute(str);
                }
            }
            // This SQL CASE expression is used as the url and murl value of column rows. An empty
            // URL becomes '/' + ExpandURL + the rewrite extension. For example, ExpandURL "news"
            // with ".html" gives "/news.html". Any other URL is kept as it is.
            string strUrl = string.Format("(CASE URL WHEN '' THEN '/'+ExpandURL+'{0}' ELSE URL END)", OConfig.Common.ReWriteUrlExt);
            // These two are unquoted, so in the tbhelp, tbproject and tbagent selects they act as
            // source column names firstpage and mobilepage, which fill url and murl.
            string strFirstPage = "firstpage";
            string strMobilePage = "mobilepage";
            // Every copied section row gets priority 0.7; menu rows get 1.0.
            string strPromotion = "'0.7'";
            // This check runs after the delete and the menu inserts. Redirecting here therefore
            // leaves tbsitemap holding only the menu rows.
            if (arrColumn == null || arrColumn.Length < 5)
            {
                RedirectErrorPage("页面修改失败，请检查是否有权限进行文件的修改。");
                return;
            }
            // "0" turns a section off. Any other value is parsed into the columnid given to the
            // copied rows, and becomes 0 if it is not a number. Rows with sid '0001' are excluded.
            if (arrColumn[0].Trim() != "0")
            {
                DbSession.Default.Excute(string.Format(@"insert into tbsitemap(columnid,title,photoname,photopath,url,changefreq,priority,orderid,enable,inputtime,murl) select {3},title,'','',{0},{1},{2},50,1,getdate(),{0} from vw_productcolumn where sid!='0001' and enable=1 order by sid asc, orderid asc", strUrl, strChangeFreq, strPromotion, ComUtls.ParseInt(arrColumn[0].Trim(), 0)));
            }
            if (arrColumn[1].Trim() != "0")
            {
                DbSession.Default.Excute(string.Format(@"insert into tbsitemap(columnid,title,photoname,photopath,url,changefreq,priority,orderid,enable,inputtime,murl) select {3},title,'','',{0},{1},{2},50,1,getdate(),{0} from vw_newscolumn where sid!='0001' and enable=1 order by sid asc, orderid asc", strUrl, strChangeFreq, strPromotion, ComUtls.ParseInt(arrColumn[1].Trim(), 0)));
            }
            if (arrColumn[2].Trim() != "0")
            {
                // The help section is either "id" or "id,flag". A single part, or a flag exactly
                // equal to "true" (case-sensitive), copies the help column tree. Any other flag
                // copies individual tbhelp records that are enabled, not deleted and already past
                // their showtime.
                string[] parray = arrColumn[2].Trim().Split(',');
                if (parray != null && parray.Length > 0)
                {
                    if (parray.Length == 1 || parray[1].Equals("true"))
                    {
                        DbSession.Default.Excute(string.Format(@"insert into tbsitemap(columnid,title,photoname,photopath,url,changefreq,priority,orderid,enable,inputtime,murl) select {3},title,'','',{0},{1},{2},50,1,getdate(),{0} from VW_HelpColumn where sid!='0001' and enable=1 order by sid asc, orderid asc", strUrl, strChangeFreq, strPromotion, ComUtls.ParseInt(parray[0].Trim(), 0)));
                    }
                    else
                    {
                        // In this format call {3} is the mobile page column and {4} is the parsed
                        // column id, unlike the column-tree inserts.
                        DbSession.Default.Excute(string.Format(@"insert into tbsitemap(columnid,title,photoname,photopath,url,changefreq,priority,orderid,enable,inputtime,murl) select {4},title,'','',{0},{1},{2},50,1,getdate(),{3} from tbhelp where enable=1 and ISDELETE=0 and showtime < getdate() order by orderid asc", strFirstPage, strChangeFreq, strPromotion, strMobilePage, ComUtls.ParseInt(parray[0].Trim(), 0)));
                    }
                }

            }
            // The project section uses the same "id" or "id,flag" layout as the help section, with
            // vw_projectcolumn and tbproject as its sources.
            if (arrColumn.Length > 3 && arrColumn[3].Trim() != "0")
            {
                string[] parray = arrColumn[3].Trim().Split(',');
                if (parray != null && parray.Length > 0)
                {
                    if (parray.Length == 1 || parray[1].Equals("true"))
                    {
                        DbSession.Default.Excute(string.Format(@"insert into tbsitemap(columnid,title,photoname,photopath,url,changefreq,priority,orderid,enable,inputtime,murl) select {3},title,'','',{0},{1},{2},50,1,getdate(),{0} from vw_projectcolumn where sid!='0001' and enable=1 order by sid asc, orderid asc", strUrl, strChangeFreq, strPromotion, ComUtls.ParseInt(parray[0].Trim(), 0)));
                    }
                    else
                    {
                        DbSession.Default.Excute(string.Format(@"insert into tbsitemap(columnid,title,photoname,photopath,url,changefreq,priority,orderid,enable,inputtime,murl) select {4},title,'','',{0},{1},{2},50,1,getdate(),{3} from tbproject where enable=1 and ISDELETE=0 and showtime < getdate() order by orderid asc", strFirstPage, strChangeFreq, strPromotion, strMobilePage, ComUtls.ParseInt(parray[0].Trim(), 0)));
                    }
                }
            }
            // The agent section follows the same layout, with VW_AgentColumn and tbagent as its
            // sources.
            if (arrColumn.Length > 4 && arrColumn[4].Trim() != "0")
            {
                string[] parray = arrColumn[4].Trim().Split(',');
                if (parray != null && parray.Length > 0)
                {
                    if (parray.Length == 1 || parray[1].Equals("true"))
                    {
                        DbSession.Default.Excute(string.Format(@"insert into tbsitemap(columnid,title,photoname,photopath,url,changefreq,priority,orderid,enable,inputtime,murl) select {3},title,'','',{0},{1},{2},50,1,getdate(),{0} from VW_AgentColumn where sid!='0001' and enable=1 order by sid asc, orderid asc", strUrl, strChangeFreq, strPromotion, ComUtls.ParseInt(parray[0].Trim(), 0)));
                    }
                    else
                    {
                        DbSession.Default.Excute(string.Format(@"insert into tbsitemap(columnid,title,photoname,photopath,url,changefreq,priority,orderid,enable,inputtime,murl) select {4},title,'','',{0},{1},{2},50,1,getdate(),{3} from tbagent where enable=1 and ISDELETE=0 and showtime < getdate() order by orderid asc", strFirstPage, strChangeFreq, strPromotion, strMobilePage, ComUtls.ParseInt(parray[0].Trim(), 0)));
                    }
                }
            }
            // The mobile files are built before the PC files. Any exception goes to the error page
            // without being logged, and in that case the redirect below is skipped.
            try
            {
                //生成手机版站点地图
                Mobile.CreateHTML.CreateSiteMapHtml();
                Mobile.CreateHTML.CreateSiteMapXML();
                //生成PC版地图
                Tools.CreateHTML.CreateSiteMapHtml();
                Tools.CreateHTML.CreateSiteMapXML();
            }
            catch (Exception)
            {
                RedirectErrorPage("页面修改失败，请检查是否有权限进行文件的修改。");
                return;
            }
            // Redirecting to the same URL makes the next request a GET, so Page_Load binds the
            // list again from the rebuilt table.
            Response.Redirect(Request.Url.ToString());
        }
        #endregion
        #region 方法集

        protected void ExecProduct()
        {

        }
        #endregion
    }
}
