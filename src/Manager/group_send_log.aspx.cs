/*
 * Shows the log of group messages sent for the selected messaging account, with each row's group
 * name and a preview of the sent content. Page_Load binds the account dropdown once. BindBatch
 * then filters the log by the current account's session id and fetches that account's group list;
 * only if the fetch succeeds does it store the list in GroupJson and bind the log. GetGroupName
 * turns a group id into a group name, and GetMsg turns a message reference into preview HTML built
 * from the templates held in newTemp and newsTemp.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Reflection;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using ManagerUserControl;
using System.Collections.Generic;
using System.Text;
using IXTEZO.WeiXin;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 微信群发日志
    /// </summary>
    public partial class WXGroupSendLog : AdminPageSet
    {

        #region override

        #region the new authority on the add, delete and modify

        /// <summary>
        /// 权限编号
        /// </summary>
        protected override string PermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// 删除权限编号
        /// </summary>
        protected override string DelPermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// 修改权限编号
        /// </summary>
        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// 添加权限编号
        /// </summary>
        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }
        #endregion

        #region batch
        /// <summary>
        /// 记录名
        /// </summary>
        protected override string ItemName
        {
            get { return "微信群发消息日志"; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName
        {
            get { return "tbWeiXinGrouplog"; }
        }

        #endregion

        #endregion

        protected string ShowedFields = ComUtls.GetFields();

        /// <summary>
        /// The selected account in the dropdown is set on every request, after the dropdown is
        /// bound on first load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The session id is read as a string here for the dropdown selection, while BindBatch
            // reads its integer form through GetUserSessionid.
            string sessionid = WeiXinTools.GetUserSessionids();
            if (!IsPostBack)
            {
                GetColumnID();
                BindBatch();
            }
            ComUtls.SetSelectedItemByValue(ddlColumnID, sessionid);
        }

        protected virtual void BindBatch()
        {
            SLSQLWhere.Clear();
            int sessionid = WeiXinTools.GetUserSessionid();
            SLSQLWhere.Add("UID,int,-1,=", sessionid);

            SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);

            // The repeater is emptied before the fetch, so a failed group fetch or an exception
            // leaves no rows shown.
            rptMain.Controls.Clear();
            try
            {
                JsonGroup obj = WeiXin.NetHelper.GetGroupListToJson(sessionid);
                // On any other return code the log is not bound, and the code and its message are
                // shown joined together.
                if (obj.errcode == ReturnCode.请求成功)
                {
                    // GroupJson is set before the list is bound. It lives only on this page
                    // instance, so on a request that does not run BindBatch it stays null and
                    // GetGroupName returns its default name.
                    GroupJson = obj.groups;
                    this.BindRepeatAndPager(TableName, ShowedFields, SqlWhere, SqlOrder);
                }
                else
                {
                    Alert(obj.errcode + obj.errmsg);
                }
            }
            catch (Exception ex)
            {
                _Alert(ex.Message);
            }
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch);
        }

        /// <summary>
        /// 取得所属栏目
        /// </summary>
        protected virtual void GetColumnID()
        {
            // Enabled accounts, newest first, are bound with Name as the text and ID as the value.
            DT = DbSession.Default.From<tbWeiXinUsers>().
                 Where(tbWeiXinUsers._.Enable == 1).
                 OrderBy(tbWeiXinUsers._.InputTime.Desc).ToDataTable();
            ComUtls.BindDataToDropDownList(ddlColumnID, DT.DefaultView, "Name", "ID");
        }

        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
        }

        protected void initchange(object sender, EventArgs e)
        {
        }

        private List<WXGroup> _GroupJson;
        public List<WXGroup> GroupJson
        {
            get
            {
                return _GroupJson;
            }
            set
            {
                _GroupJson = value;
            }
        }

        protected string GetGroupName(string id)
        {
            // The default name is returned when there are no groups or none matches.
            string name = "默认";
            if (GroupJson != null && GroupJson.Count > 0)
            {
                foreach (var group in GroupJson)
                {
                    // Ids are compared as text, so an id of 2 matches the string "2" but not "02".
                    if (group.id.ToString() == id)
                    {
                        name = group.name;
                        break;
                    }
                }
            }
            return name;
        }

        protected string GetMsg(string content)
        {
            string msgtype = "";
            string image_temp = "<img src=\"{0}\" class='wxgrouplogimg' />";
            // Numeric content is treated as a news parent id, and anything else as an image URL.
            // The text -1 also parses to -1 and is therefore shown as an image.
            int id = ComUtls.ParseInt(content, -1);
            if (id == -1)
            {
                msgtype = "image";
            }
            else
            {
                msgtype = "news";
            }

            StringBuilder sb = new StringBuilder();
            sb.Append("<div class='message_box_body'>");
            if (msgtype == "news")
            {
                DataTable dt = DbSession.Default.From<tbWeiXinNews>()
                                                 .Where(tbWeiXinNews._.PID == id)
                                                 .OrderBy(tbWeiXinNews._.ID.Asc)
                                                 .ToDataTable(10);
                if (dt.Rows.Count > 0)
                {
                    // A single news item uses the newTemp template; several items use newsTemp
                    // with a class per item.
                    if (dt.Rows.Count == 1)
                    {
                        string title = dt.Rows[0]["title"].ToString();
                        string img = dt.Rows[0]["photopath"].ToString();
                        string shortdesc = dt.Rows[0]["shortdesc"].ToString();
                        string url = dt.Rows[0]["baseurl"].ToString();
                        // An empty link becomes javascript:;. Otherwise the appended text closes a
                        // double-quoted attribute value and adds a target attribute, e.g. /p/1
                        // becomes /p/1" target="_blank.
                        url = string.IsNullOrEmpty(url) ? "javascript:;" : url + "\" target=\"_blank";

                        string cont = newTemp.InnerHtml;
                        sb.Append(cont.Replace("{$PageUrl$}", url).
                                       Replace("{$Title$}", title).
                                       Replace("{$ShortDesc$}", shortdesc).
                                       Replace("{$Img$}", img));
                    }
                    else
                    {
                        int i = 0;
                        string cla = "firstspic";
                        foreach (DataRow rows in dt.Rows)
                        {
                            // Only the first item gets the firstpic class and every later item
                            // gets firstspic, so the starting value of cla is always overwritten.
                            if (i == 0)
                            {
                                cla = "firstpic";
                                i++;
                            }
                            else
                            {
                                cla = "firstspic";
                            }
                            string title = rows["title"].ToString();
                            string img = rows["photopath"].ToString();
                            string shortdesc = rows["shortdesc"].ToString();
                            string url = rows["baseurl"].ToString();
                            url = string.IsNullOrEmpty(url) ? "javascript:;" : url + "\" target=\"_blank";

                            string cont = newsTemp.InnerHtml;
                            sb.Append(cont.Replace("{$PageUrl$}", url).
                                           Replace("{$Title$}", title).
                                           Replace("{$ShortDesc$}", shortdesc).
                                           Replace("{$Img$}", img).
                                           Replace("{$class$}", cla));
                        }
                    }
                }
                else
                {
                    // When there are no news rows for that id, a plain notice is shown instead of
                    // a preview.
                    sb.Append("暂无信息可预览！");
                }
            }
            else if (msgtype == "image")
            {

                // The image content is inserted into the src attribute as it stands.
                sb.AppendFormat(image_temp, content);
            }
            sb.Append("</div>");
            return sb.ToString();
        }
    }
}
