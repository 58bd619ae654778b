using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using BlueCrystal.Data;
using IXTEZO.OEnum.Common;

namespace IXTEZO.Web.UI
{
    /// <summary>
    /// 前台页面基类: a page of the public site. It reads the query and the form, runs the page's
    /// list query (table, fields, where and order the page sets, one page of PageSize rows) and ends
    /// a request with the message page (/Tools/Tools_Message.aspx).
    /// </summary>
    public partial class UserPage : UserPages, IRequiresSessionState
    {
        /// <summary>The message page the site's messages are shown on.</summary>
        public const string MessagePage = "/Tools/Tools_Message.aspx";

        private SortedList _SLSQLWhere = new SortedList();
        private List<string> _ErrorList = new List<string>();
        private string _ShowedFields = "*";
        private string _PK = "ID";
        private int _PageSize = 20;

        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }

        protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

        #region 请求
        /// <summary>The query value, trimmed; an empty string when it is missing.</summary>
        public string QS(string name)
        {
            return QS(name, string.Empty);
        }

        public string QS(string name, string defaultValue)
        {
            string value = Request.QueryString[name];
            return value == null ? defaultValue : value.Trim();
        }

        /// <summary>The posted form value, trimmed; an empty string when it is missing.</summary>
        public string RF(string name)
        {
            string value = Request.Form[name];
            return value == null ? string.Empty : value.Trim();
        }

        /// <summary>The object id of the query (oid), -1 when it is missing or not a number.</summary>
        public int OID
        {
            get { return ComUtls.ParseInt(QS("oid"), -1); }
        }

        /// <summary>The visitor's address.</summary>
        public string IP
        {
            get { return Request.UserHostAddress ?? string.Empty; }
        }

        /// <summary>The skin folder (OConfig.Common.Skin), ending with a slash.</summary>
        public string SkinPath
        {
            get { return IXTEZO.OConfig.Common.Skin; }
        }

        /// <summary>The extension of the friendly URLs (OConfig.Common.ReWriteUrlExt).</summary>
        public string UrlExt
        {
            get { return IXTEZO.OConfig.Common.ReWriteUrlExt; }
        }
        #endregion

        #region 列表查询
        /// <summary>Conditions for ComUtls.GetSQLWhere: key "Field,type,skipvalue,operator", value.</summary>
        public SortedList SLSQLWhere { get { return _SLSQLWhere; } }
        public string SqlWhere { get; set; }
        public string SqlOrder { get; set; }
        public string TableName { get; set; }
        public string ShowedFields { get { return _ShowedFields; } set { _ShowedFields = value; } }
        public string PK { get { return _PK; } set { _PK = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }

        /// <summary>The page asked for (query page), at least 1.</summary>
        public int PageIndex
        {
            get { return Math.Max(1, ComUtls.ParseInt(QS("page"), 1)); }
        }

        /// <summary>How many rows the last QueryTable matched in all.</summary>
        public int RecordCountVariable { get; set; }

        public DataTable DT { get; set; }

        /// <summary>
        /// One page of TableName: the rows of SqlWhere in SqlOrder (PK when there is none), the
        /// fields ShowedFields; RecordCountVariable is set to the count of all matching rows.
        /// </summary>
        public DataTable QueryTable()
        {
            string where = string.IsNullOrEmpty(SqlWhere) ? string.Empty : " WHERE " + SqlWhere;
            RecordCountVariable = DbSession.Default.FromSql("SELECT COUNT(*) FROM " + TableName + where).ToScalar<int>();
            string order = string.IsNullOrEmpty(SqlOrder) ? "[" + PK + "] DESC" : SqlOrder;
            int size = PageSize > 0 ? PageSize : 20;
            return DbSession.Default.FromSql(string.Format("SELECT {0} FROM {1}{2} ORDER BY {3} LIMIT {4} OFFSET {5}",
                string.IsNullOrEmpty(ShowedFields) ? "*" : ShowedFields, TableName, where, order, size, (PageIndex - 1) * size)).ToDataTable();
        }

        public WhereClip NWhere { get; set; }
        public OrderByClip NOrder { get; set; }
        public Field[] NField { get; set; }

        /// <summary>The first top rows of T matching NWhere, in NOrder, the fields NField.</summary>
        public DataTable GetDataTableByFull<T>(int top) where T : Entity, new()
        {
            return DbSession.Default.From<T>().Where(NWhere).OrderBy(NOrder).Select(NField).ToDataTable(top);
        }
        #endregion

        #region 消息
        /// <summary>Errors found while checking a form.</summary>
        public List<string> ErrorList { get { return _ErrorList; } }

        public bool HasError { get { return _ErrorList.Count > 0; } }

        /// <summary>The errors as list items.</summary>
        public string GetErrorLi()
        {
            StringBuilder li = new StringBuilder();
            foreach (string error in _ErrorList)
            {
                li.Append("<li>").Append(error).Append("</li>");
            }
            return li.ToString();
        }

        /// <summary>Ends the request with the message page showing the message.</summary>
        public void ShowMsgPage(string message, MessageType type)
        {
            ShowMessage(message, type, null, null);
        }

        /// <summary>Ends the request with the message page: the message, a button titled title to url.</summary>
        public void ShowMsgPage(string title, string url, string message, MessageType type)
        {
            ShowMessage(message, type, title, url);
        }

        /// <summary>Ends the request with the message page, whose button goes back to the form.</summary>
        public void ShowMsgBox(string message)
        {
            ShowMsgBox(message, MessageType.Error);
        }

        public void ShowMsgBox(string message, MessageType type)
        {
            ShowMessage(message, type, "返回", "javascript:history.back();");
        }

        private void ShowMessage(string message, MessageType type, string title, string url)
        {
            // A redirect already under way, or the first message, stands (Mono sends it at the end).
            if (Response.IsRequestBeingRedirected || messageShown) return;
            StringBuilder query = new StringBuilder(MessagePage);
            query.Append("?Msg=").Append(Base64(message)).Append("&Result=").Append(ResultOf(type));
            if (!string.IsNullOrEmpty(title))
            {
                query.Append("&BtnTitle=").Append(HttpUtility.UrlEncode(title));
            }
            if (!string.IsNullOrEmpty(url))
            {
                query.Append("&BtnHref=").Append(Base64(url));
                if (!url.StartsWith("javascript:"))
                {
                    query.Append("&DefaultHref=").Append(Base64(url));
                }
            }
            // The caller's own code after the call still runs (up to its return); the page's next
            // step does not (EndAfterMessage).
            Response.Redirect(query.ToString(), false);
            messageShown = true;
        }

        private bool messageShown;

        /// <summary>Once a message is shown, the request ends with it before the page's next step.</summary>
        private void EndAfterMessage()
        {
            if (messageShown) Response.End();
        }

        protected override void OnPreLoad(EventArgs e)
        {
            EndAfterMessage();
            base.OnPreLoad(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            EndAfterMessage();
        }

        protected override void OnLoadComplete(EventArgs e)
        {
            EndAfterMessage();
            base.OnLoadComplete(e);
        }

        protected override void OnPreRenderComplete(EventArgs e)
        {
            EndAfterMessage();
            base.OnPreRenderComplete(e);
        }

        /// <summary>What fails in the caller's code after a message (a value it left unset) gives way to the message.</summary>
        protected override void OnError(EventArgs e)
        {
            if (messageShown) Server.ClearError();
            base.OnError(e);
        }

        private static string Base64(string text)
        {
            return HttpUtility.UrlEncode(Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? string.Empty)));
        }

        /// <summary>The message page's Result for a message type: successful, failed, question or info.</summary>
        private static string ResultOf(MessageType type)
        {
            switch (type)
            {
                case MessageType.OK:
                case MessageType.Success:
                case MessageType.success:
                case MessageType.Succeed:
                case MessageType.成功:
                    return "successful";
                case MessageType.Error:
                case MessageType.error:
                case MessageType.Fail:
                case MessageType.fail:
                case MessageType.Faild:
                case MessageType.Failure:
                case MessageType.failure:
                case MessageType.AccessDenied:
                case MessageType.AccessDeny:
                case MessageType.IllegalParams:
                case MessageType.RuningError:
                case MessageType.NoData:
                case MessageType.错误:
                    return "failed";
                case MessageType.Question:
                    return "question";
                default:
                    return "info";
            }
        }
        #endregion

        /// <summary>Whether the page still wants the request's session state after it is released (a download turns it off).</summary>
        public bool PostReleaseRequestState { get; set; }

        /// <summary>The first row of T matching the condition, or null.</summary>
        public T Get<T>(WhereClip where) where T : Entity, new()
        {
            return DbSession.Default.Get<T>(where);
        }

        /// <summary>The action of the query (action).</summary>
        public string OAction
        {
            get { return QS("action"); }
        }

        /// <summary>Ends the request with the message page showing the message (as information).</summary>
        public void ShowMsgPage(string message)
        {
            ShowMsgPage(message, IXTEZO.OEnum.Common.MessageType.Info);
        }

        /// <summary>The search word (query string keyword).</summary>
        protected string SqlKeyword
        {
            get { return QS("keyword"); }
        }

        /// <summary>The values of an update, one for each field of NField.</summary>
        public object[] NValues { get; set; }

        /// <summary>Fills the page's address fields from the member's address book (checkout pages override it).</summary>
        protected virtual void FillAddress()
        {
        }

        /// <summary>All rows of T matching NWhere, in NOrder, the fields NField.</summary>
        public System.Data.DataTable GetDataTableByFull<T>() where T : BlueCrystal.Data.Entity, new()
        {
            return GetDataTableByFull<T>(0);
        }
    }
}
