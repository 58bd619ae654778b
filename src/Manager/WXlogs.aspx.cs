/*
 * Lists WeChat message log rows for the account chosen in a dropdown, filtered by posted source,
 * message-type and keyword values. Each request rebinds the account dropdown, restores the posted
 * account, passes it to WeiXinTools and then builds the list through BindBatch. BindBatch starts
 * from a UID condition built from WeiXinTools.GetUserSessionid, appends " and ..." clauses from
 * the cached form readers, and hands the result to BindRepeatAndPager. GetMsg renders news entries
 * through the hidden HTML templates newTemp and newsTemp.
 */
#region 命名空间
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using BlueCrystal.Data;

using IXTEZO.Web.UI;
using IXTEZO.Entities;
using IXTEZO.Admin.Tools;
using static IXTEZO.Web.UI.AdminPage;
using System.Text;
using IXTEZO.Utls;
#endregion

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// WXlogs 的摘要说明。
    /// </summary>
    public class WXlogs : AdminPageSet
    {

        #region Properties

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl newsTemp;
        protected System.Web.UI.HtmlControls.HtmlGenericControl newTemp;
        protected System.Web.UI.HtmlControls.HtmlGenericControl clickTemp;
        protected System.Web.UI.HtmlControls.HtmlGenericControl viewTemp;
        protected System.Web.UI.HtmlControls.HtmlGenericControl textTemp;
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected System.Web.UI.WebControls.DropDownList ddlWxUser;
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton hdsx_all;
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton hdsx_1;
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton hdsx_0;
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton xxlx_all;
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton xxlx_wz;
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton xxlx_tp;
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton xxlx_yy;
        protected System.Web.UI.HtmlControls.HtmlInputText msg;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected override string PermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string DelPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }


        protected override string UpdatePermissionId
        {
            get
            {
                return "ixtezo";
            }
        }


        protected override string InsertPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }


        protected override string ItemName
        {
            get
            {
                return "微信实时消息";
            }
        }


        protected override string TableName
        {
            get
            {
                return "tbWeiXinlog";
            }
        }

        #endregion

        #region Fields

        protected string ShowedFields = ComUtls.GetFields(); //默认为空，将显示所有的字段
        private System.Data.DataTable _WeiXinUser;
        /// <summary>
        /// Loaded on first read with the enabled accounts, newest first, and kept for the page
        /// instance; getUsername looks rows up in it, and the setter lets a caller replace the
        /// cached table.
        /// </summary>
        public System.Data.DataTable WeiXinUser
        {
            get
            {
                if (_WeiXinUser == null)
                {
                    _WeiXinUser = DbSession.Default.FromSql("select * from tbWeiXinUsers where enable=1 order by inputtime desc").ToDataTable();
                }
                return _WeiXinUser;
            }
            set { _WeiXinUser = value; }
        }
        private string _hdsx = string.Empty;
        /// <summary>
        /// Caches the posted hdsx value. An empty post leaves the cache empty, so later reads query
        /// the form again and still yield empty.
        /// </summary>
        private string Hdsx
        {
            get
            {
                if (string.IsNullOrEmpty(_hdsx))
                {
                    _hdsx = RF("hdsx");
                }
                return _hdsx;
            }
        }

        private string lxs = "text,view,click,news";
        private string _xxlx = string.Empty;
        /// <summary>
        /// Keeps the posted xxlx value only when it occurs inside lxs, and otherwise blanks it so
        /// BindBatch adds no type filter. For example, "view" is kept and "image" becomes "".
        /// </summary>
        private string Xxlx
        {
            get
            {
                if (string.IsNullOrEmpty(_xxlx))
                {
                    _xxlx = RF("xxlx");
                    if (!lxs.Contains(_xxlx))
                    {
                        _xxlx = "";
                    }
                }
                return _xxlx;
            }
        }
        private string _ddlWxUser = string.Empty;
        /// <summary>
        /// Posted ddlWxUser value, cached the same way as the other form readers; the setter
        /// overrides it.
        /// </summary>
        public string DdlWxUser
        {
            get
            {
                if (string.IsNullOrEmpty(_ddlWxUser))
                {
                    _ddlWxUser = RF("ddlWxUser");
                }
                return _ddlWxUser;
            }
            set { _ddlWxUser = value; }
        }
        private string _kwd = string.Empty;
        /// <summary>
        /// Keyword from the msg text box, which BindBatch matches against RMessage with LIKE.
        /// </summary>
        private string Kwd
        {
            get
            {
                if (string.IsNullOrEmpty(_kwd))
                {
                    _kwd = RF("msg");
                }
                return _kwd;
            }
        }

        private string _cbxXx = string.Empty;
        /// <summary>
        /// Builds a comma list from the two posted checkbox items cbxXx$0 and cbxXx$1. Both checked
        /// gives "0,1" once the trailing comma is trimmed, only the second gives "1", and neither
        /// gives "".
        /// </summary>
        private string CbxXx
        {
            get
            {
                if (string.IsNullOrEmpty(_cbxXx))
                {
                    if (!string.IsNullOrEmpty(RF("cbxXx$0")))
                    {
                        _cbxXx = "0,";
                    }
                    if (!string.IsNullOrEmpty(RF("cbxXx$1")))
                    {
                        _cbxXx += "1,";
                    }
                    _cbxXx = _cbxXx.TrimEnd(',');
                }
                return _cbxXx;
            }
        }
        private string Sql = "select * from tbWeiXinLog where UserName='{userName}' {where} order by ID desc";
        #endregion

        #region Methods

        /// <summary>
        /// Maps an account ID to its baseID column through DataTable.Select on the cached
        /// WeiXinUser table. An empty ID, or one with no matching row, returns the fixed label
        /// instead.
        /// </summary>
        protected string getUsername(string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                DataRow[] drs = WeiXinUser.Select("id=" + input);
                if (drs != null && drs.Length > 0)
                {
                    return drs[0]["baseID"].ToString();
                }
            }
            return "公众帐号";
        }
        protected void Page_PreLoad(object sender, EventArgs e)
        {
           
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Read before GetColumnID rebinds the dropdown, so the posted selection can be put
            // back afterwards.
            string oldWeiUserid = ddlWxUser.SelectedValue;
            GetColumnID();
            if (!string.IsNullOrEmpty(oldWeiUserid))
            {
                IXTEZO.WeiXin.WeiXinTools.GetUserSessionids(oldWeiUserid);
                ddlWxUser.SelectedValue = oldWeiUserid;
            }
            // The ID reported by WeiXinTools after the call above is used to select the dropdown
            // item; BindBatch reads the same GetUserSessionid for its UID filter.
            int weiId=IXTEZO.WeiXin.WeiXinTools.GetUserSessionid();
            ComUtls.SetSelectedItemByValue(ddlWxUser, weiId);
            BindBatch();
        }

        protected virtual void BindBatch()
        {
            string tempSqlWhere = string.Empty;
            // 功能筛选条件
            int form;
            // The radio value "hdsx_all" or any non-numeric value adds no condition; a numeric
            // value such as "1" appends " and form=1".
            if (!string.IsNullOrEmpty(Hdsx)&&Hdsx!="hdsx_all"&&int.TryParse(Hdsx, out form))
            {
                tempSqlWhere += " and form=" + form;
            }
            if (!string.IsNullOrEmpty(Xxlx))
            {
                // "text" becomes an equality test; other values go through the branch below.
                if (Xxlx == "text")
                {
                    tempSqlWhere += String.Format(" and RMsgType='{0}'", Xxlx);
                }
                else
                {
                    string temp = string.Empty;
                    // A comma-separated value such as "view,click" becomes " and RMsgType
                    // in('view','click')". A single value such as "news" becomes an equality test.
                    if (Xxlx.LastIndexOf(',') > -1)
                    {
                        string msgType = Xxlx.Trim(',');
                        string[] msgs = msgType.Split(',');
                        if (msgs.Length > 0)
                        {
                            for (int i = 0; i < msgs.Length; i++)
                            {
                                temp += "'" + msgs[i] + "',";
                            }

                            temp = temp.TrimEnd(',');
                            temp = string.Format(" and RMsgType in({0})", temp);
                        }
                    }
                    else
                    {
                        temp += String.Format(" and RMsgType='{0}'", Xxlx);
                    }
                    if (!string.IsNullOrEmpty(temp))
                    {
                        tempSqlWhere += temp;
                    }
                }

            }
            if (!string.IsNullOrEmpty(Kwd) && !string.IsNullOrEmpty(Kwd))
            {
                // Single quotes are doubled before the keyword is placed inside the LIKE pattern,
                // so "it's" is searched as 'it''s'.
                tempSqlWhere += " and RMessage like'%" + Kwd.Replace("'", "''") + "%'";
            }

            // The UID condition comes first, and every extra clause begins with " and" so it can
            // be appended directly after it.
            SLSQLWhere.Clear();
            SLSQLWhere.Add("UID,int,-1,=",IXTEZO.WeiXin.WeiXinTools.GetUserSessionid());
            SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            SqlWhere += tempSqlWhere;
            SqlOrder = " id desc";
            // Cleared before rebinding because BindBatch can run more than once per request: from
            // Page_Load, and again from the button and dropdown handlers.
            rptMain.Controls.Clear();
            BindRepeatAndPager("tbweixinlog", ShowedFields, SqlWhere, SqlOrder);
        }

        protected void rptData_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows are handled; header, footer and separator items carry no DataRowView.
            if (e.Item.ItemType == ListItemType.Item ||
                e.Item.ItemType == ListItemType.AlternatingItem)
            {
                DataRowView drv = (DataRowView)e.Item.DataItem;
                string id = drv["ID"].ToString();
                // The control with ID "div" inside each item is shown only when the row has a
                // non-empty ID.
                System.Web.UI.Control ctl = e.Item.FindControl("div");
                if (string.IsNullOrEmpty(id))
                {
                    ctl.Visible = false;
                }
                else
                {
                    ctl.Visible = true;
                }
            }
        }

        /// <summary>
        /// For "news", the message is split on "$$##$$" into articles, and each article on "$#$"
        /// into fields used as title, short description, image and page URL (indices 0 to 3). A
        /// single article fills the newTemp template, while several fill newsTemp, each with a
        /// class value. Articles that are empty or have fewer than four fields add nothing.
        /// </summary>
        public string GetMsg(object Type, object Message)
        {
            string type = Type.ToString();
            string msg = Message.ToString();
            StringBuilder sb = new StringBuilder();
            if (type.Equals("news"))
            {
                string[] news = StringUtls.Split(msg, "$$##$$");
                if (news != null && news.Length == 1)
                {
                    string[] newInfo = StringUtls.Split(news[0], "$#$");
                    if (newInfo != null && newInfo.Length > 0 && newInfo.Length > 3)
                    {
                        string nt = newTemp.InnerHtml;
                        sb.Append(nt.Replace("{$PageUrl$}", newInfo[3]).Replace("{$Title$}", newInfo[0]).Replace("{$ShortDesc$}", newInfo[1]).Replace("{$Img$}", newInfo[2]));
                    }
                }
                else if (news != null && news.Length > 1)
                {
                    // The class is chosen by index. The entry at index 0 gets "firstpic", and from
                    // index 1 on every entry gets "firstspic", even when the entry at index 0 was
                    // empty.
                    string cla = "firstpic";
                    for (int i = 0; i < news.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(news[i]))
                        {
                            if (i != 0)
                            {
                                cla = "firstspic";
                            }
                            string[] newInfo = StringUtls.Split(news[i], "$#$");
                            if (newInfo != null && newInfo.Length > 0 && newInfo.Length > 3)
                            {
                                string nt = newsTemp.InnerHtml;
                                sb.Append(nt.Replace("{$PageUrl$}", newInfo[3]).Replace("{$Title$}", newInfo[0]).Replace("{$ShortDesc$}", newInfo[1]).Replace("{$Img$}", newInfo[2]).Replace("{$class$}", cla));
                            }
                        }
                    }
                }
            }
            else
            {
                // Other types are returned HTML-encoded.
                sb.Append(System.Web.HttpUtility.HtmlEncode(msg));
            }
            return sb.ToString();
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            // The base action handler receives BindBatch as its rebind callback.
            this.ActionLinkButton_Click(sender, e, new AdminPage.DeliBindBatch(BindBatch));
        }

        protected virtual void GetColumnID()
        {
            // Same query as the WeiXinUser property, stored in DT; the dropdown shows Name and
            // posts ID.
            DT = DbSession.Default.From<tbWeiXinUsers>().Where(tbWeiXinUsers._.Enable == 1).OrderBy(tbWeiXinUsers._.InputTime.Desc).ToDataTable();
            ComUtls.BindDataToDropDownList(ddlWxUser, DT.DefaultView, "Name", "ID");
        }

        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
            // chkItem holds the checked row IDs as one comma-separated value. Each ID is parsed
            // with ComUtls.ParseInt, falling back to -1, and deleted by ID one at a time.
            string[] ids = Request.Form["chkItem"].ToString().Split(',');
            for (int i = 0; i < ids.Length; i++)
            {
                DbSession.Default.Delete<tbWeiXinLog>(tbWeiXinLog._.ID == ComUtls.ParseInt(ids[i], -1));
            }
            // The script shows an alert and calls listView in the parent frame; the list is then
            // rebound in this same response.
            Response.Write("<script language=javascript>alert('彻底删除成功！');parent.listView();</script>");
            BindBatch();
        }
        #endregion

        #region 微信

        /// <summary>
        /// Dropdown change handler: with a non-empty selection it passes the account to
        /// WeiXinTools, restores the selection and rebinds. An empty selection changes nothing.
        /// </summary>
        protected void initchange(object sender, EventArgs e)
        {
            string oldWeiUserid = ddlWxUser.SelectedValue;
            if (!string.IsNullOrEmpty(oldWeiUserid))
            {
                IXTEZO.WeiXin.WeiXinTools.GetUserSessionids(oldWeiUserid);
                ddlWxUser.SelectedValue = oldWeiUserid;
                BindBatch();
            }

        }

        #endregion
    }
}
