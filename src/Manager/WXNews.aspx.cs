/*
 * Prepares and sends a WeChat group news (mpnews) message. On first load, the page binds the
 * account dropdown to enabled tbWeiXinUsers rows and selects the session account. It then fills
 * the group list from that account's groups. When a pid and type arrive in the query, it also
 * prefills hdContent with one item's fields joined by "$#$". On submit, SaveObject reads the
 * posted hdnAllContent field through AllContent and saves one tbWeiXinSource row. FillObject then
 * stores each article as tbWeiXinNews under that row's id, NetHelper.SendGroupMessage sends to the
 * checked groups, and the outcome of each group is reported.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Profile;
using IXTEZO.Utls;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using IXTEZO.WeiXin;
using System.Collections.Generic;
using IXTEZO.Web.API;
using IXTEZO.BLL;
using BlueCrystal.Data;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 微信群发图文消息表
    /// </summary>
    public class WXNews : AdminPageSet
    {

        #region PermissionId
        /// <summary>
        /// This and the delete, update and insert ids below all return the same code, so the four
        /// checks share one permission code.
        /// </summary>
        protected override string PermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        /// <summary>
        /// getter: 删除操作的权限代号
        /// </summary>
        protected override string DelPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        /// <summary>
        /// getter: 编辑操作的权限代号
        /// </summary>
        protected override string UpdatePermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        /// <summary>
        /// getter: 新增操作的权限代号
        /// </summary>
        protected override string InsertPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        #endregion

        /// <summary>
        /// getter: 本页操作的项目名称
        /// </summary>
        protected override string ItemName
        {
            get
            {
                return "微信群发图文消息";
            }
        }

        /// <summary>
        /// getter: 本页操作的项目数据库表名称
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "tbWeiXinNews";
            }
        }

        /// <summary>
        /// 获取一个值，该值用于指示本页要编辑的内容是否是单表。
        /// 此属性将影响对 排序表达式之类功能的识别。
        /// </summary>
        /// <remarks>本类已经设置为只读属性。</remarks>
        public override bool? IsEdit
        {
            get
            {
                // Fixed to true; the setter is absent, so the page cannot switch this off.
                return true;
            }
        }
        /// <summary>
        /// Holds the last tbWeiXinNews built by FillObject; each article overwrites it before being
        /// saved.
        /// </summary>
        protected IXTEZO.Entities.tbWeiXinNews OBJ;
        /// <summary>
        /// Separates whole articles in the posted content, while "$#$" separates fields inside one
        /// article. For example, "A$#$…$##||$B$#$…" yields two articles.
        /// </summary>
        protected const string ALL_CONTENT_SPLITER = "$##||$";
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                // A new item (OID below 1) takes the current time as InputTime, which later stamps
                // the source row and every saved article.
                if (this.OID < 1)
                {
                    this.InputTime = DateTime.Now;
                }

                this.GetColumnID();
                // The session account id drives both the selected dropdown entry and the group
                // list; it is cast to int, so it must hold an integer value.
                int sessionid = (int)WeiXinTools.GetUserSessionid();
                ComUtls.SetSelectedItemByValue(this.ddlColumnID, sessionid);
                BindBatch(sessionid);


                // 添加列表页，带过来的要群发的分享
                int pid = ComUtls.ParseInt(QS("pid"), 0);
                string type = QS("type", "product").ToLower();
                // type becomes part of the view name vw_{type} inside the SQL text, so the regex
                // limits it to lowercase letters, digits and underscores; pid is already an int.
                if (pid > 0 && Regex.IsMatch(type, "^[a-z0-9_]+$"))
                {
                    DataRow row = null;
                    // Only the news, help and agent views are asked for an Authord column; other
                    // views select an empty string aliased as Authord, so row["Authord"] exists in
                    // every case.
                    using (DataTable dt = DbSession.Default.FromSql(string.Format("select Title,PageURL,MobilePage,PhotoPath,MobilePath,Content,MContent,ShortDesc,{2} from vw_{0} where id={1} and enable=1"
                        , type, pid, "|news|help|agent|".Contains(type) ? "Authord" : "'' as Authord")).ToDataTable())
                    {
                        if (dt.Rows.Count > 0)
                        {
                            row = dt.Rows[0];
                        }
                    }


                    // 微信服务，数据组装
                    if (row != null)
                    {
                        // The mobile content is preferred; when it is empty, the desktop Content
                        // is passed through Mobile.String.StringRegex instead.
                        string mobilecontent = row["MContent"].ToString();
                        if (string.IsNullOrEmpty(mobilecontent))
                        {
                            mobilecontent = IXTEZO.Mobile.String.StringRegex(row["Content"].ToString());
                        }
                        // The link prefers MobilePage and falls back to PageUrl.
                        string baseurl = row["MobilePage"].ToString();
                        if (string.IsNullOrEmpty(baseurl))
                        {
                            baseurl = row["PageUrl"].ToString();
                        }
                        // title starts empty, so the check always passes and title takes
                        // PhotoPath; it carries the image path, not the heading.
                        string title = "";
                        if (string.IsNullOrEmpty(title))
                        {
                            title = row["PhotoPath"].ToString();
                        }
                        // Becomes the fourth field as lowercase "true" or "false", depending on
                        // whether an image path was found.
                        bool title2 = !string.IsNullOrEmpty(title);
                        // Seven fields in the order that FillObject reads for a single article:
                        // Title, Author, image path, cover flag, ShortDesc, content, link.
                        hdContent.Value = string.Format("{0}$#${1}$#${2}$#${3}$#${4}$#${5}$#${6}",
                            row["Title"],
                            row["Authord"],
                            title,
                            title2.ToString().ToLower(),
                            row["ShortDesc"],
                            mobilecontent,
                            baseurl);
                    }
                }
            }
        }




        protected virtual void GetColumnID()
        {

            // The result is kept in the inherited DT field, with enabled accounts listed newest
            // first, and is bound with Name as text and ID as value.
            this.DT = DbSession.Default.From<tbWeiXinUsers>().Where(tbWeiXinUsers._.Enable == 1).OrderBy(tbWeiXinUsers._.InputTime.Desc).ToDataTable();


            ComUtls.BindDataToDropDownList(this.ddlColumnID, this.DT.DefaultView, "Name", "ID");
        }

        public int FollowID
        {
            // Query value followid, or 0 when it is missing or not an integer; UID below does the
            // same with token.
            get { return ComUtls.ParseInt(QS("followid"), 0); }
        }
        public int UID
        {
            get { return ComUtls.ParseInt(QS("token"), 0); }
        }
        public string FormUser
        {
            get
            {


                // At most one log row is requested, matching UserName to FollowID and UID to UID;
                // the getter returns "" when no row matches.
                DataTable dt = DbSession.Default.From<tbWeiXinLog>()
                    .Where(tbWeiXinLog._.UserName == FollowID && tbWeiXinLog._.UID == UID)
                    .Select(tbWeiXinLog._.FormUser).ToDataTable(1);
                string str = "";
                if (dt.Rows.Count > 0)
                {
                    str = dt.Rows[0]["FormUser"].ToString();


                }
                return str;
            }
        }
        protected void BindBatch(int cid)
        {
            // The group list is looked up by id "listgroup" first and then "cblGroups"; SaveObject
            // repeats the same lookup, so both must change together.
            ListControl listgroup = FindControl("listgroup") as ListControl;
            if (listgroup == null)
            {
                listgroup = FindControl("cblGroups") as ListControl;
            }
            if (listgroup != null)
            {
                // The list is cleared before the remote call, so a failed call or a swallowed
                // exception leaves it empty rather than stale.
                listgroup.Items.Clear();
                try
                {
                    // Fetches the groups of account cid; a nonzero errcode only alerts the raw
                    // code and adds nothing.
                    JsonGroup JG = NetHelper.GetGroupListToJson(cid);
                    if (JG.errcode == 0)
                    {
                        listgroup.Items.Clear();
                        foreach (WXGroup model in JG.groups)
                        {
                            // Each label shows the group name with its member count in full-width
                            // brackets, e.g. "Staff（12）", and the value is the group id.
                            string name = model.name + "（" + model.count + "）";
                            int id = model.id;
                            ListItem li = new ListItem(name, id.ToString());
                            // Every group starts checked, so a send goes to all groups unless the
                            // user unticks some.
                            li.Selected = true;
                            
                            listgroup.Items.Add(li);
                        }

                    }
                    else
                    {
                        Alert(JG.errcode.ToString());
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// 所有的内容
        /// </summary>
        protected string[] AllContent
        {
            get
            {
                // Parsed once per request and cached. A null from the split becomes an empty
                // array, so the Length checks in FillObject and SaveObject never meet null.
                if (_AllContent == null)
                {
                    _AllContent = StringUtls.Split(RF("hdnAllContent"), ALL_CONTENT_SPLITER);
                    if (_AllContent == null) _AllContent = new string[0];
                }
                return _AllContent;
            }
        }
        string[] _AllContent;

        protected void FillObject(int pid, int uid)
        {
            // A single article must have 7 fields, including ShortDesc. With several articles,
            // each must have 6 fields and ShortDesc is saved blank. Any article with another field
            // count is skipped without notice, so a lone 6-field article saves nothing.
            if (AllContent.Length == 1)
            {
                string[] oneContent = AllContent[0].Split(new string[] { "$#$" }, StringSplitOptions.None);
                if (oneContent != null && oneContent.Length == 7)
                {
                    OBJ = new tbWeiXinNews();

                    OBJ.Title = oneContent[0];
                    OBJ.Author = oneContent[1];
                    OBJ.PhotoPath = oneContent[2];
                    OBJ.PhotoMediaID = "";
                    OBJ.IsCoverPic = ComUtls.ParseBool(oneContent[3], false);
                    OBJ.ShortDesc = oneContent[4];
                    OBJ.Content = oneContent[5];
                    OBJ.BaseURL = oneContent[6];
                    OBJ.UID = uid;
                    OBJ.InputTime = InputTime;
                    // PID stores the tbWeiXinSource id as a string, which ties every article to
                    // the source row created in SaveObject.
                    OBJ.PID = pid.ToString();


                    DbSession.Default.Save(OBJ);
                }
            }
            else
            {
                string[] eachContent;
                int count = AllContent.Length;
                for (int i = 0; i < count; i++)
                {
                    eachContent = AllContent[i].Split(new string[] { "$#$" }, StringSplitOptions.None);
                    if (eachContent != null && eachContent.Length == 6)
                    {
                        OBJ = new tbWeiXinNews();

                        OBJ.Title = eachContent[0];
                        OBJ.Author = eachContent[1];
                        OBJ.PhotoPath = eachContent[2];
                        OBJ.PhotoMediaID = "";
                        OBJ.IsCoverPic = ComUtls.ParseBool(eachContent[3], false);
                        OBJ.Content = eachContent[4];
                        OBJ.BaseURL = eachContent[5];
                        OBJ.ShortDesc = "";
                        OBJ.InputTime = InputTime;
                        OBJ.PID = pid.ToString();
                        OBJ.UID = uid;

                        DbSession.Default.Save(OBJ);
                    }
                }
            }
        }

        protected void initchange(object sender, EventArgs e)
        {
            // Changing the dropdown updates the session account through GetUserSessionids,
            // restores the selection and reloads that account's groups.
            string id = this.ddlColumnID.SelectedValue;

            if (!string.IsNullOrEmpty(id))
            {
                WeiXinTools.GetUserSessionids(id);
                this.ddlColumnID.SelectedValue = id;
                BindBatch(int.Parse(id));
            }
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // Hands SaveObject to the inherited editor handler, which decides when it runs.
            ActionEditorButton_Click(sender, e, "", SaveObject);
        }

        protected virtual void SaveObject()
        {
            // The account comes from the session, not from the dropdown, so initchange must have
            // stored the latest choice.
            int cid = (int)WeiXinTools.GetUserSessionid();
            string content = this.txtTitle.Text.Trim();
            string gids = "";
            ListControl listgroup = FindControl("listgroup") as ListControl;
            if (listgroup == null)
            {
                listgroup = FindControl("cblGroups") as ListControl;
            }
            if (listgroup != null)
            {
                foreach (ListItem li in listgroup.Items)
                {
                    if (li.Selected == true)
                    {
                        // Builds a comma list with a trailing comma, e.g. ticked groups 2 and 5
                        // give "2,5,".
                        gids += li.Value + ",";
                    }
                }
            }
            // With no articles or no ticked group, nothing is saved or sent; the user gets a
            // message and the editor view stays open.
            if (this.AllContent.Length == 0 || string.IsNullOrEmpty(gids))
            {
                this._Alert("保存错误，请检查要发送的数据或要发送的分组是否选择！");
                IsListView = false;
                return;
            }

            string[] array = AllContent[0].Split(new string[] { "$#$" }, StringSplitOptions.None);
            // The first field of the first article becomes the source title. It goes through
            // SysCommon.IsNullOrEmpty with InputTime's date as the alternative value.
            content = array[0];
            string title = IXTEZO.Web.API.SysCommon.IsNullOrEmpty(content, InputTime.ToString("yyyy-MM-dd"));


            // The source row is typed mpnews, expires three days after InputTime, and starts with
            // MediaID and Content empty.
            tbWeiXinSource source = new tbWeiXinSource()
            {
                UID = cid,
                Title = title,
                MediaType = "mpnews",
                InputTime = InputTime,
                OverdueTime = InputTime.AddDays(3),
                MediaID = "",
                Content = "",
            };

            // The id returned by Save must exist before FillObject runs, because every article
            // stores it as PID and the send call receives it.
            int pid = (int)DbSession.Default.Save<tbWeiXinSource>(source);
            if (pid >= 0)
            {
                FillObject(pid, cid);
                // gids, the source id, the checkall state and the account are passed together; the
                // result may carry a list of per-group results.
                JsonSendResult Result = NetHelper.SendGroupMessage(gids, pid, checkall.Checked, cid);
                // jsonSendResults and group_name are read by reflection and errors are swallowed,
                // so when either is missing the code falls back to the single top-level result or
                // to numbered group labels.
                Type typet = typeof(JsonSendResult);
                PropertyInfo pArray = typet.GetProperty("jsonSendResults");
                List<JsonSendResult> jsonSendResults = null;
                if (pArray != null)
                {
                    try
                    {
                        jsonSendResults = pArray.GetValue(Result, null) as List<JsonSendResult>;
                    }
                    catch { }
                }
                StringBuilder messageSB = new StringBuilder();
                bool isSuccess = true;
                // Per-group lines are written only when more than one result comes back. For
                // example, two results where the second fails give "分组1发送成功" followed by
                // "分组2发送失败，" and its errmsg. One or no entries use Result.errcode alone.
                if (jsonSendResults != null && jsonSendResults.Count > 1)
                {
                    pArray = typet.GetProperty("group_name");
                    int indexOf = 1;
                    foreach (JsonSendResult tempResult in jsonSendResults)
                    {
                        string group_name = "";
                        if (pArray != null)
                        {
                            try
                            {
                                group_name = pArray.GetValue(tempResult, null) as string;
                            }
                            catch { }
                        }
                        if (!string.IsNullOrEmpty(group_name))
                        {
                            messageSB.Append(group_name);
                        }
                        else
                        {
                            messageSB.Append("分组" + indexOf);
                        }
                        if (tempResult.errcode != 0)
                        {
                            messageSB.Append("发送失败，");
                            messageSB.Append(tempResult.errmsg).Append("\r\n");
                            // Any failing group marks the whole send as failed, so the page alerts
                            // instead of redirecting.
                            isSuccess = false;
                        }
                        else
                        {
                            messageSB.Append("发送成功").Append("\r\n");
                        }
                        indexOf++;
                    }
                }
                else
                {
                    isSuccess = Result.errcode == 0;
                    if (!isSuccess)
                    {
                        messageSB.Append(Result.errmsg);
                    }
                }
                if (isSuccess)
                {
                    AlertAndRedirect("群发成功!", "WXGroupSendLog.aspx");
                }
                else
                {
                    Alert(messageSB.ToString());
                }
                // Runs after either message, on success and on failure alike, as long as the
                // source row was saved.
                SaveObjectNotify(pid, title);
            }
        }
        private string RF(string paraname)
        {
            string result = "";
            // Returns "" when the form field is absent or empty; the overload below returns its
            // default in those cases.
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
                result = Request.Form[paraname].ToString();
            return result;
        }

        private string RF(string paraname, string defaultstring)
        {
            string result = "";
            if (Request.Form[paraname] != null && Request.Form[paraname].ToString().Length > 0)
            {
                result = Request.Form[paraname].ToString();
            }
            else
            {
                result = defaultstring;
            }
            return result;
        }


        protected new DefaultProfile Profile
        {
            get
            {
                // Casts the context profile to DefaultProfile; ApplicationInstance below does the
                // same with the application object.
                return (DefaultProfile)Context.Profile;
            }
        }

        protected new global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return (global::ASP.global_asax)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Built from an empty field array, so this page names no fields for listing.
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields(new Field[0]);

        #region Auto-generated web fields
        /// <summary>
        /// Head1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        /// <summary>
        /// currentPosition control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::ManagerUserControl.CurrentPosition currentPosition;
        /// <summary>
        /// ddlColumnID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddlColumnID;
        /// <summary>
        /// txtTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        /// <summary>
        /// Ueditor control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::IXTEZOEditor_IXTEZOEditor Ueditor;
        /// <summary>
        /// cblGroups control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.CheckBoxList cblGroups;
        /// <summary>
        /// checkall control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.CheckBox checkall;
        /// <summary>
        /// hdContent control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdContent;
        /// <summary>
        /// txtInputTime control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtInputTime;
        /// <summary>
        /// form2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        #endregion
    }
}
