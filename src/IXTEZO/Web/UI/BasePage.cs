namespace IXTEZO.Web.UI
{
    /// <summary>
    /// 页面基类: a page of the site, and the kinds of action the operation log records.
    /// </summary>
    public partial class BasePage : System.Web.UI.Page
    {
        /// <summary>请求动作: what an administrator did to a record (written into the operation log).</summary>
        public enum RequestActions
        {
            Add,
            Edit,
            EditRemark,
            Delete,
            del,
            移至您的回收站
        }

        /// <summary>The log's word for the action.</summary>
        public static string ActionText(RequestActions action)
        {
            switch (action)
            {
                case RequestActions.Add: return "添加";
                case RequestActions.Edit: return "修改";
                case RequestActions.EditRemark: return "修改";
                case RequestActions.Delete:
                case RequestActions.del: return "删除";
                default: return action.ToString();
            }
        }

        /// <summary>Adds a style sheet to the head of the page being served (as UserPages.AddStyle does).</summary>
        public static void AddStyle(string name, string path)
        {
            NVTools.Tools.Add("Styles", name, path, Position.Header);
        }
    }
}
