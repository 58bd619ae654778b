/*
 * Exports email subscription rows from tbUserEmail as a comma-separated download. On first load
 * the unsubscribe-reason dropdown is filled from a cached table. On submit the radio choices
 * become a SQL condition and the ticked checkboxes become the column list. The result is written
 * as one header line of labels plus one line per row, sent as a gb2312 attachment, and the request
 * ends; an empty result redirects with a message instead. DT, SLSQLWhere and SqlWhere are
 * base-page members that both methods reuse.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using UI = IXTEZO.Web.UI;
using BC = BlueCrystal.Data;
using IXTEZO;
using System.Data;
namespace IXTEZO.Web.Manager
{
    public class email_export : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        #region 设置控件

        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::ManagerUserControl.CurrentPosition currentPosition;

        protected global::System.Web.UI.WebControls.RadioButtonList radUser;

        protected global::System.Web.UI.WebControls.RadioButtonList radUserColumn;

        protected global::System.Web.UI.WebControls.RadioButtonList radIsActive;

        protected global::System.Web.UI.WebControls.TextBox txtActiveStartDate;

        protected global::System.Web.UI.WebControls.TextBox txtActiveEndDate;

        protected global::System.Web.UI.WebControls.TextBox txtRegisterStartDate;

        protected global::System.Web.UI.WebControls.TextBox txtRegisterEndDate;

        protected global::System.Web.UI.WebControls.RadioButtonList radIsClose;

        protected global::System.Web.UI.WebControls.TextBox txtDisOrderFrom;

        protected global::System.Web.UI.WebControls.TextBox txtDisOrderTo;

        protected global::System.Web.UI.WebControls.DropDownList ddlDisOrderReason;

        protected global::System.Web.UI.WebControls.CheckBoxList cblSelectFleids;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        #endregion

        /// <summary>
        /// The four permission ids below all return the same fixed string, so this page uses one id
        /// for every kind of access.
        /// </summary>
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
            get { return "邮件订阅导出"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindColumns();
            }
        }

        /// <summary>
        /// Puts the cached table into DT and binds its Title column as both text and value; the
        /// prompt item at index 0 has an empty value, so posting without a choice sends an empty
        /// string.
        /// </summary>
        protected virtual void BindColumns()
        {
            DT = IXTEZO.OCache.UserEmailUnBookColumn;

            IXTEZO.ComUtls.BindDataToDropDownList(ddlDisOrderReason, DT.DefaultView, "Title", "Title");

            ddlDisOrderReason.Items.Insert(0, new ListItem("请选择退订原因", ""));
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            if (!IsValid)
            {
                return;
            }

            Utls.IOUtls.GetMapPath("/Uploadfiles/OutPortEmail.csv");

            string selectUserStatus = radUser.SelectedValue;

            string isActive = radIsActive.SelectedValue;

            // Starts from an empty condition list so only the enabled flag and the active choice
            // reach GetSQLWhere.
            SLSQLWhere.Clear();

            SLSQLWhere.Add("Enable,int,0,=", 1);

            SLSQLWhere.Add("isActive,int,-1,=", isActive);

            SqlWhere = IXTEZO.ComUtls.GetSQLWhere(SLSQLWhere);

            // A radio value of "1" keeps rows with a non-empty UserName and "0" keeps rows with an
            // empty one; any other value adds no name condition, so both kinds are exported.
            if (selectUserStatus.Equals("1"))
            {
                SqlWhere += " and len(UserName)>0 ";
            }
            else if (selectUserStatus.Equals("0"))
            {
                SqlWhere += " and len(UserName)=0 ";
            }

            string selectedFields = Utls.UserControls.CheckBoxList.GetSelectValue(cblSelectFleids);

            // With nothing ticked the export falls back to every column.
            if (string.IsNullOrEmpty(selectedFields))
            {
                selectedFields = "*";
            }

            string columnList = selectedFields == "*" ? "*" : QuoteColumnNames(selectedFields);

            DT = BlueCrystal.Data.DbSession.Default.FromSql("Select " + columnList + " from tbUserEmail where " + SqlWhere).ToDataTable();

            int n = DT.Rows.Count;

            // No rows: redirect with a message and return before anything is written to the
            // response.
            if (n.Equals(0))
            {
                RedirectErrorPage("您选择的条件没有任何邮件资料可以输出，请选择其他的条件。");

                return;
            }

            // With "*" the column order comes from the DataTable itself; otherwise it is the order
            // of the ticked names, which then index each row below.
            string[] FieldArray = selectedFields == "*"
                ? DT.Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToArray()
                : Utls.StringUtls.Split(selectedFields, ",");

            string Str = "";

            string sTemp = "";

            string fieldTmp = "";

            System.Text.StringBuilder sendToClient = new System.Text.StringBuilder();

            // The outer loop runs once and builds the header line. Only the four known field names
            // get a label; any other column leaves an empty cell but still gets its comma, so
            // header and rows keep the same cell count.
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < FieldArray.Length; j++)
                {
                    fieldTmp = FieldArray[j].ToString();

                    if (fieldTmp == "UserName")
                    {
                        sTemp = sTemp + "用户名";
                    }

                    if (fieldTmp == "UserEmail")
                    {
                        sTemp = sTemp + "订阅邮箱";
                    }

                    if (fieldTmp == "InputTime")
                    {
                        sTemp = sTemp + "订阅时间";
                    }

                    if (fieldTmp == "UserIP")
                    {
                        sTemp = sTemp + "订阅IP地址";
                    }

                    if (j < FieldArray.Length - 1)
                    {
                        sTemp = sTemp + ",";
                    }
                }

                sendToClient.AppendLine(sTemp);
            }

            foreach (System.Data.DataRow record in DT.Rows)
            {
                for (int j = 0; j < FieldArray.Length; j++)
                {
                    // An empty value, which includes a database null, or the text "-1" is written
                    // as a placeholder word; other values go out as their ToString text without
                    // quoting, with commas between cells and none after the last.
                    if (record[FieldArray[j]].ToString() == "" || record[FieldArray[j]].ToString() == "-1")
                    {
                        Str = Str + "暂无数据";

                        if (j < FieldArray.Length - 1)
                        {
                            Str = Str + ",";
                        }
                    }
                    else
                    {
                        Str = Str + record[FieldArray[j]].ToString();

                        if (j < FieldArray.Length - 1)
                        {
                            Str = Str + ",";
                        } 
                    }
                }

                sendToClient.AppendLine(Str);

                // Reset so the next line holds only the next row.
                Str = "";
            }

            // Clear drops anything already buffered, the gb2312 charset and encoding make the
            // bytes match the declared charset, the header makes the browser save the text as
            // EmailAddress.csv, and End finishes the request so no page markup follows the data.
            Response.Clear();
            Response.Buffer = true;
            Response.Charset = "gb2312";
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312");
            Response.ContentType = "application/ms-excel";
            Response.AddHeader("content-disposition", "attachment;   filename=" + System.Web.HttpUtility.UrlDecode("EmailAddress", System.Text.Encoding.UTF8) + ".csv");
            EnableViewState = false;
            Response.Write(sendToClient);
            Response.End();
        }

        /// <summary>
        /// Splits the comma list, trims each name, doubles any ']' and wraps it in brackets for the
        /// SELECT list; e.g. "UserName, UserEmail" becomes "[UserName],[UserEmail]".
        /// </summary>
        private static string QuoteColumnNames(string fields)
        {
            return string.Join(",", Utls.StringUtls.Split(fields, ",")
                .Select(f => "[" + f.Trim().Replace("]", "]]") + "]"));
        }

        /// <summary>
        /// Empty: the export builds its own query on tbUserEmail.
        /// </summary>
        protected override string TableName
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Profile and ApplicationInstance cast the current context's objects to the site's profile
        /// type and global application class.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(((System.Web.HttpContext)(this.Context)).Profile));
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(((System.Web.HttpContext)(this.Context)).ApplicationInstance));
            }
        }
    }
}
