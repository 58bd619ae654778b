/*
 * Admin page for sending one message to many addresses. Every request reads all non-empty
 * addresses from tbUserEmail and binds them to rptEC. On submit, the recipient list is read from
 * the posted hidEmailList field and root-relative paths in the editor HTML are rewritten against
 * the current site domain. SendMails then tries a sender located by name through
 * ComUtls.InvokeMethod. If that returns null, it falls back to sending to one address at a time,
 * and it finally shows how many sends it counted.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using IXTEZO;
using IXTEZO.Entities;
using System.Data;
using NVEngine;
using NVTools;
using Oran.WebControl;
using NVEngine.Tools;
using Oran.WebControl;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 邮件群发
    /// </summary>
    public class EC_Email2 : IXTEZO.Web.UI.AdminPageSet
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.TextBox txttitle;
        protected global::IXTEZOEditor_IXTEZOEditor txtEcContent;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidEmailList;
        protected System.Web.UI.WebControls.Repeater rptEC;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected override string PermissionId { get { return "ixtezo"; } }
        protected override string DelPermissionId { get { return "ixtezo"; } }
        protected override string UpdatePermissionId { get { return "ixtezo"; } }
        protected override string InsertPermissionId { get { return "ixtezo"; } }
        protected override string ItemName { get { return "邮件群发"; } }
        protected override string TableName { get { return IXTEZO.Entities.tbUserEmail.Table; } }
        protected void Page_PreLoad(object sender, EventArgs e)
        {


        }

        private void BindUsers()
        {
            string hidEmailList = string.Empty;
            // SQL's <> '' also drops rows whose UserEmail is NULL, because comparing NULL yields
            // unknown. Rows come newest ID first.
            string sql = "select ID,UserEmail from tbUserEmail where UserEmail<>'' order by ID desc";
            DataTable dt = BlueCrystal.Data.DbSession.Default.FromSql(sql).ToDataTable();
            // The repeater is bound only when at least one row exists; with zero rows rptEC gets
            // no data source from this method.
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {
                    if (i == 0)
                    {
                        hidEmailList += dt.Rows[i]["useremail"].ToString();
                    }
                    else
                    {
                        hidEmailList = hidEmailList + "," + dt.Rows[i]["useremail"].ToString();
                    }
                }
                this.rptEC.DataSource = dt;
                this.rptEC.DataBind();
            }
            dt.Dispose();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // There is no IsPostBack check, so the address list is queried and rebound on
            // postbacks too, before btnSubmit_Click runs.
            BindUsers();
        }

      

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            string[] email = Request.Form["hidEmailList"].ToString().Split('$');
            string body = this.txtEcContent.Value.ToString();
            // The returned domain string is prefixed to each rewritten path below.
            string protocol = IXTEZO.BLL.Mem.GetCurSiteDomain();
            //转换成绝对路径
            body = System.Text.RegularExpressions.Regex.Replace(body, " href=\"/", " href=\"" + protocol + "/", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Only paths under /UploadFiles/ are rewritten for src attributes and CSS url()
            // values, in the unquoted, single-quoted and double-quoted forms. Other root-relative
            // src paths stay relative.
            body = System.Text.RegularExpressions.Regex.Replace(body, "src=\"/UploadFiles/", "src=\"" + protocol + "/UploadFiles/", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            body = System.Text.RegularExpressions.Regex.Replace(body, "url\\(/UploadFiles/", "url(" + protocol + "/UploadFiles/", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            body = System.Text.RegularExpressions.Regex.Replace(body, "url\\('/UploadFiles/", "url('" + protocol + "/UploadFiles/", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            body = System.Text.RegularExpressions.Regex.Replace(body, "url\\(\"/UploadFiles/", "url(\"" + protocol + "/UploadFiles/", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            SendMails(email, body);
        }
        protected virtual void SendMails(string[] email, string body)
        {
            int ok = 0;
            string title = this.txttitle.Text.ToString();
            // The whole address array, title, body, true and 5 go to a method found by the names
            // "MailSendTools" and "SendMails". A null result triggers the per-address loop. A
            // result equal to boolean true counts every address. Any other result leaves the count
            // at zero.
            object obj = ComUtls.InvokeMethod("MailSendTools", "SendMails", email, title, body, true, 5);

            if (obj == null)
            {
                for (int i = 0; i < email.Length; i++)
                {
                    // An address is counted only when SendMail returns true, so failed sends lower
                    // the reported total.
                    if (ComUtls.SendMail(email[i], title, body, true, 5))
                    {
                        ok = ok + 1;
                    }
                }

            }
            else if (Convert.ToBoolean(true).Equals(obj))
            {
                ok = email.Length;
            }
            ShowMsg("共发送" + ok.ToString() + "条");
            
           
        }

    }
}
