using System;
using System.Data;
using System.IO;
using System.Web;
using IXTEZO.OSession;

namespace IXTEZO.Web.UI
{
    /// <summary>
    /// 后台页面: a back-end page for signed-in administrators. Before the page loads it sends a
    /// visitor who is not signed in to the login page and one without the page's right
    /// (PermissionId) to the error page. A right is "menuID-code" of the menu entry whose URL is
    /// the page (or the page it borrows its rights from); "ixtezo" is held by every administrator.
    /// </summary>
    public partial class AdminPage : AdminBasePage
    {
        /// <summary>A step the base runs for the page (bind the list, save the object).</summary>
        public delegate void DeliBindBatch();

        private int? oid;

        #region 权限
        /// <summary>The right to open the page: by default the view right of the menu entry of this page.</summary>
        protected virtual string PermissionId
        {
            get { return InItPermissionIDS(CurrentPageName, "permission"); }
        }

        protected virtual string InsertPermissionId
        {
            get { return InItPermissionIDS(CurrentPageName, "insertpermission"); }
        }

        protected virtual string UpdatePermissionId
        {
            get { return InItPermissionIDS(CurrentPageName, "updatepermission"); }
        }

        protected virtual string DelPermissionId
        {
            get { return InItPermissionIDS(CurrentPageName, "delpermission"); }
        }

        /// <summary>The page's file name, "admin_list.aspx".</summary>
        protected string CurrentPageName
        {
            get { return Path.GetFileName(Request.Path); }
        }

        /// <summary>
        /// The right of kind ("permission", "insertpermission", "updatepermission",
        /// "delpermission") of the menu entry whose URL is url: "menuID-code". A page no entry
        /// names needs no right ("").
        /// </summary>
        protected string InItPermissionIDS(string url, string kind)
        {
            DataRow[] rows = OCache.SystemMenuTree.Select("URL='" + (url ?? string.Empty).Replace("'", "''") + "'");
            if (rows.Length == 0) return string.Empty;
            return rows[0]["ID"] + "-" + rows[0][kind];
        }

        /// <summary>As above, for the first of the two pages that has a menu entry.</summary>
        protected string InItPermissionIDS(string url, string url2, string kind)
        {
            string id = InItPermissionIDS(url, kind);
            return id.Length > 0 ? id : InItPermissionIDS(url2, kind);
        }

        /// <summary>The signed-in administrator.</summary>
        protected ENTAdmin ENTAdmin
        {
            get { return OSession.Admin.Current; }
        }

        protected override void OnInit(EventArgs e)
        {
            if (!BLL.Admin.CheckPassport())
            {
                Response.Redirect(ManagerPath + "index.aspx?URL=" + HttpUtility.UrlEncode(Request.RawUrl), true);
                return;
            }
            if (!BLL.Admin.CheckPermission(PermissionId))
            {
                RedirectErrorPage("您没有访问此页面的权限！");
                return;
            }
            AddScript("common", ManagerPath + "js/common.js");
            base.OnInit(e);
        }
        #endregion

        #region 对象
        /// <summary>The name of what the page handles ("管理员"), used in messages and the log.</summary>
        protected virtual string ItemName
        {
            get { return string.Empty; }
        }

        /// <summary>The table the page handles.</summary>
        protected virtual string TableName
        {
            get { return string.Empty; }
        }

        /// <summary>The record's id (query string oid; 0 for a new record).</summary>
        protected int OID
        {
            get
            {
                if (!oid.HasValue) oid = ComUtls.ParseInt(QS("oid"), 0);
                return oid.Value;
            }
            set { oid = value; }
        }

        /// <summary>What to do with the record (query string action, e.g. "copy").</summary>
        protected string OAction
        {
            get { return QS("action"); }
        }

        /// <summary>Whether the page is shown in a pop-up frame.</summary>
        public virtual bool IsIFrame
        {
            get { return false; }
        }

        /// <summary>After a save, go back to the list (listView()).</summary>
        protected bool IsListView = true;

        /// <summary>
        /// Tells the result of saving: a message, and for a saved record an entry of the operation
        /// log (added for a new record or a copy, changed otherwise).
        /// </summary>
        protected void SaveObjectNotify(int rows, string title)
        {
            bool isNew = OID < 1 || OAction == "copy";
            string msg;
            if (rows > 0)
            {
                InsertLog(ItemName, title, false, rows, isNew ? RequestActions.Add : RequestActions.Edit);
                msg = (isNew ? "添加" : "修改") + ItemName + "“" + title + "”成功！";
            }
            else
            {
                msg = (isNew ? "添加" : "修改") + ItemName + "“" + title + "”失败！";
            }
            _Alert(msg);
            if (rows > 0 && IsListView && !IsIFrame) AddScript("if(window.listView){listView();}");
        }
        #endregion

        #region 日志
        /// <summary>Logs an action of the signed-in administrator (column, description).</summary>
        protected void InsertLog(string columnName, string desc, int count)
        {
            BLL.Admin.InsertLog(columnName, OSession.Admin.Username, desc);
        }

        /// <summary>Logs an action on a record: "修改“name”", with the number of rows when showCount.</summary>
        protected void InsertLog(string columnName, string name, bool showCount, int count, RequestActions action)
        {
            BLL.Admin.InsertLog(columnName, OSession.Admin.Username,
                ActionText(action) + "“" + name + "”" + (showCount ? "，影响" + count + "条记录" : string.Empty));
        }
        #endregion
    }
}
