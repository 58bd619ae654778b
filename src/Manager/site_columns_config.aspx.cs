/*
 * Edits site-wide settings held in several stores: named globals, GlobalConfig, static SMTP
 * settings and AppWebConfigSet keys. On the first load SetupObject copies each value into its
 * control, and GetColumns binds the help and agent lists. On submit FillObject writes the values
 * back, regenerates the document page when that editor exists and clears the template cache, and
 * SaveObject then shows a message and logs the update. Each yes/no setting uses a radio pair whose
 * No button starts as the inverse of Yes, and only Yes is read back. GetIndexID pulls the number
 * out of a directory name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO;
using IXTEZO.OConfig2;
using GlobalConfig = IXTEZO.OConfig.GlobalConfig;
using IXTEZO.Web.UI;
using ManagerUserControl;
using System.Text.RegularExpressions;

namespace IXTEZO.Web.Manager
{
    public class site_columns_config : AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        protected CurrentPosition currentPosition;
        protected radio_controls rdoMembershipSignabledYes;
        protected radio_controls rdoMembershipSignabledNo;

        protected radio_controls rdoActiveUserYes;
        protected radio_controls rdoActiveUserNo;

        protected TextBox txtAvatarFileMaxLength;
        protected TextBox txtMyAddressCapacity;
        protected TextBox txtFavoriteCapacity;
       
        protected TextBox txtLeftlx;
        protected radio_controls rdoEnablelxYes;
        protected radio_controls rdoEnablelxNo;
        protected global::IXTEZOEditor_IXTEZOEditor txtLxfs;
        protected global::IXTEZOEditor_IXTEZOEditor txtExpressLane;

        protected HiddenField hdnewsdiretorie;
        protected TextBox txtNewsPageSizeDefault;
        protected HiddenField hdhelpdiretorie;
        protected TextBox txtHelpDefaultSize;
        protected TextBox txtHelpDefaultID;  
        protected DropDownList ddlHelpColumn;
        protected DropDownList ddlHelpList;

        protected radio_controls rdoSendingLeavewordMailNotifyYes;
        protected radio_controls rdoSendingLeavewordMailNotifyNo;

        protected TextBox txtReceivingLeavewordMailAddress;

        protected HiddenField hdproductdiretorie;
        protected TextBox _txt_Width;
        protected TextBox _txt_Height;
        protected TextBox txtProductPageSizeDefault;

        protected radio_controls rdoSendingOrderBuiltMailNotifyToAdminYes;
        protected radio_controls rdoSendingOrderBuiltMailNotifyToAdminNo;

        protected TextBox txtReceivingOrderBuiltMailAddress;

        protected TextBox txtSalesHotLine;

        protected HiddenField hdprojectdiretorie;
        protected TextBox txtPjWidth;
        protected TextBox txtPjHeight;
        protected TextBox txtProjectPageSizeDefault;

        protected radio_controls rdoSendingProjectOrderBuiltMailNotifyToAdminYes;
        protected radio_controls rdoSendingProjectOrderBuiltMailNotifyToAdminNo;

        protected TextBox txtReceivingProjectOrderBuiltMailAddress;

        protected HiddenField hdagentdiretorie;
        protected TextBox txtAgentDefaultSize;
        protected TextBox txtAgentDefaultID;
        protected DropDownList ddlAgentColumn;
        protected DropDownList ddlAgentList;
        protected TextBox txtAgencyHotLine;
        protected TextBox txtAgencyFax;
        protected HiddenField hdAgentUpload;

        protected TextBox txtJobPageSizeDefault;

        protected radio_controls rdoExtendJobInfoYes;
        protected radio_controls rdoExtendJobInfoNo;

        protected TextBox txtHRPhoneNo;
        protected TextBox txtHREmailAddress;

        protected global::IXTEZOEditor_IXTEZOEditor txtDocument;
        protected Button Button2;
        protected HtmlForm form2;

        /// <summary>
        /// Matches one of five prefixes followed by a number in group 2. The number is either one
        /// or more zeros, then a nonzero digit and any digits, or at least two digits starting with
        /// 1 to 9. A lone digit, such as the 7 in "news7", matches neither branch.
        /// </summary>
        private Regex TempRegex = new Regex("(news|help|product|project|agent)((0+[1-9][0-9]*)|([1-9][0-9]+))");

        protected override string ItemName
        {
            get { return "栏目配置"; }
        }

        /// <summary>
        /// The same fixed value is returned for all four permission kinds.
        /// </summary>
        protected override string PermissionId
        {
            get { return "ixtezo"; }
        }

        protected override string DelPermissionId
        {
            get { return "ixtezo"; }
        }

        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; }
        }

        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// Breadcrumb entries are added on every request, postbacks included. The form is filled
        /// only on the first load, so posted values are not overwritten before btnSubmit_Click
        /// reads them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.SetupObject();
                this.GetColumns();
            }
            currentPosition.Add("全局设置", "###");
            currentPosition.Add("网站栏目参数配置", "###");
        }
        /// <summary>
        /// indexID 为diretorie自定义目录的绑定ID的值
        /// </summary>
        protected int GetIndexID(string diretorie)
        {
            Match mc = TempRegex.Match(diretorie);
            return mc.Success ? IXTEZO.ComUtls.ParseInt(mc.Groups[2].Value.Trim().TrimStart('0'), 1) : 1;
        }

        public override System.Nullable<bool> IsEdit
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Each ParseInt call supplies the value stored when its box does not parse. That value is
        /// 20 for the help, news, project and product page sizes, 0 for the agent page size, image
        /// sizes, capacities and job page size, and -1 for the two default ids. For example, a news
        /// page size of "abc" stores 20.
        /// </summary>
        protected virtual void FillObject()
        {

            int helppagesizedefault = IXTEZO.ComUtls.ParseInt(this.txtHelpDefaultSize.Text.Trim(), 20);
            NVEngine.Tools.NewTools.SaveGlobal("HelpPageSizeDefault", helppagesizedefault);

            int newspagesizedefault = IXTEZO.ComUtls.ParseInt(this.txtNewsPageSizeDefault.Text.Trim(), 20);
            NVEngine.Tools.NewTools.SaveGlobal("NewsPageSizeDefault", newspagesizedefault);

            int projectpagesizedefault = IXTEZO.ComUtls.ParseInt(this.txtProjectPageSizeDefault.Text.Trim(), 20);
            NVEngine.Tools.NewTools.SaveGlobal("ProjectPageSizeDefault", projectpagesizedefault);

            int productpagesizedefault = IXTEZO.ComUtls.ParseInt(this.txtProductPageSizeDefault.Text.Trim(), 20);
            NVEngine.Tools.NewTools.SaveGlobal("ProductPageSizeDefault", productpagesizedefault);
            int agentpagesizedefault = IXTEZO.ComUtls.ParseInt(this.txtAgentDefaultSize.Text.Trim(), 0);
            NVEngine.Tools.NewTools.SaveGlobal("AgentPageSizeDefault", agentpagesizedefault);

            // Product image height and width are written to SMTP, the same place SetupObject reads
            // them from.
            SMTP.P_img_height = IXTEZO.ComUtls.ParseInt(this._txt_Height.Text.Trim(), 0);
            SMTP.P_img_width = IXTEZO.ComUtls.ParseInt(this._txt_Width.Text.Trim(), 0);

            SMTP.ExpressLane = this.txtExpressLane.Value.Trim();

            GlobalConfig.AvatarFileSize = IXTEZO.ComUtls.ParseInt(this.txtAvatarFileMaxLength.Text.Trim(), 0);
            GlobalConfig.FavoriteCapacity = IXTEZO.ComUtls.ParseInt(this.txtFavoriteCapacity.Text.Trim(), 0);
            // The help default id normally reaches this box through the ddlHelpList onchange
            // script that GetColumns attaches.
            GlobalConfig.HelpDefaultID = IXTEZO.ComUtls.ParseInt(this.txtHelpDefaultID.Text.Trim(), -1);
            GlobalConfig.JobPageSizeDefault = IXTEZO.ComUtls.ParseInt(this.txtJobPageSizeDefault.Text.Trim(), 0);
            
            // Only the Yes radio of each pair is read, so the stored flag is true exactly when Yes
            // is checked in the post.
            GlobalConfig.MembershipSignabled = this.rdoMembershipSignabledYes.Checked;
            GlobalConfig.MyAddressCapacity = IXTEZO.ComUtls.ParseInt(this.txtMyAddressCapacity.Text.Trim(), 0);
            GlobalConfig.NeedActiveMembership = this.rdoActiveUserYes.Checked;

            GlobalConfig.Product.SalesHotLine = this.txtSalesHotLine.Text.Trim();

            SMTP.lianxfangs = this.txtLxfs.Value.Trim();
            SMTP.Enlablelx = this.rdoEnablelxYes.Checked;
            SMTP.leftLx = this.txtLeftlx.Text.Trim();

            GlobalConfig.ReceivingLeavewordMailAddress = this.txtReceivingLeavewordMailAddress.Text.Trim();
            GlobalConfig.SendingLeavewordMailNotify = this.rdoSendingLeavewordMailNotifyYes.Checked;
            
            GlobalConfig.SendingOrderBuiltMailNotifyToAdmin = this.rdoSendingOrderBuiltMailNotifyToAdminYes.Checked;            
            GlobalConfig.ReceivingOrderBuiltMailAddress = this.txtReceivingOrderBuiltMailAddress.Text.Trim();


            GlobalConfig.ExtendJobInfo = this.rdoExtendJobInfoYes.Checked;
            GlobalConfig.HRPhoneNo = this.txtHRPhoneNo.Text.Trim();
            GlobalConfig.HREmailAddress = this.txtHREmailAddress.Text.Trim();
            GlobalConfig.AgentDefaultID = IXTEZO.ComUtls.ParseInt(this.txtAgentDefaultID.Text.Trim(), -1);
            GlobalConfig.AgencyHotLine = this.txtAgencyHotLine.Text.Trim();
            GlobalConfig.AgencyFax = this.txtAgencyFax.Text.Trim();
            // The agency application form value comes from a hidden field and is stored untrimmed,
            // unlike the text boxes around it.
            GlobalConfig.AgencyApplicationForm = this.hdAgentUpload.Value;

            GlobalConfig.SendingProjectOrderBuiltMailNotifyToAdmin = this.rdoSendingProjectOrderBuiltMailNotifyToAdminYes.Checked;
            GlobalConfig.ReceivingProjectOrderBuiltMailAddress = this.txtReceivingProjectOrderBuiltMailAddress.Text.Trim();

            // The five directory values are saved under the index keys that SetupObject reads back
            // into the same hidden fields.
            AppWebConfigSet.SetAppWebConfig("productindex", this.hdproductdiretorie.Value.Trim());
            AppWebConfigSet.SetAppWebConfig("projectindex", this.hdprojectdiretorie.Value.Trim());
            AppWebConfigSet.SetAppWebConfig("newsindex", this.hdnewsdiretorie.Value.Trim());
            AppWebConfigSet.SetAppWebConfig("helpindex", this.hdhelpdiretorie.Value.Trim());
            AppWebConfigSet.SetAppWebConfig("agentindex", this.hdagentdiretorie.Value.Trim());

            // The document editor is looked up by id, and only when it is found is its value saved
            // under the document key. CreateDocument runs only in that case and after the save, so
            // the generated page follows the text just stored.
            Control ctrlDocument = FindControl("txtDocument");
            if (ctrlDocument != null)
            {
                AppWebConfigSet.SetAppWebConfig("document", this.GetValue<string>("txtDocument", ""));
                IXTEZO.Web.Tools.CreateHTML.CreateDocument();
            }
            this.SaveOtherConfig();
            // Runs after every write above, so any cached template it drops is rebuilt from the
            // saved settings.
            NVEngine.NVTempHelp.ClearCache();
           
        }

        /// <summary>
        /// Reads each store into its control, the reverse of FillObject. Globals from GetGlobal
        /// arrive as strings and go straight into the boxes, while other numbers pass through
        /// ToString.
        /// </summary>
        protected virtual void SetupObject()
        {
            this.txtPjWidth.Text = SMTP.ProjectImgWidth.ToString();
            this.txtPjHeight.Text = SMTP.ProjectImgHeight.ToString();
            this.txtHelpDefaultSize.Text = NVEngine.Tools.NewTools.GetGlobal("HelpPageSizeDefault");
            this.txtAgentDefaultSize.Text = NVEngine.Tools.NewTools.GetGlobal("AgentPageSizeDefault");
            this._txt_Width.Text = SMTP.P_img_width.ToString();
            this._txt_Height.Text = SMTP.P_img_height.ToString();
            this.txtExpressLane.Value = SMTP.ExpressLane;

            this.txtReceivingLeavewordMailAddress.Text = GlobalConfig.ReceivingLeavewordMailAddress;
            this.rdoSendingLeavewordMailNotifyYes.Checked = GlobalConfig.SendingLeavewordMailNotify;
            // Setting No to the inverse of Yes leaves exactly one radio of the pair checked when
            // the page first shows.
            this.rdoSendingLeavewordMailNotifyNo.Checked = !this.rdoSendingLeavewordMailNotifyYes.Checked;

            this.txtAvatarFileMaxLength.Text = GlobalConfig.AvatarFileSize.ToString();
            this.txtFavoriteCapacity.Text = GlobalConfig.FavoriteCapacity.ToString();
            this.txtHelpDefaultID.Text = GlobalConfig.HelpDefaultID.ToString();
            this.txtMyAddressCapacity.Text = GlobalConfig.MyAddressCapacity.ToString();

            this.txtNewsPageSizeDefault.Text = GlobalConfig.NewsPageSizeDefault.ToString();
            this.txtProductPageSizeDefault.Text = NVEngine.Tools.NewTools.GetGlobal("ProductPageSizeDefault");

            this.txtSalesHotLine.Text = GlobalConfig.Product.SalesHotLine;

            this.txtJobPageSizeDefault.Text = GlobalConfig.JobPageSizeDefault.ToString();

            this.rdoActiveUserYes.Checked = GlobalConfig.NeedActiveMembership;
            this.rdoActiveUserNo.Checked = !this.rdoActiveUserYes.Checked;

            this.rdoMembershipSignabledYes.Checked = GlobalConfig.MembershipSignabled;
            this.rdoMembershipSignabledNo.Checked = !this.rdoMembershipSignabledYes.Checked;

            this.rdoSendingOrderBuiltMailNotifyToAdminYes.Checked = GlobalConfig.SendingOrderBuiltMailNotifyToAdmin;
            this.rdoSendingOrderBuiltMailNotifyToAdminNo.Checked = !this.rdoSendingOrderBuiltMailNotifyToAdminYes.Checked;

            this.txtReceivingOrderBuiltMailAddress.Text = GlobalConfig.ReceivingOrderBuiltMailAddress;

            this.rdoExtendJobInfoYes.Checked = GlobalConfig.ExtendJobInfo;
            this.rdoExtendJobInfoNo.Checked = !this.rdoExtendJobInfoYes.Checked;
            this.txtHRPhoneNo.Text = GlobalConfig.HRPhoneNo;
            this.txtHREmailAddress.Text = GlobalConfig.HREmailAddress;
            this.txtAgentDefaultID.Text = GlobalConfig.AgentDefaultID.ToString();
            this.txtAgencyFax.Text = GlobalConfig.AgencyFax;
            this.txtAgencyHotLine.Text = GlobalConfig.AgencyHotLine;
            this.hdAgentUpload.Value = GlobalConfig.AgencyApplicationForm;
            this.txtProjectPageSizeDefault.Text = NVEngine.Tools.NewTools.GetGlobal("ProjectPageSizeDefault");
            this.txtReceivingProjectOrderBuiltMailAddress.Text = GlobalConfig.ReceivingProjectOrderBuiltMailAddress;
            this.rdoSendingProjectOrderBuiltMailNotifyToAdminYes.Checked = GlobalConfig.SendingProjectOrderBuiltMailNotifyToAdmin;
            this.rdoSendingProjectOrderBuiltMailNotifyToAdminNo.Checked = !this.rdoSendingProjectOrderBuiltMailNotifyToAdminYes.Checked;
            this.txtLeftlx.Text = SMTP.leftLx;
            this.txtLxfs.Value = SMTP.lianxfangs;
            this.rdoEnablelxYes.Checked = SMTP.Enlablelx;
            this.rdoEnablelxNo.Checked = !this.rdoEnablelxYes.Checked;

            this.hdproductdiretorie.Value = AppWebConfigSet.GetAppWebConfig("productindex");
            this.hdprojectdiretorie.Value = AppWebConfigSet.GetAppWebConfig("projectindex");
            this.hdnewsdiretorie.Value = AppWebConfigSet.GetAppWebConfig("newsindex");
            this.hdhelpdiretorie.Value = AppWebConfigSet.GetAppWebConfig("helpindex");
            this.hdagentdiretorie.Value = AppWebConfigSet.GetAppWebConfig("agentindex");
            // The same guard as in FillObject applies: the document text is loaded only when the
            // editor control exists.
            Control tctrlDocument = FindControl("txtDocument");
            if (tctrlDocument != null)
            {
                SetValue("txtDocument", AppWebConfigSet.GetAppWebConfig("document"));
            }
            // Runs after all built-in settings are shown, matching SaveOtherConfig at the end of
            // FillObject.
            this.GetOtherConfig();
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            this.SaveObject();
        }

        /// <summary>
        /// The success message and the update log entry come after FillObject, so if any write
        /// throws, neither appears.
        /// </summary>
        protected virtual void SaveObject()
        {
            this.FillObject();
            this.ShowTopMessage("保存成功。");
            this.InsertLog(this.ItemName, "更新", 1);
        }
        /// <summary>
        /// 绑定信息类型
        /// </summary>
        private void GetColumns()
        {

            DT = OCache.HelpColumn;
            IXTEZO.ComUtls.BindDataToDropDownList(this.ddlHelpColumn, DT.DefaultView, "ReName", "SID");
            this.ddlHelpColumn.Attributes.Add("onchange", "sendGetHelpNotify();");
            this.ddlHelpList.Attributes.Add("onchange", "txtHelpDefaultID.value=this.value;");

            DT = IXTEZO.OCache.AgentColumn;
            IXTEZO.ComUtls.BindDataToDropDownList(this.ddlAgentColumn, DT.DefaultView, "ReName", "SID");
            this.ddlAgentColumn.Attributes.Add("onchange", "sendGetAgentNotify();");
            this.ddlAgentList.Attributes.Add("onchange", "txtAgentDefaultID.value=this.value;");
        }
    }
}
