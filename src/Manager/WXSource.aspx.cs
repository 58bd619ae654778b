/*
 * Lists tbWeiXinSource media records that belong to the user id from WeiXinTools.GetUserSessionid,
 * filtered by a media type and paged through BindRepeatAndPager. BindBatch rebuilds SLSQLWhere,
 * SqlWhere and SqlOrder from scratch on every call. The first load, the type dropdown handler and
 * the bulk delete all go through it. GetMsg renders each row's preview HTML, filling the hidden
 * newTemp or newsTemp markup with tbWeiXinNews rows, or emitting an image tag. Bulk delete removes
 * only checked ids that also belong to the session user.
 */
using System;
using System.Data;
using System.Text;
using System.Web.UI;
using IXTEZO.Admin.Tools;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// WXSource 的摘要说明。
    /// </summary>
    public class WXSource : AdminPageSet
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected System.Web.UI.WebControls.DropDownList ddlColumnID;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected IXTEZO.Entities.tbWeiXinSource OBJ;
        protected System.Web.UI.HtmlControls.HtmlGenericControl newsTemp;
        protected System.Web.UI.HtmlControls.HtmlGenericControl newTemp;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        #region 属性

        protected new System.Web.Profile.DefaultProfile Profile
        { get { return (System.Web.Profile.DefaultProfile)(Context.Profile); } }

        protected new ASP.global_asax ApplicationInstance
        { get { return (ASP.global_asax)(Context.ApplicationInstance); } }

        protected override string PermissionId
        { get { return "ixtezo"; } }

        protected override string DelPermissionId
        { get { return "ixtezo"; } }

        protected override string UpdatePermissionId
        { get { return "ixtezo"; } }

        protected override string InsertPermissionId
        { get { return "ixtezo"; } }

        protected override string ItemName
        {
            get
            {
                return "微信素材管理";
            }
        }

        protected override string TableName
        {
            get
            {
                return "tbWeiXinSource";
            }
        }
        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                BindBatch("");
            }
        }
        protected void BindBatch(string mediatype)
        {
            // A null or empty type falls back to "mpnews". The first load always gets this
            // default, because Page_Load passes "".
            mediatype = string.IsNullOrEmpty(mediatype) ? "mpnews" : mediatype;
            // Cleared so that conditions from an earlier call, such as before a type change, do
            // not pile up.
            SLSQLWhere.Clear();
            // "mpnews" widens to match both 'mpnews' and 'news' rows. Any other value is embedded
            // literally after its single quotes are doubled, so "image" gives " and
            // mediatype='image' ". The clause starts with "and" because it is appended after the
            // uid condition.
            mediatype = mediatype == "mpnews" ? " and( mediatype = 'mpnews' or mediatype = 'news') " : " and mediatype='" + mediatype.Replace("'", "''") + "' ";
            Int32 uid = WeiXin.WeiXinTools.GetUserSessionid();
            // Limits the list to rows whose uid equals the session user id.
            SLSQLWhere.Add("uid,int,-1,=", uid);
            SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            SqlWhere += mediatype;
            // Newest records come first, by descending id.
            SqlOrder = " id desc";

            this.rptMain.Controls.Clear();
            BindRepeatAndPager("tbWeiXinSource", ShowedFields, SqlWhere, SqlOrder);
        }

        protected virtual void LinkButton_Click2(object sender, System.EventArgs e)
        {
            // No chkItem field in the post means no box was checked. The handler then returns with
            // no delete, alert or rebind.
            if (Request.Form["chkItem"] == null)
            {
                return;
            }
            // Checked boxes that share the name chkItem arrive as one comma-joined value, so
            // "3,7,12" becomes three id strings.
            string[] idlist = Request.Form["chkItem"].ToString().Split(',');
            // The UID condition makes any posted id owned by another user match nothing, so that
            // row is left in place.
            DbSession.Default.Delete<tbWeiXinSource>(tbWeiXinSource._.ID.In(idlist) && tbWeiXinSource._.UID == WeiXin.WeiXinTools.GetUserSessionid());
            _Alert("删除成功！");
            // Rebinds with the dropdown's current type so the list stays on the type the user
            // picked.
            BindBatch(ddlColumnID.SelectedValue);
        }
        /// <summary>
        /// Returns the posted form value, or an empty string when the field is missing or empty.
        /// </summary>
        private string RF(string paraname)
        {
            string temp = "";
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
                temp = Request.Form[paraname].ToString();
            return temp;
        }
        /// <summary>
        /// Same as the one-argument form, except that a missing or empty field yields defaultstring
        /// instead of "".
        /// </summary>
        private string RF(string paraname, string defaultstring)
        {
            string temp = "";
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
                temp = Request.Form[paraname].ToString();
            else
                temp = defaultstring;
            return temp;
        }
        protected void initchange(object sender, EventArgs e)
        {
            string type = this.ddlColumnID.SelectedValue;
            // An empty dropdown value leaves the current list as it is, without rebinding.
            if (!string.IsNullOrEmpty(type))
            {
                BindBatch(type);
            }
        }
        /// <summary>
        /// The result is always wrapped in a message_box_body div. For "mpnews", child tbWeiXinNews
        /// rows with PID equal to id are loaded in ID order. One row uses newTemp, several use
        /// newsTemp, and none gives placeholder text. For "image", content becomes the img src. Any
        /// other type, including "news", yields an empty div.
        /// </summary>
        protected string GetMsg(string type, string id, string content)
        {
            StringBuilder str = new StringBuilder();

            str.Append("<div class='message_box_body'>");
            string img = @"<img src=""{0}"" class='wxgrouplogimg' />";
            if (type == "mpnews")
            {
                //图文  
                DataTable tab = DbSession.Default.From<tbWeiXinNews>().Where(tbWeiXinNews._.PID == id).OrderBy(tbWeiXinNews._.ID.Asc).ToDataTable();
                if (tab.Rows.Count > 0)
                {
                    if (tab.Rows.Count == 1)
                    {
                        string title = tab.Rows[0]["title"].ToString();
                        string photopath = tab.Rows[0]["photopath"].ToString();
                        string shortdesc = tab.Rows[0]["shortdesc"].ToString();
                        string baseurl = tab.Rows[0]["baseurl"].ToString();
                        // An empty link becomes "javascript:;". Otherwise a closing quote and
                        // target="_blank" are appended. That only forms valid markup when
                        // {$PageUrl$} sits inside a double-quoted attribute of the template.
                        baseurl = string.IsNullOrEmpty(baseurl) ? "javascript:;" : baseurl + "\" target=\"_blank";
                        // The template is the InnerHtml of the hidden newTemp control.
                        // Placeholders are filled by plain string replacement.
                        string html = newTemp.InnerHtml;
                        str.Append(html.Replace("{$PageUrl$}", baseurl).Replace("{$Title$}", title).Replace("{$ShortDesc$}", shortdesc).Replace("{$Img$}", photopath));
                    }
                    else
                    {
                        // i only moves from 0 to 1, so it acts as a first-item flag. The first
                        // article gets class "firstpic" and every later one gets "firstspic".
                        int i = 0;
                        string firstpic = "firstspic";
                        foreach (DataRow dr in tab.Rows)
                        {
                            if (i == 0)
                            {
                                firstpic = "firstpic";
                                i++;
                            }
                            else
                            {
                                firstpic = "firstspic";
                            }
                            string title = dr["title"].ToString();
                            string photopath = dr["photopath"].ToString();
                            string shortdesc = dr["shortdesc"].ToString();
                            string baseurl = dr["baseurl"].ToString();
                            baseurl = string.IsNullOrEmpty(baseurl) ? "javascript:;" : baseurl + "\" target=\"_blank";
                            string html = newsTemp.InnerHtml;
                            str.Append(html.Replace("{$PageUrl$}", baseurl).Replace("{$Title$}", title).Replace("{$ShortDesc$}", shortdesc).Replace("{$Img$}", photopath).Replace("{$class$}", firstpic));
                        }
                    }
                }
                else
                {
                    str.Append("暂无信息可预览！");
                }

            }
            else if (type == "image")
            {
                str.AppendFormat(img, content);
            }
            str.Append("</div>");
            return str.ToString();
        }

        /// <summary>
        /// The field list is computed once per page instance, when the page object is constructed.
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields(new Field[] { });
    }
}
