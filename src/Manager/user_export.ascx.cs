/*
 * Exports selected user columns as a downloadable CSV. Page_Load fills the user group, industry
 * and position lists from cached tables and marks the date boxes read-only. btnSubmit_Click
 * normalises every filter, builds SqlWhere from SLSQLWhere entries plus raw range clauses, and
 * selects the chosen columns from tbUser. It then writes a header line of labels and one line per
 * user, and sends the text as a gb2312 attachment before ending the response. If no row matches,
 * it goes to the error page instead.
 */
namespace IXTEZO.Web.Manager
{
    using BlueCrystal.Data;
    using IXTEZO;
    using IXTEZO.Entities;
    using IXTEZO.Web.UI;
    using System;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class user_export : AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        protected HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected Button Button1;
        protected System.Web.UI.WebControls.CheckBoxList cblSelectFleids;
        protected DropDownList ddlInductry;
        protected DropDownList ddlJob;
        protected DropDownList ddlUserGroup;
        protected RadioButtonList radIsActive;
        protected Oran.WebControl.ChinaRegion region;
        protected TextBox txtAgeFrom;
        protected TextBox txtAgeTo;
        protected TextBox txtLastLoginFrom;
        protected TextBox txtLastLoginTo;
        protected TextBox txtLoginsFrom;
        protected TextBox txtLoginsTo;
        protected TextBox txtRegisterEndDate;
        protected TextBox txtRegisterStartDate;
        protected HtmlForm form2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                this.BindColumns();
                this.txtLastLoginFrom.Attributes.Add("readonly", "readonly");
                this.txtRegisterStartDate.Attributes.Add("readonly", "readonly");
                this.txtRegisterEndDate.Attributes.Add("readonly", "readonly");
                this.txtLastLoginTo.Attributes.Add("readonly", "readonly");
            }
        }

        protected virtual void BindColumns()
        {
            // DT is reused for each cached table. Each list gets a leading placeholder item whose
            // value is "0".
            this.DT = IXTEZO.OCache.UserGroup;
            ComUtls.BindDataToDropDownList(this.ddlUserGroup, this.DT.DefaultView, "Title", "ID");
            this.ddlUserGroup.Items.Insert(0, new ListItem("请选择用户组", "0"));
            this.DT = IXTEZO.OCache.IndustryColumn;
            ComUtls.BindDataToDropDownList(this.ddlInductry, this.DT.DefaultView, global::IXTEZO.Entities.tbIndustry._.Title.Name, global::IXTEZO.Entities.tbIndustry._.ID.Name);
            this.ddlInductry.Items.Insert(0, new ListItem("请选择所属行业", "0"));
            this.DT = IXTEZO.OCache.PositionColumn;
            ComUtls.BindDataToDropDownList(this.ddlJob, this.DT.DefaultView, global::IXTEZO.Entities.tbPosition._.Title.Name, global::IXTEZO.Entities.tbPosition._.ID.Name);
            this.ddlJob.Items.Insert(0, new ListItem("请选择职位", "0"));
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            if (!base.IsValid)
            {
                return;
            }
            IXTEZO.Utls.IOUtls.GetMapPath("/Uploadfiles/OutPortUser.csv");
            string strUserGroup = this.ddlUserGroup.SelectedValue;
            string strActive = this.radIsActive.SelectedValue;
            string strRegisterTime = this.txtRegisterStartDate.Text.Trim();
            string strRegisterEndTime = this.txtRegisterEndDate.Text.Trim();
         
            string strLoginsFrom = this.txtLoginsFrom.Text.Trim();
            string strLoginsTo = this.txtLoginsTo.Text.Trim();
            string strLastLoginTimeFrom = this.txtLastLoginFrom.Text.Trim();
            string strLastLoginTimeTo = this.txtLastLoginTo.Text.Trim();
            string strInductry = this.ddlInductry.SelectedValue;
            string strjob = this.ddlJob.SelectedValue;
            string Province = this.region.ParentRegion;
            string City = this.region.ChildRegion;
            string strAgeFrom = this.txtAgeFrom.Text.Trim();
            string strAgeTo = this.txtAgeTo.Text.Trim();
            DateTime DateResult;
            // Each date filter is parsed and rewritten as "yyyy-MM-dd HH:mm"; blank or unparsable
            // input becomes an empty string. The same rule is repeated for the other three date
            // boxes.
            if ((strRegisterTime.Length > 0) && DateTime.TryParse(strRegisterTime, out DateResult))
            {
                strRegisterTime = DateResult.ToString("yyyy-MM-dd HH:mm");
            }
            else
            {
                strRegisterTime = string.Empty;
            }
            if ((strRegisterEndTime.Length > 0) && DateTime.TryParse(strRegisterEndTime, out DateResult))
            {
                strRegisterEndTime = DateResult.ToString("yyyy-MM-dd HH:mm");
            }
            else
            {
                strRegisterEndTime = string.Empty;
            }
            
            // Unparsable login counts fall back to 0, so "abc" becomes "0" and "12" stays "12".
            // This guarantees that the later int.Parse gets digits.
            int ProvinceResult = 0;
            strLoginsFrom = ComUtls.ParseInt(strLoginsFrom, ProvinceResult).ToString();
            strLoginsTo = ComUtls.ParseInt(strLoginsTo, ProvinceResult).ToString();
            if ((strLastLoginTimeFrom.Length > 0) && DateTime.TryParse(strLastLoginTimeFrom, out DateResult))
            {
                strLastLoginTimeFrom = DateResult.ToString("yyyy-MM-dd HH:mm");
            }
            else
            {
                strLastLoginTimeFrom = string.Empty;
            }
            if ((strLastLoginTimeTo.Length > 0) && DateTime.TryParse(strLastLoginTimeTo, out DateResult))
            {
                strLastLoginTimeTo = DateResult.ToString("yyyy-MM-dd HH:mm");
            }
            else
            {
                strLastLoginTimeTo = string.Empty;
            }
            // Age bounds fall back to 1 when blank or unparsable.
            strAgeFrom = ComUtls.ParseInt(strAgeFrom, 1).ToString();
            strAgeTo = ComUtls.ParseInt(strAgeTo, 1).ToString();
            // The list is cleared first so filters from an earlier submit cannot carry over. Each
            // key names a column, its type and an operator, and GetSQLWhere turns the list into
            // the base condition. Enable is fixed to 1.
            base.SLSQLWhere.Clear();
            base.SLSQLWhere.Add("Enable,int,0,=", 1);
            base.SLSQLWhere.Add("UserGroupID,int,0,=", strUserGroup);
            base.SLSQLWhere.Add("Active,int,0,=", strActive);
            base.SLSQLWhere.Add("IndustryID,int,0,=", strInductry);
            base.SLSQLWhere.Add("JobID,int,0,=", strjob);
            base.SLSQLWhere.Add("Province,char,,=", Province);
            base.SLSQLWhere.Add("City,char,,=", City);
            base.SqlWhere = ComUtls.GetSQLWhere(base.SLSQLWhere);
            // Each time range is added only when its end value parsed; the start value is inserted
            // as it stands.
            if (strRegisterEndTime.Length > 0)
            {
                base.SqlWhere = base.SqlWhere + " and " + global::IXTEZO.Entities.tbUser._.InputTime.Name + " between '" + strRegisterTime + "' and '" + strRegisterEndTime + "' ";
            }
            if (strLastLoginTimeTo.Length > 0)
            {
                base.SqlWhere = base.SqlWhere + " and " + global::IXTEZO.Entities.tbUser._.LastLogin.Name + " between '" + strLastLoginTimeFrom + "' and '" + strLastLoginTimeTo + "' ";
            }
            // The login-count range is added only when the upper bound is above 0, so the default
            // of 0 leaves logins unfiltered.
            if (int.Parse(strLoginsTo) > 0)
            {
                object obj2 = base.SqlWhere;
                base.SqlWhere = string.Concat(new object[] { obj2, " and ", global::IXTEZO.Entities.tbUser._.UserLogins.Name, " between ", strLoginsFrom, " and ", strLoginsTo, " " });
            }
            // The age filter is added only when the upper bound exceeds 1, so the fallback of 1
            // disables it. Age is counted as whole years from UserBirthday to now, so 18 and 30
            // keep users aged 18 to 30 inclusive.
            if (int.Parse(strAgeTo) > 1)
            {
                object obj3 = base.SqlWhere;
                base.SqlWhere = string.Concat(new object[] { obj3, " and datediff(yy,", global::IXTEZO.Entities.tbUser._.UserBirthday.Name, " ,getdate())>= ", strAgeFrom, " and datediff(yy,", global::IXTEZO.Entities.tbUser._.UserBirthday.Name, " ,getdate())<= ", strAgeTo });
            }
            // The selected fields form a comma list that serves both as the SELECT column list and
            // as the row keys when writing; with none selected, only UserName is exported.
            string str8 = IXTEZO.Utls.UserControls.CheckBoxList.GetSelectValue(this.cblSelectFleids);
            if (str8.Length.Equals(0))
            {
                str8 = "UserName";
            }
            this.DT = DbSession.Default.FromSql("Select " + str8 + " from tbUser where " + base.SqlWhere).ToDataTable();
            if (this.DT.Rows.Count.Equals(0))
            {
                this.RedirectErrorPage("您选择的条件没有任何用户资料可以输出，请选择其他的条件。");
            }
            else
            {
                // The outer loop runs once and writes the header line. Each known column name
                // appends its label, while an unknown name appends nothing but still gets its
                // comma, so every line keeps the same field count.
                string[] strArray = IXTEZO.Utls.StringUtls.Split(str8, ",");
                string str10 = "";
                string str11 = "";
                string str12 = "";
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < 1; i++)
                {
                    for (int j = 0; j < strArray.Length; j++)
                    {
                        str12 = strArray[j].ToString();
                        if (str12 == "UserName")
                        {
                            str11 = str11 + "用户名";
                        }
                        if (str12 == "ChnName")
                        {
                            str11 = str11 + "中文名称";
                        }
                        if (str12 == "MPhone")
                        {
                            str11 = str11 + "手机";
                        }
                        if (str12 == "UserEmail")
                        {
                            str11 = str11 + "邮箱";
                        }
                        if (str12 == "UserLogins")
                        {
                            str11 = str11 + "登陆次数";
                        }
                        if (str12 == "Province")
                        {
                            str11 = str11 + "省份";
                        }
                        if (str12 == "City")
                        {
                            str11 = str11 + "城市";
                        }
                        if (str12 == "InputTime")
                        {
                            str11 = str11 + "注册时间";
                        }
                        if (j < (strArray.Length - 1))
                        {
                            str11 = str11 + ",";
                        }
                    }
                    builder.AppendLine(str11);
                }
                // Empty values and "-1" are written as the "no data" placeholder text. Commas are
                // added between fields only, and str10 is reset after each row.
                foreach (DataRow row in this.DT.Rows)
                {
                    for (int k = 0; k < strArray.Length; k++)
                    {
                        if ((row[strArray[k]].ToString() != "") && (row[strArray[k]].ToString() != "-1"))
                        {
                            str10 = str10 + row[strArray[k]].ToString();
                            if (k < (strArray.Length - 1))
                            {
                                str10 = str10 + ",";
                            }
                            continue;
                        }
                        str10 = str10 + "暂无数据";
                        if (k < (strArray.Length - 1))
                        {
                            str10 = str10 + ",";
                        }
                    }
                    builder.AppendLine(str10);
                    str10 = "";
                }
                // The response is cleared and buffered, encoded as gb2312 and served as an Excel
                // attachment named "UserList.csv"; UrlDecode leaves "UserList" unchanged.
                // Response.End stops the page before any markup is rendered.
                base.Response.Clear();
                base.Response.Buffer = true;
                base.Response.Charset = "gb2312";
                base.Response.ContentEncoding = Encoding.GetEncoding("gb2312");
                base.Response.ContentType = "application/ms-excel";
                base.Response.AddHeader("content-disposition", "attachment;   filename=" + HttpUtility.UrlDecode("UserList", Encoding.UTF8) + ".csv");
                this.EnableViewState = false;
                base.Response.Write(builder);
                base.Response.End();
            }
        }

        public override bool? IsEdit
        {
            get
            {
                return true;
            }
        }

        protected override string ItemName
        {
            get
            {
                return "资料导出";
            }
        }

        protected override string TableName
        {
            get
            {
                // The base class receives tbUser as this page's table.
                return "tbUser";
            }
        }
    }
}
