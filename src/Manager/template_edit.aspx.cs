/*
 * Edits a static-page template, which is a file on disk plus a tbTemplate database record, and is
 * open only to super administrators. Page_Load builds the template's virtual path (dempath) and a
 * display title from the query string. It then fills the column list and loads either an existing
 * record by OID, a record matching dempath, or the raw file for a new record. On submit, the
 * record is saved through the base class with SaveObject, and the edited text is then written back
 * to the file. When an existing file's text changes, a timestamped backup is written first.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;
using System.Web.Compilation;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.Utls;
using IXTEZO.OEnum.Common;
using IXTEZO.Admin.Tools;
namespace IXTEZO.Web.Manager
{
    public class template_edit : IXTEZO.Web.UI.AdminPageSet
    {
        /// <summary>
        /// All four permission ids are read under the "template.aspx" key, so this page shares its
        /// permissions with that page.
        /// </summary>
        protected override string PermissionId
        {
            get { return InItPermissionIDS("template.aspx", "permission"); }
        }

        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("template.aspx", "delpermission"); }
        }

        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("template.aspx", "updatepermission"); }
        }

        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("template.aspx", "insertpermission"); }
        }
        //模板目录
        protected string path = string.Empty;
        //类别
        protected string type = string.Empty;
        protected string src = string.Empty;
        //文件夹名称
        protected string diretorie = string.Empty;
        protected string title = string.Empty;
        protected bool _FullPage = false;
        protected string _ShowMode = "2";

        /// <summary>
        /// Virtual path of the template file built in Page_Load, always lowercased; empty when the
        /// query string does not name a known template.
        /// </summary>
        protected string dempath = string.Empty;


        /// <summary>
        /// Record being edited; set by ReadObject, by the PageURL lookup in SetupObject, or by
        /// FillObject before saving.
        /// </summary>
        protected IXTEZO.Entities.tbTemplate OBJ;

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.DropDownList ddlColumns;
        protected ManagerUserControl.radio_controls IsEditorYes;
        protected ManagerUserControl.radio_controls IsEditorNo;
        protected System.Web.UI.WebControls.HiddenField hdThumbnail;
        protected System.Web.UI.WebControls.TextBox txtURL;
        protected System.Web.UI.WebControls.TextBox txtShortDesc;
        protected System.Web.UI.WebControls.TextBox txtContent;
        protected global::IXTEZOEditor_IXTEZOEditor txtContent01;
        protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        
       
        protected bool FullPage
        {
            get { return _FullPage; }
            set { _FullPage = value; }
        }
        protected string ShowMode
        {
            get { return _ShowMode; }
            set { _ShowMode = value; }
        }

        protected override string ItemName
        {
            get { return "静态页模板"; }
        }

        protected override string TableName
        {
            get { return "tbTemplate"; }
        }

        #region Default function.
        /// <summary>
        /// Reads path, type, src, diretorie and title from the query string and builds dempath from
        /// them; all four of path, type, diretorie and title must be non-empty for this to happen.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IXTEZO.OSession.Admin.IsSuperAdmin)
            {
                RedirectErrorPage("对不起，超级管理员才具有编辑模块的权限。");
                return;
            }
            path = QS("path");
            type = QS("type");
            src = QS("src");
            diretorie = QS("diretorie");
            title = QS("title");
            if (!string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(type) && !string.IsNullOrEmpty(diretorie) && !string.IsNullOrEmpty(title))
            {
                // path selects the base folder and adds a page-kind suffix to the title. An
                // unlisted value leaves dempath empty here, so the next line gives a path that
                // starts with "/".
                switch (path)
                {
                    case "detailedpagetemps":
                        dempath = NVTools.NTools.DetailedPageTemp + "/" + type;
                        title += "（详细页模版）";
                        break;
                    case "nvindextemps":
                        dempath = IXTEZO.OConfig2.PrivateSet.temppath + "/" + type + "/Index";
                        title += "（中心页模版）";
                        break;
                    case "nvtemps":
                        dempath = IXTEZO.OConfig2.PrivateSet.temppath + "/" + type;
                        title += "（列表页模版）";
                        break;
                    case "mobiledetailedpagetemps":
                        dempath = NVEngine.NVTempHelp.MobileDetailedTempPath + "/" + type;
                        title += "（手机详细页模版）";
                        break;
                    case "mobilenvindextemps":
                        dempath = NVEngine.NVTempHelp.MobileTempPath + "/" + type;
                        title += "（手机中心页模版）";
                        break;
                    case "mobilenvtemps":
                        dempath = NVEngine.NVTempHelp.MobileTempPath + "/" + type;
                        title += "（手机列表页模版）";
                        break;
                    default:
                        break;
                }
                // Example: path "nvtemps", type "news", diretorie "blue" gives temppath +
                // "/news/blue/index." + templateSuffix, lowercased.
                dempath = dempath + "/" + diretorie + "/index." + IXTEZO.OConfig2.PrivateSet.templateSuffix;
                dempath = dempath.ToLower();
                // type adds a category prefix to the title. An unlisted type clears dempath, which
                // cancels the whole query-string template below.
                switch (type)
                {
                    case "news":
                        title = "资讯—" + title;
                        break;
                    case "help":
                        title = "帮助—" + title;
                        break;
                    case "agent":
                        title = "招商加盟—" + title;
                        break;
                    case "project":
                        title = "方案—" + title;
                        break;
                    case "product":
                        title = "产品—" + title;
                        break;
                    case "download":
                        title = "下载—" + title;
                        break;
                    default:
                        dempath = string.Empty;
                        break;
                }
            }
            // Without a valid dempath every query value is cleared, so the page behaves as a plain
            // edit of a record chosen by OID.
            if (string.IsNullOrEmpty(dempath))
            {
                path = type = src = diretorie = title = string.Empty;
            }
            if (!IsPostBack)
            {
                // A new record has nothing to delete, so the delete control is hidden and the
                // input time defaults to now.
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    InputTime = DateTime.Now;
                }
                // The column list must be bound before SetupObject, because SetupObject sets
                // ddlColumns.SelectedValue, which needs the items to be present.
                BindColumns();
                SetupObject();
                if (IOUtls.IsExist(path, IOUtls.FsoMethod.File))
                {
                    // Both the plain text box and the rich editor get the same file text, so
                    // whichever editing mode is chosen starts from it.
                    this.txtContent.Text =this.txtContent01.Text= SetContent(IOUtls.ReadFile(path), path);
                }
            }
        }
        #endregion

        #region Content Operation.
        /// <summary>
        /// Returns the html unchanged. The private GetContent overload routes editor text through
        /// it before saving.
        /// </summary>
        public string GetContent(string html, string url)
        {
            return html;
        }
        /// <summary>
        /// Returns the html unchanged; used when loading file text into the editors.
        /// </summary>
        public string SetContent(string html, string url)
        {
            return html;
        }
        #endregion
        #region SupperMethod.
        protected virtual void BindColumns()
        {
            // Only enabled template columns are offered; ReName is shown and ID is the value.
            this.DT = DbSession.Default.From<VW_TemplateColumn>().Where(VW_TemplateColumn._.Enable == true).ToDataTable();
            ComUtls.BindDataToDropDownList(this.ddlColumns, this.DT.DefaultView, "ReName", "ID");
        }

        protected virtual void SetupObject()
        {
            // New record. If dempath points to an existing file and a record already has that
            // PageURL, the record's ID is adopted and this method runs again on the
            // existing-record branch below. Otherwise the form is prefilled from the query string
            // and the file's text.
            if (this.OID < 1)
            {
                string FilePath = string.Empty;
                if (!string.IsNullOrEmpty(dempath))
                {
                    if (IOUtls.IsExist(FilePath = IOUtls.GetMapPath(dempath), IOUtls.FsoMethod.File))
                    {
                        OBJ = DbSession.Default.From<tbTemplate>().Where(tbTemplate._.PageURL == dempath).ToFirst();
                        if (OBJ != null)
                        {
                            this.OID = OBJ.ID;
                            SetupObject();
                            return;
                        }

                        this.hdThumbnail.Value = src;
                        this.txtTitle.Text = title;
                        this.txtURL.Text = dempath;
                        this.txtContent.Text = IOUtls.ReadFile(FilePath);
                        txtContent01.Text = this.txtContent.Text;
                    }
                }
                return;
            }

            // ReadObject redirects when no record has this OID.
            this.ReadObject();
            this.InputTime = OBJ.InputTime;
            this.txtTitle.Text = OBJ.Title.ToString();
            this.hdThumbnail.Value = OBJ.PhotoPath.ToString();
            // ShowMode 1 selects the rich editor; any other stored value selects the plain text
            // box.
            this.IsEditorYes.Checked = OBJ.ShowMode == 1;
            this.IsEditorNo.Checked = !IsEditorYes.Checked;
            this.txtURL.Text = OBJ.PageURL.ToString();
            this.txtShortDesc.Text = OBJ.ShortDesc;
            this.txtContent.Text = this.txtContent01.Text = OBJ.Content;
            path = path = IOUtls.GetMapPath(OBJ.PageURL);
            ddlColumns.SelectedValue = OBJ.ColumnID.ToString();
            this.txtContent01.Text = OBJ.Content;
            this.txtContent.Text = OBJ.Content;
        }

        protected virtual void FillObject()
        {
            // With an OID, a fresh entity carrying only that ID is attached and all fields are
            // then overwritten from the form. Without one, a record matching dempath is reused
            // when it exists, so a path is not stored twice.
            if (OID > 0)
            {
                OBJ = new IXTEZO.Entities.tbTemplate();
                OBJ.ID = OID;
                OBJ.Attach();
            }
            else if (!string.IsNullOrEmpty(dempath))
            {
                OBJ = DbSession.Default.From<tbTemplate>().Where(tbTemplate._.PageURL == dempath).ToFirst();
                if (OBJ == null)
                {
                    OBJ = new IXTEZO.Entities.tbTemplate();
                }
            }
            if (OBJ == null)
            {
                OBJ = new IXTEZO.Entities.tbTemplate();
            }
            OBJ.Enable = true;
            OBJ.InputTime = this.InputTime;
            OBJ.Title = this.txtTitle.Text.Trim();
            OBJ.PhotoPath = this.hdThumbnail.Value;
            OBJ.PhotoName = "";
            OBJ.PageURL = txtURL.Text.Trim().ToLower();
            OBJ.ShortDesc = this.txtShortDesc.Text.Trim();
            // With one argument this calls the private overload, which picks the rich editor or
            // the plain box according to IsEditorYes.
            OBJ.Content = GetContent(OBJ.PageURL);
            OBJ.ShowMode = IsEditorYes.Checked ? 1 : 2;
            OBJ.Flag = true;
            OBJ.FullPage = true;
            // A column value that does not parse falls back to column 1.
            OBJ.ColumnID = IXTEZO.ComUtls.ParseInt(ddlColumns.SelectedValue, 1);
        }
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<IXTEZO.Entities.tbTemplate>(this.OID);
            if (OBJ == null)
            {
                this.RedirectErrorPage(string.Format("对象({0})不存在。", this.OID));
            }
        }

        #endregion

        #region Event Handles.
        /// <summary>
        /// The database save runs first, through the base class with SaveObject. The file checks
        /// come after, so a rejected file name does not undo the record save.
        /// </summary>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {           
            ActionEditorButton_Click(sender, e, this.txtTitle.Text.Trim(), SaveObject);
            string PageUrl = txtURL.Text.Trim();
            // Only the listed extensions may be written; any other PageUrl gets a message and no
            // file write.
            if (IOUtls.CheckFileType(".aspx|.ascx|.html|.htm|.txt|.js|.css|.ashx|", PageUrl))
            {
                // A missing file may be created only when AdminTools.IsSystem is true and the app
                // config key "template_edit_add" equals "true"; otherwise the method stops with a
                // message.
                bool Exit = IOUtls.IsExist(IOUtls.GetMapPath(PageUrl), IOUtls.FsoMethod.File);
                if (!Exit)
                {
                    if (!AdminTools.IsSystem
                        || !(NVEngine.Tools.NewTools.GetAppWebConfig("template_edit_add").Equals("true")))
                    {
                        ShowTopMessage("文件名称：" + PageUrl + "不存在");
                        return;
                    }

                }
                {
                    try
                    {
                        PageUrl = IOUtls.GetMapPath(txtURL.Text.Trim());
                        string Context = GetContent(PageUrl);
                        if (Exit)
                        {
                            System.IO.FileInfo fi=new FileInfo(PageUrl  );
                            // Compares the trimmed file text with the new content, so an unchanged
                            // template causes no backup, write or cache clear.
                            if (!IOUtls.ReadFile((PageUrl)).Trim().Equals((Context)))
                            {
                                // The backup name is the full file path plus a 12-digit
                                // yyMMddHHmmss stamp and ".bak", for example index.html followed
                                // by the digits and .bak, in the same folder.
                                fi.CopyTo(PageUrl + DateTime.Now.ToString("yyMMddHHmmss") + ".bak");
                                IOUtls.WriteFile(PageUrl, Context);
                                if (PageUrl.EndsWith(".html") || PageUrl.EndsWith(".htm"))
                                {
                                    //更新模板时，清空静态页面相关的模板缓存
                                    NVEngine.NVTempHelp.ClearCache();
                                }
                            }
                        }
                        else
                        {
                            IOUtls.WriteFile(PageUrl, Context);
                        }
                    }
                       
                    catch (Exception ex)
                    {
                        // Any file error is logged and the user is sent to the error page; the
                        // record saved earlier stays as it is.
                        Log.Error(ex);
                        RedirectErrorPage("页面修改失败，请检查是否有权限进行文件的修改。");
                    }
                }
            }
            else
            {
                ShowTopMessage("修改的模板名称只能是html|htm|txt格式");
            }
        }

        protected virtual void SaveObject()
        {
            FillObject();
            // The record is skipped only when the config key "SaveTemplate" equals "false" and the
            // request came with a path query value. In that case the notification gets state 0
            // instead of a save result.
            bool vResult = !(NVEngine.Tools.NewTools.GetAppWebConfig("SaveTemplate").Equals("false") && !string.IsNullOrEmpty(QS("path")));
             if (vResult)
             {
                var vState = DbSession.Default.Save(OBJ);
                this.SaveObjectNotify(vState, this.txtTitle.Text.Trim());
            }
            else
            {
                this.SaveObjectNotify(0, this.txtTitle.Text.Trim());
            }
        }
        #endregion
        /// <summary>
        /// Takes the rich editor text when IsEditorYes is checked and the plain box text otherwise,
        /// trims it, and passes it through the public two-argument GetContent.
        /// </summary>
        private string GetContent(string PageURL)
        {
            string html = IsEditorYes.Checked ? txtContent01.Text : txtContent.Text;          
            return this.GetContent(html.Trim(), PageURL);
        }
        private void SetFckContent(string Content)
        {
          
        }
    }
}
