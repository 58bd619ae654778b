/*
 * Site-wide settings page. On first load SetupObject copies values from GlobalConfig and the SMTP
 * settings class into text boxes, hidden fields and yes/no radio pairs. On submit FillObject
 * writes them back, calls the base SaveOtherConfig and clears the template cache. SaveObject then
 * shows a success message and writes a log entry. Every permission id is the same fixed value, and
 * the page always reports itself as editing.
 */
namespace IXTEZO.Web.Manager
{
    using BlueCrystal.Data;
    using IXTEZO;
    using IXTEZO.OConfig;
    using SMTP = IXTEZO.OConfig2.SMTP;
    using IXTEZO.Web.UI;
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class site_basics_config : AdminPageSet, IRequiresSessionState
    {
        protected HtmlForm form2;
        protected ManagerUserControl.CurrentPosition currentPosition;
        /// <summary>
        /// Hidden fields filled by SetupObject. FillObject writes hdLogo back, while hdIcon is only
        /// filled, not saved.
        /// </summary>
        protected HiddenField hdLogo;
        protected HiddenField hdIcon;
        protected TextBox ttSiteName;
        protected ManagerUserControl.radio_controls rdoClosedYes;
        protected ManagerUserControl.radio_controls rdoClosedNo;
        protected TextBox txtInfoForClosing;
        protected ManagerUserControl.radio_controls rdoEnableMailSubscriptionYes;
        protected ManagerUserControl.radio_controls rdoEnableMailSubscriptionNo;
        protected ManagerUserControl.radio_controls rdoCommentableYes;
        protected ManagerUserControl.radio_controls rdoCommentableNo;
        protected ManagerUserControl.radio_controls rdoCheckCommentYes;
        protected ManagerUserControl.radio_controls rdoCheckCommentNo;
        protected TextBox txtFriendLinkCount;
        protected TextBox txtKeyWordSelectCount;
        protected TextBox txtCommonMessageDefaultDelay;
        protected TextBox txtCancelSubscriptionReason;
        protected ManagerUserControl.radio_controls rdoShowIMYes;
        protected ManagerUserControl.radio_controls rdoShowIMNo;
        protected ManagerUserControl.radio_controls rdoShowIMDetailYes;
        protected ManagerUserControl.radio_controls rdoShowIMDetailNo;
        protected ManagerUserControl.radio_controls rdoimright;
        protected ManagerUserControl.radio_controls rdoimleft;
        protected TextBox txtImTopOffset;
        protected HiddenField hdBottomLog;
        protected HiddenField hdBottomCode;

        /// <summary>
        /// Always true, so the page is treated as an edit of the existing settings, never as an
        /// add.
        /// </summary>
        public override bool? IsEdit
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// All four permission ids return the same fixed value, so viewing, deleting, inserting and
        /// updating need the same right.
        /// </summary>
        protected override string DelPermissionId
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
                return "基本设置";
            }
        }

        protected override string PermissionId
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

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            this.SaveObject();
        }

        protected virtual void FillObject()
        {
            // Unparsable numbers fall back to defaults: 160 for the IM offset, 5 for the keyword
            // count, 0 for the message delay and the link count. For example "abc" in the offset
            // box saves 160.
            SMTP.ImTopOffSet = ComUtls.ParseInt(this.txtImTopOffset.Text.Trim(), 160);
            // ImPosition is true for the right-hand position, and SetupObject maps it back to the
            // rdoimright/rdoimleft pair.
            SMTP.ImPosition = this.rdoimright.Checked;
            GlobalConfig.SiteName = this.ttSiteName.Text.Trim();
            SMTP.KeyWordsSelectCount = ComUtls.ParseInt(this.txtKeyWordSelectCount.Text.Trim(), 5);
            // Line breaks are stored as "$$", and SetupObject turns "$$" back into "\n". "a\r\nb"
            // is saved as "a$$b" and shown again as "a\nb".
            GlobalConfig.CancelSubscriptionReason = this.txtCancelSubscriptionReason.Text.Trim().Replace("\r\n", "$$").Replace("\n", "$$");
            GlobalConfig.CheckComment = this.rdoCheckCommentYes.Checked;
            GlobalConfig.Closed = this.rdoClosedYes.Checked;
            GlobalConfig.Commentabled = this.rdoCommentableYes.Checked;
            GlobalConfig.CommonMessageDefaultDelay = ComUtls.ParseInt(this.txtCommonMessageDefaultDelay.Text.Trim(), 0);
            GlobalConfig.EnableEmailSubscription = this.rdoEnableMailSubscriptionYes.Checked;
            GlobalConfig.InfoForClosing = this.txtInfoForClosing.Text.Trim();
            GlobalConfig.LinkCount = ComUtls.ParseInt(this.txtFriendLinkCount.Text.Trim(), 0);
            // SetupObject fills hdLogo only when the configured file exists. Whatever the field
            // holds on submit replaces the stored logo path.
            GlobalConfig.Logo = this.hdLogo.Value;
            GlobalConfig.ShowIM = this.rdoShowIMYes.Checked;
            GlobalConfig.ShowIMDetail = this.rdoShowIMDetailYes.Checked;
            SMTP.BottomLogo = this.hdBottomLog.Value;
            SMTP.BottomCode = this.hdBottomCode.Value;
            // The base class saves its own extra settings; the template cache is then cleared so
            // pages pick up the new values.
            base.SaveOtherConfig();
            NVEngine.NVTempHelp.ClearCache();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling runs only on first load, so a postback keeps the values the user typed.
            if (!base.IsPostBack)
            {
                this.SetupObject();
            }
            // The breadcrumb is rebuilt on every request, postbacks included.
            this.currentPosition.Add("全局设置", "###");
            this.currentPosition.Add("网站基础配置", "###");
        }

        protected virtual void SaveObject()
        {
            // No validation step; a success message and a log entry with the item name and the
            // update action always follow FillObject.
            this.FillObject();
            base.ShowTopMessage("保存成功。");
            base.InsertLog(base.ItemName, "更新", 1);
        }

        protected virtual void SetupObject()
        {
            // The icon field is set only when favicon.ico exists at the site root.
            if (File.Exists(base.Server.MapPath("~/favicon.ico")))
            {
                this.hdIcon.Value = "/favicon.ico";
            }
            if (!string.IsNullOrEmpty(GlobalConfig.Logo) && File.Exists(base.Server.MapPath(GlobalConfig.Logo)))
            {
                this.hdLogo.Value = GlobalConfig.Logo;
            }
            this.ttSiteName.Text = GlobalConfig.SiteName;
            // Each yes/no pair is set as complements, so exactly one radio of each pair is
            // checked.
            this.rdoClosedYes.Checked = GlobalConfig.Closed;
            this.rdoClosedNo.Checked = !this.rdoClosedYes.Checked;
            this.txtInfoForClosing.Text = GlobalConfig.InfoForClosing;
            this.rdoimright.Checked = SMTP.ImPosition;
            this.rdoimleft.Checked = !this.rdoimright.Checked;
            this.txtImTopOffset.Text = SMTP.ImTopOffSet.ToString();
            this.txtKeyWordSelectCount.Text = SMTP.KeyWordsSelectCount.ToString();
            this.txtCancelSubscriptionReason.Text = GlobalConfig.CancelSubscriptionReason.Replace("$$", "\n");
            this.txtCommonMessageDefaultDelay.Text = GlobalConfig.CommonMessageDefaultDelay.ToString();
            this.txtFriendLinkCount.Text = GlobalConfig.LinkCount.ToString();
            this.txtInfoForClosing.Text = GlobalConfig.InfoForClosing;
            this.rdoEnableMailSubscriptionYes.Checked = GlobalConfig.EnableEmailSubscription;
            this.rdoEnableMailSubscriptionNo.Checked = !this.rdoEnableMailSubscriptionYes.Checked;
            this.rdoCheckCommentYes.Checked = GlobalConfig.CheckComment;
            this.rdoCheckCommentNo.Checked = !this.rdoCheckCommentYes.Checked;
            this.rdoCommentableYes.Checked = GlobalConfig.Commentabled;
            this.rdoCommentableNo.Checked = !this.rdoCommentableYes.Checked;
            this.rdoShowIMYes.Checked = GlobalConfig.ShowIM;
            this.rdoShowIMNo.Checked = !this.rdoShowIMYes.Checked;
            this.rdoShowIMDetailYes.Checked = GlobalConfig.ShowIMDetail;
            this.rdoShowIMDetailNo.Checked = !this.rdoShowIMDetailYes.Checked;
            // The bottom logo and code overwrite the hidden fields only when configured, so an
            // empty setting leaves the markup's value in place.
            if (!string.IsNullOrEmpty(SMTP.BottomLogo))
            {
                this.hdBottomLog.Value = SMTP.BottomLogo;
            }
            if (!string.IsNullOrEmpty(SMTP.BottomCode))
            {
                this.hdBottomCode.Value = SMTP.BottomCode;
            }
            base.GetOtherConfig();
        }
    }
}
