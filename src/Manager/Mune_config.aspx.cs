/*
 * Provides an admin page for the site's navigation menus, which are kept in /Config/Mune.xml
 * rather than in a database table. The XML is loaded into a DataTable that is cached for five
 * minutes. The page shows one menu type at a time: header (1) or footer (2). The chosen type is
 * kept in Session["MenuType"] and changed by the two buttons. The link-button handlers enable,
 * disable or delete the checked entries, write the whole list back to the XML file, clear the
 * cache and rebind the repeater.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using IXTEZO.Web.UI;
using System.Data.SqlClient;
using ManagerUserControl;
using IXTEZO.Utls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using NVEngine.Tools;

namespace IXTEZO.Web.Manager
{
    public class Mune_config : AdminPageSet
    {
        protected override string ItemName { get { return "导航设置"; } }
        /// <summary>
        /// Also forms the start of the cache key " tbmenu DataTable" that Page_Load and BindBatch
        /// share, so both read the same cached table.
        /// </summary>
        protected override string TableName { get { return "tbMune"; } }
        protected string ShowedFields = "*";
        protected int _index = 1;
        protected int Type = 1;

        /// <summary>
        /// Filled on every request, postbacks included, for menu types 1 and 2 from the cached
        /// table by AdminTools.GetSubClasses.
        /// </summary>
        protected System.Data.DataTable MuneTree01;
        protected System.Data.DataTable MuneTree02;
        protected static bool isLoad;

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Button btnHeader;
        protected System.Web.UI.WebControls.Button btnFooter;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Walks the menu rows depth first and imports them into DT in display order, so each child
        /// row directly follows its parent. The caller must add the "_ClassName_" column to dt and
        /// point DT at a matching schema first, as BindBatch does. Example: a top row (ParentID 0)
        /// arrives at leve 1 unchanged; its child arrives at leve 2 as "├-" plus its title, with
        /// class "td_ml2".
        /// </summary>
        protected void GetSubClasses(DataTable dt, int tid, int parentid, int leve, string fh)
        {
            leve = leve + 1;
            // Selecting from a copy means the title prefix written below changes only the copied
            // row, never dt itself. Later recursive calls therefore still see the unprefixed
            // titles. Siblings come out in ascending Order.
            DataRow[] drs = dt.Copy().Select(string.Format("MenuType = {0} and ParentID={1}", tid, parentid), "Order ASC");
            if (drs != null && drs.Length > 0)
            {
                foreach (System.Data.DataRow dr in drs)
                {
                    // Top-level rows keep their title as is. Deeper rows get one fh prefix each,
                    // whatever their depth; the depth shows only in the CSS class name.
                    if (leve > 1)
                    {
                        dr["Title"] = fh + dr["Title"];
                        dr["_ClassName_"] = "td_ml" + leve;
                    }
                    DT.ImportRow(dr);
                    // Recurses with this row's oid as the new parent, which places the whole
                    // subtree before the next sibling.
                    GetSubClasses(dt, tid, (int)dr["oid"], leve, fh);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The app setting "updatemuneoid" gates a one-time rewrite of long OID values; any
            // value other than "true" runs the block below.
            bool flag = NVEngine.Tools.NewTools.GetAppWebConfig("updatemuneoid", false).Equals("true");
            string path = Server.MapPath("/") + "/Config/Mune.xml";
            if (!flag)
            {
                var strXML = IXTEZO.Utls.IOUtls.ReadFile(path);
                int max = Int32.MaxValue;
                // Int32.MaxValue is 2147483647, so len is 10 and the pattern matches only OID
                // values of ten or more digits.
                int len = max.ToString().Length;
                Regex re = new Regex("<OID>(\\d{" + len + ",})</OID>", RegexOptions.Multiline);
                strXML = re.Replace(strXML, m =>
                {
                    var val = m.Groups[1].Value;
                    // Keeps only the last len - 1 digits and strips leading
                    // zeros, e.g. "0000000000042" (13 digits) becomes "42".
                    return val.Substring(val.Length - len + 1).TrimStart('0');
                });
                // Writes "true" to the same key that was read above, so later requests skip this
                // block.
                NVEngine.Tools.NewTools.SetAppWebConfig("updatemuneoid", "true");
            }

            // The cache entry lasts five minutes; when it has expired or been cleared, the table
            // is parsed again from the XML file.
            DataTable dt = ComUtls.GetCache(this.TableName + " tbmenu DataTable") as System.Data.DataTable;
            if (dt == null)
            {
                dt = XMLTool.GetXML(path);
                ComUtls.AddCache(this.TableName + " tbmenu DataTable", dt, DateTime.Now.AddMinutes(5));
            }

            MuneTree01 = dt.Clone();
            IXTEZO.Admin.Tools.AdminTools.GetSubClasses(MuneTree01, dt, 1, 0, 0, "├-");
            MuneTree02 = dt.Clone();
            IXTEZO.Admin.Tools.AdminTools.GetSubClasses(MuneTree02, dt, 2, 0, 0, "├-");

            // The trees above are rebuilt on every request. The repeater is bound only on first
            // load here; postback handlers call BindBatch themselves.
            if (IsPostBack)
                return;

            BindBatch();
        }
        /// <summary>
        /// Binds the repeater to the rows of the currently selected menu type and highlights that
        /// type's button. Every handler that changes data or the menu type calls this method.
        /// </summary>
        protected virtual void BindBatch()
        {
            int tid = 1;
            // When the session holds no positive menu type, the header menu (1) is used.
            var s_mtype = Session["MenuType"] as int?;
            if (s_mtype != null && s_mtype > 0)
                tid = (int)s_mtype;
            this.Type = tid;

            DataTable dt = ComUtls.GetCache(this.TableName + " tbmenu DataTable") as System.Data.DataTable;
            if (dt == null)
            {
                dt = XMLTool.GetXML(Server.MapPath("/") + "/Config/Mune.xml");
                ComUtls.AddCache(this.TableName + " tbmenu DataTable", dt, DateTime.Now.AddMinutes(5));
            }
            // Copies the table before adding "_ClassName_". This keeps the extra column out of the
            // cached table that other requests share.
            dt = dt.Copy();
            dt.Columns.Add("_ClassName_", typeof(string));

            // Gives DT the schema of dt, including "_ClassName_", so GetSubClasses can import rows
            // into it.
            this.DT = dt.Clone();
            GetSubClasses(dt, tid, 0, 0, "├-");
            rptMain.DataSource = this.DT;
            rptMain.DataBind();

            // Any menu type other than 1 highlights the footer button.
            if (tid == 1)
                btnHeader.CssClass += " cur";
            else btnFooter.CssClass += " cur";

        }

        /// <summary>
        /// Runs the bulk enable/disable command. Before acting, it checks the post source, the
        /// update permission and the format of the checked IDs, and each failed check ends at the
        /// error page.
        /// </summary>
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            this.CheckPostSourceAndRedirect();
            if (!IXTEZO.BLL.Admin.CheckPermission(this.UpdatePermissionId))
            {
                this.RedirectErrorPage("您无权限更新项目。");
                return;
            }

            if (!ComUtls.CheckIDsFormat(this.CheckedItemIDs))
            {
                this.RedirectErrorPage("未有选中项。");
                return;
            }

            LinkButton btn = sender as LinkButton;
            if (btn == null)
            {
                throw new Exception("ERROR: 非 System.Web.UI.WebControls.LinkButton 控件不可调用方法 LinkButton_Click。");
            }
            // Command names are compared in lower case. A name that is neither enable nor disable
            // changes nothing, but the cache is still cleared and the list rebound.
            switch (btn.CommandName.ToLower())
            {
                case "enable":
                    this.EnableMune(true, this.CheckedItemIDs);
                    break;
                case "disable":
                    this.EnableMune(false, this.CheckedItemIDs);
                    break;
            }

            NewTools.ClearCache(this.TableName);
            BindBatch();
        }


        /// <summary>
        /// Sets Enable to 1 or 0 on each listed entry and writes each entry to Mune.xml with its
        /// own UpdateMune call. CheckedItemIDs is either a single OID or a comma-separated list.
        /// </summary>
        private void EnableMune(bool enbales, string CheckedItemIDs)
        {
            List<global::MuneXML> dt = IXTEZO.OConfig2.SMTP.GetMunelist();
            if (CheckedItemIDs.IndexOf(",") != -1)
            {
                var arrids = CheckedItemIDs.Split(',');
                for (int i = 0; i < arrids.Length; i++)
                {
                    var p = dt.Find(m => m.OID == arrids[i]);
                    p.Enable = enbales ? 1 : 0;
                    XMLTool.UpdateMune(Server.MapPath("/") + "/Config/Mune.xml", p);
                }
            }
            else
            {
                var p = dt.Find(m => m.OID == CheckedItemIDs);
                p.Enable = enbales ? 1 : 0;
                XMLTool.UpdateMune(Server.MapPath("/") + "/Config/Mune.xml", p);
            }
        }
        protected virtual void GetColumnID()
        {
        }

        /// <summary>
        /// Deletes the checked entries. The IDs are read from the raw "chkItem" form field, the
        /// matching entries are removed from the in-memory list, and the whole remaining list is
        /// then serialized back over Mune.xml.
        /// </summary>
        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
            this.CheckPostSourceAndRedirect();
            if (!IXTEZO.BLL.Admin.CheckPermission(this.DelPermissionId))
            {
                this.RedirectErrorPage("您无权限删除项目。");
                return;
            }

            if (string.IsNullOrEmpty(Request.Form["chkItem"]))
            {
                this.RedirectErrorPage("未有选中项。");
                return;
            }
            string[] str = Request.Form["chkItem"].ToString().Split(',');
            List<global::MuneXML> dt = IXTEZO.OConfig2.SMTP.GetMunelist();
            // j counts every submitted ID, and the final message reports that number.
            int j = 0;
            for (int i = 0; i < str.Length; i++)
            {
                dt.Remove(dt.Find(p => p.OID == str[i]));
                j++;
            }

            try
            {

                // The file is rewritten in full, so any entry missing from dt disappears from the
                // menu configuration.
                XMLTool.SerObject(Server.MapPath("/") + "/Config/Mune.xml", (object)dt);
                NewTools.ClearCache(this.TableName);
            }
            catch (Exception ex)
            {
                this.RedirectErrorPage("出错信息如下：<br/>1\\MuneXML修改失败，请检查是否有权限进行文件的修改。<br/>2\\" + ex.Message);
            }

            this.ShowTopMessage(string.Format("{0} 条记录已被删除", j));
            BindBatch();
        }

        /// <summary>
        /// Returns the parent's title for display. ParentID "0" means a top-level entry and gets a
        /// fixed label. Otherwise the list is searched for a matching OID, and an empty string
        /// comes back if none matches.
        /// </summary>
        protected string GetColumnTilte(string parentID)
        {
            string s = "";
            if (parentID != "0")
            {
                List<global::MuneXML> dt = IXTEZO.OConfig2.SMTP.GetMunelist();
                if (dt.Count > 0)
                {
                    foreach (var p in dt)
                    {
                        if (p.OID == parentID)
                        {
                            s = p.Title;
                            break;
                        }
                    }
                }
            }
            else
                s = "一级目录";
            return s;
        }
        /// <summary>
        /// Maps "1" to the header label and "2" to the footer label; any other value yields an
        /// empty string.
        /// </summary>
        protected string GetMenuType(string menutype)
        {
            string s = "";
            switch (menutype)
            {
                case "1":
                    s = "头部导航";
                    break;
                case "2":
                    s = "底部导航";
                    break;
            }
            return s;
        }

        /// <summary>
        /// Storing the type in session keeps the choice for later postbacks, which BindBatch reads
        /// through Session["MenuType"].
        /// </summary>
        protected void btnHeader_Click(object sender, EventArgs e)
        {
            Session["MenuType"] = 1;
            BindBatch();
        }

        protected void btnFooter_Click(object sender, EventArgs e)
        {
            Session["MenuType"] = 2;
            BindBatch();
        }
    }
}
