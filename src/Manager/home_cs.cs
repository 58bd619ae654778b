/*
 * Builds the admin home page and also serves its JavaScript config. A request with a "t" query
 * value is answered in OnInit with a script body and ended there, before the page runs. Any other
 * request goes to Page_Load, which registers that same URL as script "config", loads the version,
 * collects the admin's permission IDs and binds the enabled top-level menu rows to rpt. For each
 * bound row, rptContent_ItemDataBound queries that row's child menus into a nested repeater,
 * reusing the fields and PermissionIDs that Page_Load must set before DataBind runs.
 * IsShowDocument caches whether an online document is available.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using IXTEZO.Updata;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data;
using NVEngine;
using NVEngine.Tools;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// home 的摘要说明。
    /// </summary>

    public class home_cs : AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Filled in Page_Load from the admin's permission IDs after GetSystemIDs and
        /// de-duplication; both menu queries use it as the allowed set of menu IDs.
        /// </summary>
        protected string[] PermissionIDs;
        // 菜单等级的计数
        protected int MainMenuCount = 1;
        // 主菜单项存储对象
        protected string MainMenuItem = "";
        // 子菜单项存储对象
        protected string SubMenuItem = "";
        // 子菜单等级的计数
        protected int SubChildMenuCount = 1;
        // 子菜单项存储对象
        protected string SubChildMenuItem = "";

        /// <summary>
        /// 版本号
        /// </summary>
        protected string Version = NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("CurVersion"), "1.0");

        /// <summary>
        /// 权限所谓ID
        /// </summary>
        protected override string PermissionId
        {
            // All four permission IDs return the same fixed key, so viewing, deleting, updating
            // and inserting on this page pass or fail one shared check.
            get { return "ixtezo"; }
        }

        /// <summary>
        /// 删除权限ID
        /// </summary>
        protected override string DelPermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// 修改权限ID
        /// </summary>
        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// 添加权限ID
        /// </summary>
        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }


        protected override string ItemName
        {
            get { return "全网通"; }
        }

        protected string FramePath
        {
            get
            {
                // An empty "path" value falls back to the welcome frame, e.g. home.aspx gives
                // "admin_welcome" and home.aspx?path=x gives "x".
                string path = QS("path");
                if (path.Length == 0) return "admin_welcome";
                return path;
            }
        }

        protected virtual void Append()
        {
            // When the config value is "auto" it is replaced by the lowercased result of
            // IsIxtezoUpdate, "true" or "false", so it is a valid JavaScript literal. Any other
            // non-empty value is written verbatim and must itself be a valid script expression. An
            // empty value writes nothing.
            string selectmodular = NewTools.GetAppWebConfig("selectmodular");
            if (selectmodular.Equals("auto")) selectmodular = NVEngine.NVTempHelp.IsIxtezoUpdate().ToString().ToLower();
            if (!string.IsNullOrEmpty(selectmodular))
                Response.Write("selectmodular = window[\"selectmodular\"] = " + selectmodular + ";\r\n");
        }

        protected override void OnInit(EventArgs e)
        {
            // A non-empty "t" marks the script request registered in Page_Load as
            // "home.aspx?t=config". The body is IsWebUploader, then selectmodular, then
            // js/config.js under the override manager path when that file exists. Response.End
            // stops the request, so base.OnInit never runs and no page markup is sent. Expires
            // lets the browser reuse the script for 100 minutes.
            string paramt = QS("t");
            if (!string.IsNullOrEmpty(paramt))
            {
                Response.Write("IsWebUploader = " + ColumnTools.IsWebUploader.ToString().ToLower() + ";\r\n");
                Append();
                // Slashes are trimmed from the config value first, so "/admin/" and "admin" both
                // map "/admin/js/config.js".
                string path = IXTEZO.Utls.IOUtls.GetMapPath("/" + NewTools.GetAppWebConfig("overridemanagerpath").Trim('/') + "/js/config.js");
                if (System.IO.File.Exists(path))
                {
                    Response.Write("\r\n");
                    Response.WriteFile(path);
                }
                Response.Expires = 100;
                Response.End();
            }
            else base.OnInit(e);
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The script URL points back at this page; OnInit turns that request into the
            // JavaScript config.
            AddScript("config", "home.aspx?t=config");
            // The version from AutomaticUpdata replaces the config default set in the field
            // initializer.
            AutomaticUpdata automatic = new AutomaticUpdata(false);
            this.Version = automatic.Version;
            RemoveScript("common");
            // The same column list is reused by rptContent_ItemDataBound for the child menu query.
            fields = new Field[]
            {
                tbSystemMenu._.AuthorityID,
                tbSystemMenu._.ID,
                tbSystemMenu._.OrderID,
                tbSystemMenu._.ParentID,
                tbSystemMenu._.PhotoPath,
                tbSystemMenu._.Title,
                tbSystemMenu._.URL,
                tbSystemMenu._.CssClass,
                tbSystemMenu._.OpenMethod,
                tbSystemMenu._.Enable
            };
            string Ids = String.Join(",", OSession.Admin.PermissionIDS.ToArray());
            string deCacheIDstr = IXTEZO.ComUtls.GetSystemIDs(Ids);
            PermissionIDs = IXTEZO.ComUtls.GetArrDistinct(deCacheIDstr.Split(','));

            // Top-level menus are rows that are enabled, have ParentID 1, have an ID in
            // PermissionIDs and have a ModelType containing CurrentAuth, ordered by OrderID and
            // then InputTime.
            DataTable dt = DbSession.Default.From<tbSystemMenu>().Select(fields)
                .Where(tbSystemMenu._.Enable == true
                & tbSystemMenu._.ParentID == 1
                & tbSystemMenu._.ID.In(PermissionIDs)
                & tbSystemMenu._.ModelType.Like("%" + ENTAdmin.CurrentAuth + "%"))
                .OrderBy(tbSystemMenu._.OrderID.Asc & tbSystemMenu._.InputTime.Asc).ToDataTable();
            // With no permitted rows the repeater is left unbound and renders no menu.
            if (dt.Rows.Count > 0)
            {
                this.rpt.DataSource = dt;
                this.rpt.DataBind();
            }

            // When the admin's stored password equals this fixed value, an alert asks for the
            // default password to be changed.
            if (ENTAdmin.UserPassword.Equals("67925d5827471bcb7a8e668589cd714b"))
            {
                _Alert("请您及时修改默认密码，以防止网站后台密码被猜测出来！");
            }

            global::SiteTools.Initialization();
        }
        protected Repeater rpt;

        /// <summary>
        /// 后台所有模块绑定
        /// </summary>
        protected BlueCrystal.Data.Field[] fields;
        /// <summary>
        /// Header, footer and separator items are skipped. For each menu row, children are queried
        /// with the same filters plus ParentID equal to this row's ID, and placeholder links with
        /// URL "javascript:;" are excluded. The cast needs the ID column to be int. The nested
        /// rptContentSon is bound only when rows exist, and the table is disposed after binding.
        /// </summary>
        protected void rptContent_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem))
            {
                DataRowView rowView = (DataRowView)e.Item.DataItem;
                int menuid = (int)rowView["ID"];
                System.Web.UI.WebControls.Repeater rptContentSon = (System.Web.UI.WebControls.Repeater)e.Item.FindControl("rptContentSon");
                DataTable dt2 = DbSession.Default.From<tbSystemMenu>().Select(fields)
                           .Where(tbSystemMenu._.Enable == true
                           & tbSystemMenu._.ParentID == menuid
                           & tbSystemMenu._.ID.In(PermissionIDs)
                           & tbSystemMenu._.ModelType.Like("%" + ENTAdmin.CurrentAuth + "%")
                           & tbSystemMenu._.URL != "javascript:;")
                            .OrderBy(tbSystemMenu._.OrderID.Asc & tbSystemMenu._.InputTime.Asc).ToDataTable();
                if (dt2.Rows.Count > 0)
                {
                    rptContentSon.DataSource = dt2;
                    rptContentSon.DataBind();
                }
                dt2.Dispose();
            }
        }

        public string DocumentPath
        {
            // No separator is added, so an "IsOut" value of "/doc/" gives "/doc/document.html".
            get { return NVEngine.Tools.NewTools.GetAppWebConfig("IsOut") + "document.html"; }
        }

        /// <summary>
        /// 是否启用在线文档
        /// </summary>
        public bool IsShowDocument
        {
            get
            {
                // The result is computed on a cache miss and stored under "ShowDocument". It is
                // true only if the "document" config is non-empty and the mapped file exists. A
                // false result is cached too. The "as bool?" cast yields null for a missing or
                // non-bool entry, which forces a recompute.
                string CacheKey = "ShowDocument";
                bool? showDoc = IXTEZO.ComUtls.GetCache(CacheKey) as bool?;
                if (showDoc == null)
                {

                    showDoc = !String.IsNullOrEmpty(NewTools.GetAppWebConfig("document")) && System.IO.File.Exists(IXTEZO.Utls.IOUtls.GetMapPath(DocumentPath));
                    IXTEZO.ComUtls.AddCache(CacheKey, showDoc);
                }
                // A null value gives false through GetValueOrDefault.
                return showDoc.GetValueOrDefault() && showDoc.HasValue;
            }
        }
    }
}
