/*
 * Edits site-wide advanced settings held in the static OConfig and OConfig2 objects. On first load
 * SetupObject copies each setting into a text box or a yes/no radio pair and decides whether the
 * manager-folder panel is shown. On submit FillObject writes the trimmed inputs back, calls
 * SaveOtherConfig and clears the template cache, after which a message and a log entry follow. A
 * separate button checks a new manager folder name and, if it is new, stores it in session under
 * Key and sends the top window to a processing page. The copy and delete helpers walk folders
 * recursively on disk.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using UI = IXTEZO.Web.UI;
using BC = BlueCrystal.Data;
using IXTEZO;
using System.Text.RegularExpressions;
using System.IO;
namespace IXTEZO.Web.Manager
{
    public class site_adv_config : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        #region 设置控件

        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::ManagerUserControl.CurrentPosition currentPosition;

        protected global::System.Web.UI.WebControls.TextBox txtAdminMaxPageSize;

        protected global::ManagerUserControl.radio_controls rdoAdminTakeLogYes;

        protected global::ManagerUserControl.radio_controls rdoAdminTakeLogNo;

        protected global::System.Web.UI.WebControls.TextBox txtAdminDefaultPageSize;

        protected global::ManagerUserControl.radio_controls rdoAdminFindPinYes;

        protected global::ManagerUserControl.radio_controls rdoAdminFindPinNo;

        protected global::System.Web.UI.WebControls.TextBox txtSiteDomain;

        protected global::ManagerUserControl.radio_controls rdoOverrideYes;

        protected global::ManagerUserControl.radio_controls rdoOverrideNo;

        protected global::System.Web.UI.WebControls.TextBox txtOverrideManagerPath;

        protected global::System.Web.UI.WebControls.Button Button4;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl overridepath;

        protected global::System.Web.UI.WebControls.TextBox txtReWriteUrlExt;

        protected global::System.Web.UI.WebControls.TextBox txtSkin;
        
        protected global::System.Web.UI.WebControls.TextBox txtSignalCode;

        protected global::System.Web.UI.WebControls.TextBox txtCookForSession;

        protected global::System.Web.UI.WebControls.TextBox txtkefuqq;

        protected global::System.Web.UI.WebControls.TextBox txtkefuqqs;

        protected global::System.Web.UI.WebControls.TextBox txtkefutel;

        protected global::System.Web.UI.WebControls.TextBox txtChannelHomepage;

        protected global::ManagerUserControl.radio_controls rdoEnableUserAPIYes;

        protected global::ManagerUserControl.radio_controls rdoEnableUserAPINo;

        protected global::System.Web.UI.WebControls.TextBox txtUserAPIKey;

        protected global::System.Web.UI.WebControls.TextBox txtUserAPIUrls;

        protected global::System.Web.UI.WebControls.TextBox txtFCKeditor_UserFilesPath;

        protected global::System.Web.UI.WebControls.TextBox txtUploadedFolderNews;

        protected global::System.Web.UI.WebControls.TextBox txtUploadedFolderProduct;

        protected global::System.Web.UI.WebControls.TextBox txtUploadedFolderOthers;

        protected global::System.Web.UI.WebControls.TextBox txtUploadedFolderSystem;

        protected global::System.Web.UI.WebControls.TextBox txtUploadedFolderAvatar;

        protected global::System.Web.UI.WebControls.TextBox txtUploadedFolderSource;

        protected global::ManagerUserControl.radio_controls rdoSendErrorReportYes;

        protected global::ManagerUserControl.radio_controls rdoSendErrorReportNo; 

        protected global::System.Web.UI.WebControls.DropDownList ddlErrorReportType;

        protected global::System.Web.UI.WebControls.TextBox txtErrorReportLog;

        protected global::System.Web.UI.WebControls.TextBox txtErrorReportAddressee;

        protected global::System.Web.UI.WebControls.TextBox txtAgentTemplatePath;

        protected global::System.Web.UI.WebControls.TextBox txtAgentHtmlTargetPath;

        protected global::System.Web.UI.WebControls.TextBox txtNewsTemplatePath;
         
        protected global::System.Web.UI.WebControls.TextBox txtNewsHtmlTargetPath;

        protected global::System.Web.UI.WebControls.TextBox txtHelpTemplatePath;

        protected global::System.Web.UI.WebControls.TextBox txtHelpHtmlTargetPath;

        protected global::System.Web.UI.WebControls.TextBox txtProductTemplatePath;

        protected global::System.Web.UI.WebControls.TextBox txtProductHtmlTargetPath;

        protected global::System.Web.UI.WebControls.TextBox txtSiteMapTemplatePath;

        protected global::System.Web.UI.WebControls.TextBox txtSiteMapTemplateXMLPath;

        protected global::System.Web.UI.WebControls.TextBox txtSiteMapHtmlTargetPath;

        /// <summary>
        /// Button2 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button Button2;

        /// <summary>
        /// form2 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        #endregion
        protected string BF = string.Empty;

        /// <summary>
        /// Session key for the requested manager folder name; CheckedFolder sets it and the first
        /// load of this page removes it.
        /// </summary>
        protected string Key = "OverrideManagerPath";
        protected override string ItemName
        {
            get { return "高级参数配置"; }
        }
        protected override string TableName
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Always true, reporting edit mode to the base page.
        /// </summary>
        public override bool? IsEdit
        {
            get
            {
                return true;
            }
        }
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
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Controls are filled only on the first request, so posted values are not
                // overwritten on postback.
                SetupObject();

                this.overridepath.Visible = false;

                // The folder panel stays hidden only when the ShowSwitchManager setting is exactly
                // "false" and the user is not a system user; any other setting value shows it.
                if (!NVEngine.Tools.NewTools.GetAppWebConfig("ShowSwitchManager").Equals("false") || Admin.Tools.AdminTools.IsSystem)
                {
                    this.overridepath.Visible = true;
                }

                // Removes any folder name left from an earlier CheckedFolder call when the page is
                // opened afresh.
                Session.Remove(Key);
            }

            // Breadcrumb entries are added on every request, postbacks included.
            currentPosition.Add("全局设置", "###");
            currentPosition.Add("网站高级参数配置", "###");
        }

        protected virtual void FillObject()
        {

            // Contact fields and the folder switch are stored on OConfig2, while the remaining
            // settings go to OConfig.
            IXTEZO.OConfig2.SMTP.kefuqq = this.txtkefuqq.Text.Trim();

            IXTEZO.OConfig2.SMTP.kefuqqs = this.txtkefuqqs.Text.Trim();

            IXTEZO.OConfig2.SMTP.kefutel = this.txtkefutel.Text.Trim();

            //验证
            string overIntallHtml = txtOverrideManagerPath.Text.Trim().ToLower();

            // The lower-cased folder name must be 4 to 20 ASCII letters, digits or underscores. On
            // a match both OverrideManagerPath and IsOut change, e.g. "MyAdmin" gives "myadmin"
            // and IsOut "/myadmin/"; on no match, e.g. "ab", both keep their old values and no
            // message is shown.
            string PatternStr = @"^[a-zA-Z0-9_]{4,20}$";

            Regex Pattern = new Regex(PatternStr);

            if (Pattern.Match(overIntallHtml).Success)
            {
                IXTEZO.OConfig2.PrivateSet.OverrideManagerPath = overIntallHtml;

                IXTEZO.OConfig2.PrivateSet.IsOut = "/" + IXTEZO.OConfig2.PrivateSet.OverrideManagerPath + "/";
            }

            // The yes/no switch is saved whether or not the folder name passed the check.
            IXTEZO.OConfig2.SMTP.IsOverrideManagerPath = this.rdoOverrideYes.Checked;

            // ParseInt is given 20 as the fallback for both page sizes.
            IXTEZO.OConfig.Admin.DefaultPageSize = IXTEZO.ComUtls.ParseInt(txtAdminDefaultPageSize.Text.Trim(), 20);

            IXTEZO.OConfig.Admin.FindPin = rdoAdminFindPinYes.Checked;

            IXTEZO.OConfig.Admin.MaxPageSize = IXTEZO.ComUtls.ParseInt(txtAdminMaxPageSize.Text.Trim(), 20);

            IXTEZO.OConfig.Admin.TakeLog = rdoAdminTakeLogYes.Checked;

            IXTEZO.OConfig.Common.HelpHtmlTargetPath = txtHelpHtmlTargetPath.Text.Trim();

            IXTEZO.OConfig.Common.HelpTemplatePath = txtHelpTemplatePath.Text.Trim();

            IXTEZO.OConfig.Common.NewsHtmlTargetPath = txtNewsHtmlTargetPath.Text.Trim();

            IXTEZO.OConfig.Common.NewsTemplatePath = txtNewsTemplatePath.Text.Trim();

            IXTEZO.OConfig.Common.ProductHtmlTargetPath = txtProductHtmlTargetPath.Text.Trim();

            IXTEZO.OConfig.Common.ProductTemplatePath = txtProductTemplatePath.Text.Trim();

            IXTEZO.OConfig.Common.ReWriteUrlExt = txtReWriteUrlExt.Text.Trim();

            // Trailing slashes are removed, e.g. "abc//" is stored as "abc".
            IXTEZO.OConfig.Common.SiteDomain = txtSiteDomain.Text.Trim().TrimEnd(new char[] { '/' });

            IXTEZO.OConfig.Common.SiteMapHtmlTargetPath = txtSiteMapHtmlTargetPath.Text.Trim();

            IXTEZO.OConfig.Common.SiteMapTemplatePath = txtSiteMapTemplatePath.Text.Trim();

            IXTEZO.OConfig.Common.SiteMapTemplateXMLPath = txtSiteMapTemplateXMLPath.Text.Trim();

            IXTEZO.OConfig.Common.Skin = txtSkin.Text.Trim();

            IXTEZO.OConfig.Common.UploadedFolderAvatar = txtUploadedFolderAvatar.Text.Trim();

            IXTEZO.OConfig.Common.UploadedFolderNews = txtUploadedFolderNews.Text.Trim();

            IXTEZO.OConfig.Common.UploadedFolderOthers = txtUploadedFolderOthers.Text.Trim();

            IXTEZO.OConfig.Common.UploadedFolderProduct = txtUploadedFolderProduct.Text.Trim();

            IXTEZO.OConfig.Common.UploadedFolderSource = txtUploadedFolderSource.Text.Trim();

            IXTEZO.OConfig.Common.UploadedFolderSystem = txtUploadedFolderSystem.Text.Trim();

            IXTEZO.OConfig.Common.UploadFileFolder = txtFCKeditor_UserFilesPath.Text.Trim();

            IXTEZO.OConfig.ErrorReport.ErrorReportAddressee = txtErrorReportAddressee.Text.Trim();

            IXTEZO.OConfig.ErrorReport.ErrorReportLog = txtErrorReportLog.Text.Trim();

            // Mapped from the dropdown value by GetErroReportType.
            IXTEZO.OConfig.ErrorReport.ErrorReportType = GetErroReportType();

            IXTEZO.OConfig.ErrorReport.SendErrorReport = rdoSendErrorReportYes.Checked;

            IXTEZO.OConfig.Common.AgentHtmlTargetPath = txtAgentHtmlTargetPath.Text.Trim();

            IXTEZO.OConfig.Common.AgentTemplatePath = txtAgentTemplatePath.Text.Trim();

            IXTEZO.OConfig.Common.SignalCode = txtSignalCode.Text.Trim();

            // Falls back to 0 for an unreadable value.
            IXTEZO.OConfig.Common.CookForSession = IXTEZO.ComUtls.ParseInt(txtCookForSession.Text.Trim(), 0);

            IXTEZO.OConfig.Common.EnableUserAPI = rdoEnableUserAPIYes.Checked;

            IXTEZO.OConfig.Common.UserAPIKey = txtUserAPIKey.Text.Trim();

            IXTEZO.OConfig.Common.UserAPIUrls = txtUserAPIUrls.Text.Trim();

            // Lower-cased, with CRLF replaced before lone LF so that each line break becomes
            // exactly one "$$" and the value is stored on a single line; e.g. "A\r\nB\nC" becomes
            // "a$$b$$c". SetupObject turns "$$" back into "\n".
            IXTEZO.OConfig.Common.ChannelHomepage = txtChannelHomepage.Text.Trim().ToLower().Replace("\r\n", "$$").Replace("\n", "$$");

            // Runs after every assignment above, and the template cache is cleared last.
            SaveOtherConfig();

            NVEngine.NVTempHelp.ClearCache();
        }

        /// <summary>
        /// Maps "log" to Log and "mail" to Mail; any other value, empty included, gives Alert. The
        /// initial Log is replaced in every branch.
        /// </summary>
        public IXTEZO.OEnum.Common.ErrorReportType GetErroReportType()
        {
            IXTEZO.OEnum.Common.ErrorReportType Model = IXTEZO.OEnum.Common.ErrorReportType.Log;

            string Str = ddlErrorReportType.SelectedValue;

            switch (Str)
            {
                case "log":

                    Model = IXTEZO.OEnum.Common.ErrorReportType.Log;

                    break;

                case "mail":

                    Model = IXTEZO.OEnum.Common.ErrorReportType.Mail;

                    break;

                default:

                    Model = IXTEZO.OEnum.Common.ErrorReportType.Alert;

                    break;
            }

            return Model;
        }

        /// <summary>
        /// The reverse of FillObject: it copies each stored setting into its control, then
        /// GetOtherConfig loads the rest.
        /// </summary>
        protected virtual void SetupObject()
        {
            this.txtkefuqq.Text = IXTEZO.OConfig2.SMTP.kefuqq;

            this.txtkefuqqs.Text = IXTEZO.OConfig2.SMTP.kefuqqs;

            this.txtkefutel.Text = IXTEZO.OConfig2.SMTP.kefutel;

            // The fixed marker text is removed from the stored path before it is shown.
            this.txtOverrideManagerPath.Text = IXTEZO.OConfig2.PrivateSet.OverrideManagerPath.Replace("NSWCXBREWRITE", "");

            rdoOverrideYes.Checked = IXTEZO.OConfig2.SMTP.IsOverrideManagerPath;

            // Each No radio is set to the inverse of its Yes radio, so exactly one of each pair is
            // checked.
            rdoOverrideNo.Checked = !rdoOverrideYes.Checked;

            txtAdminDefaultPageSize.Text = IXTEZO.OConfig.Admin.DefaultPageSize.ToString();

            txtAdminMaxPageSize.Text = IXTEZO.OConfig.Admin.MaxPageSize.ToString();

            rdoAdminFindPinYes.Checked = IXTEZO.OConfig.Admin.FindPin;

            rdoAdminFindPinNo.Checked = !rdoAdminFindPinYes.Checked;

            rdoAdminTakeLogYes.Checked = IXTEZO.OConfig.Admin.TakeLog;

            rdoAdminTakeLogNo.Checked = !rdoAdminTakeLogYes.Checked;

            txtHelpHtmlTargetPath.Text = IXTEZO.OConfig.Common.HelpHtmlTargetPath;

            txtHelpTemplatePath.Text = IXTEZO.OConfig.Common.HelpTemplatePath;

            txtNewsHtmlTargetPath.Text = IXTEZO.OConfig.Common.NewsHtmlTargetPath;

            txtNewsTemplatePath.Text = IXTEZO.OConfig.Common.NewsTemplatePath;

            txtProductHtmlTargetPath.Text = IXTEZO.OConfig.Common.ProductHtmlTargetPath;

            txtProductTemplatePath.Text = IXTEZO.OConfig.Common.ProductTemplatePath;

            txtReWriteUrlExt.Text = IXTEZO.OConfig.Common.ReWriteUrlExt;

            txtSiteDomain.Text = IXTEZO.OConfig.Common.SiteDomain;

            txtSiteMapHtmlTargetPath.Text = IXTEZO.OConfig.Common.SiteMapHtmlTargetPath;

            txtSiteMapTemplatePath.Text = IXTEZO.OConfig.Common.SiteMapTemplatePath;

            txtSiteMapTemplateXMLPath.Text = IXTEZO.OConfig.Common.SiteMapTemplateXMLPath;

            txtSkin.Text = IXTEZO.OConfig.Common.Skin;

            txtUploadedFolderAvatar.Text = IXTEZO.OConfig.Common.UploadedFolderAvatar;

            txtUploadedFolderNews.Text = IXTEZO.OConfig.Common.UploadedFolderNews;

            txtUploadedFolderOthers.Text = IXTEZO.OConfig.Common.UploadedFolderOthers;

            txtUploadedFolderProduct.Text = IXTEZO.OConfig.Common.UploadedFolderProduct;

            txtUploadedFolderSource.Text = IXTEZO.OConfig.Common.UploadedFolderSource;

            txtUploadedFolderSystem.Text = IXTEZO.OConfig.Common.UploadedFolderSystem;

            txtFCKeditor_UserFilesPath.Text = IXTEZO.OConfig.Common.UploadFileFolder;

            txtErrorReportAddressee.Text = IXTEZO.OConfig.ErrorReport.ErrorReportAddressee;

            txtErrorReportLog.Text = IXTEZO.OConfig.ErrorReport.ErrorReportLog;

            // Selects by the lower-cased enum name, which lines up with the "log" and "mail"
            // values that GetErroReportType reads back.
            IXTEZO.ComUtls.SetSelectedItemByValue(ddlErrorReportType, IXTEZO.OConfig.ErrorReport.ErrorReportType.ToString().ToLower());

            rdoSendErrorReportYes.Checked = IXTEZO.OConfig.ErrorReport.SendErrorReport;

            rdoSendErrorReportNo.Checked = !rdoSendErrorReportYes.Checked;

            txtAgentHtmlTargetPath.Text = IXTEZO.OConfig.Common.AgentHtmlTargetPath;

            txtAgentTemplatePath.Text = IXTEZO.OConfig.Common.AgentTemplatePath;

            txtSignalCode.Text = IXTEZO.OConfig.Common.SignalCode;

            txtCookForSession.Text = IXTEZO.OConfig.Common.CookForSession.ToString();

            this.rdoEnableUserAPIYes.Checked = IXTEZO.OConfig.Common.EnableUserAPI;

            this.rdoEnableUserAPINo.Checked = !this.rdoEnableUserAPIYes.Checked;

            this.txtUserAPIKey.Text = IXTEZO.OConfig.Common.UserAPIKey;

            this.txtUserAPIUrls.Text = IXTEZO.OConfig.Common.UserAPIUrls;

            // Turns the stored "$$" separators back into line breaks for the multi-line box.
            this.txtChannelHomepage.Text = IXTEZO.OConfig.Common.ChannelHomepage.Replace("$$", "\n");

            GetOtherConfig();
        }
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {

            SaveObject();
        }
        /// <summary>
        /// Saves the settings, shows the success message, then writes an update log entry under
        /// this page's item name.
        /// </summary>
        protected virtual void SaveObject()
        {
            FillObject();

            ShowTopMessage("保存成功。");

            InsertLog(ItemName, "更新", 1);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Checks the trimmed text as typed; unlike FillObject it does not lower-case it first.
            CheckedFolder(this.txtOverrideManagerPath.Text.Trim());
        }

        /// <summary>
        /// Checks run in this order: an empty name gives an alert; a name failing the 4 to 20
        /// letters, digits or underscore pattern gives an alert; a name equal to the current
        /// folder, ignoring case, returns with no output; a name whose folder already exists under
        /// the site root gives an alert. Only a new valid name is put in session under Key, and a
        /// script sends the top window to the processing page with action=modify.
        /// </summary>
        protected void CheckedFolder(string Fname)
        {
            if (Fname.Length > 0)
            {
                string PatternStr = @"^[a-zA-Z0-9_]{4,20}$";

                Regex Pattern = new Regex(PatternStr);

                Match M = Pattern.Match(Fname);

                if (M.Success)
                {
                    // The site root's physical path plus the name, e.g. "panel01" resolves to the
                    // folder panel01 directly under the root.
                    string folderStr = HttpContext.Current.Server.MapPath("/") + Fname;

                    if (Fname.ToLower().Equals(IXTEZO.OConfig2.PrivateSet.OverrideManagerPath.ToLower()))
                    {
                        return;
                    }

                    if (Directory.Exists(folderStr))
                    {
                        Response.Write("<script>alert('你要创建的目录已存在，请更换目录名称！')</script>");

                        return;
                    }

                    //编辑Session的名称来加密web.config
                    Session[Key] = Fname;

                    // Written as script, so the navigation happens in the browser's top window
                    // instead of through a server redirect.
                    Response.Write("<script>window.top.location='/tools/processed.aspx?action=modify';</script>");
                }
                else
                {
                    Response.Write("<script>alert('您输入的目录名称必须是英文字母或者纯数字，大于4位数小于20位数之间！')</script>");
                }
            }
            else
            {
                Response.Write("<script>alert('请输入后台的目录名称！')</script>");
            }
        }

        /// <summary>
        /// 复制文件及所有的子目录文件到新的目录
        /// </summary>
        /// <param name="fName">复制的目录名称</param>
        /// <returns></returns>
        private int CopyFileToNewFolder(string fName)
        {
            // Returns 1 when the whole copy finished, and 0 when the source folder is missing or
            // the copy threw; in both failure cases the reason is written to the response.
            int Success = 0;

            // Both paths resolve against MapPath("../") of the current request; the source is the
            // current manager folder and the target is the given name.
            string folderStr = HttpContext.Current.Server.MapPath("../") + IXTEZO.OConfig2.PrivateSet.OverrideManagerPath;

            string newfolderStr = HttpContext.Current.Server.MapPath("../") + fName;

            if (Directory.Exists(folderStr))
            {
                try
                {
                    // ForFolderList creates only subfolders, so the target folder itself must
                    // already exist for top-level files to be copied.
                    ForFolderList(folderStr, newfolderStr);

                    Success = 1;

                }
                catch (Exception err)
                {
                    Response.Write("复制目录失败 错误原因：" + err.Message);
                }
            }
            else
            {
                Response.Write("<script>alert('后台目录不存在！')</script>");
            }

            return Success;
        }

        /// <summary>
        /// 复制文件及所有的子目录文件到新的目录
        /// </summary>
        /// <param name="path"></param>
        /// <param name="newpath"></param>
        private void ForFolderList(string path, string newpath)
        {
            // Copies depth-first: each subfolder is created in the target when missing and then
            // copied recursively, after which this folder's own files are copied. Both branches
            // recurse the same way; only the creation step differs.
            DirectoryInfo dirInfo = new DirectoryInfo(path);

            if (dirInfo.GetDirectories().Length > 0)
            {
                foreach (DirectoryInfo dir in dirInfo.GetDirectories())
                {
                    if (!Directory.Exists(newpath + "/" + dir.Name))
                    {
                        Directory.CreateDirectory(newpath + "/" + dir.Name);

                        ForFolderList(dir.FullName, newpath + "/" + dir.Name);
                    }
                    else
                    {
                        ForFolderList(dir.FullName, newpath + "/" + dir.Name);
                    }
                }
            }

            if (dirInfo.GetFiles().Length > 0)
            {
                foreach (FileInfo dir in dirInfo.GetFiles())
                {
                    // File.Copy is called without overwrite, so a file already present at the
                    // target raises an exception to the caller.
                    File.Copy(dir.FullName, newpath + "/" + dir.Name);
                }
            }
        }

        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="dir">目录地址</param>
        public void deletefolder(string dir)
        {
            // Deletes each file and recurses into each subfolder, then deletes the now empty
            // folder. A missing folder only writes a notice, and any exception is caught and
            // written to the response instead of being thrown.
            try
            {
                if (Directory.Exists(dir)) //如果存在这个文件夹删除之 
                {
                    foreach (string d in Directory.GetFileSystemEntries(dir))
                    {
                        if (File.Exists(d))
                        {
                            File.Delete(d); //直接删除其中的文件	
                        }
                        else
                        {
                            deletefolder(d);//递归删除子文件夹  
                        }
                    }

                    // The recursive flag also removes anything still left inside.
                    Directory.Delete(dir, true); //删除已空文件夹

                }
                else
                {
                    Response.Write(dir + " 该文件夹不存在");
                }
            }
            catch (Exception err)
            {
                Response.Write("删除文件异常 错误原因：" + err.Message);
            }
        }
    }
}
