/*
 * Edits one tbSitePage record, holding a custom page's title, SEO fields, URL and column, and can
 * rewrite the matching file on disk. On the first request, Page_Load fills the column drop-down
 * from SitePageColumnTree and, for an existing id, SetupObject loads the record through
 * ReadObject. On submit, btnSubmit_Click first lets the base class run SaveObject, which builds
 * OBJ in FillObject, resets NVTools.NTools.SitePage and stores the record. It then checks the URL
 * and, for an existing .aspx, .html or .htm file, replaces its title, keywords and description
 * tags with the entered values.
 */
using BlueCrystal.Data;
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXTEZO.Entities;
using IXTEZO.Utls;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 系统编辑页面类
    /// </summary>
    public class sitepage_edit : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        protected IXTEZO.Entities.tbSitePage OBJ;

        #region override

        /// <summary>
        /// All four permission ids are read from the entries for sitepage.aspx, so this edit page
        /// shares that page's rights.
        /// </summary>
        protected override string PermissionId
        {
            get
            {
                return InItPermissionIDS("sitepage.aspx", "permission");
            }
        }

        protected override string DelPermissionId
        {
            get
            {
                return InItPermissionIDS("sitepage.aspx", "delpermission");
            }
        }

        protected override string UpdatePermissionId
        {
            get
            {
                return InItPermissionIDS("sitepage.aspx", "updatepermission");
            }
        }

        protected override string InsertPermissionId
        {
            get
            {
                return InItPermissionIDS("sitepage.aspx", "insertpermission");
            }
        }

        protected override string ItemName
        {
            get
            {
                return "自定义网页SEO";
            }
        }

        protected override string TableName
        {
            get
            {
                return "tbSitePage";
            }
        }
        #endregion

        #region web event
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.DropDownList ddlColumns;
        protected System.Web.UI.WebControls.TextBox txtMetaTitle;
        protected System.Web.UI.WebControls.TextBox txtMetaKeywords;
        protected System.Web.UI.WebControls.TextBox txtMetaDescription;
        protected System.Web.UI.WebControls.TextBox txtURL;
        protected System.Web.UI.WebControls.TextBox txtShortDesc;
        protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A new record hides the delete control and takes the current time as its input
                // time. SetupObject then returns at once.
                if (OID < 1)
                {
                    this.btnDel.Visible = false;
                    InputTime = DateTime.Now;
                }
                BindColumns();
                SetupObject();
            }
        }

        protected virtual void SetupObject()
        {
            // An id below 1 means a new record, so the form stays empty.
            if (OID < 1)
                return;
            ReadObject();

            // Keeps the original time in InputTime, which FillObject writes back, so a save does
            // not replace it with the time of the edit.
            InputTime = OBJ.InputTime;
            txtTitle.Text = OBJ.Title.ToString();
            txtMetaTitle.Text = OBJ.PageTitle.ToString();
            txtMetaKeywords.Text = OBJ.PageKeyword.ToString();
            txtMetaDescription.Text = OBJ.PageDescription.ToString();
            txtShortDesc.Text = OBJ.ShortDesc;
            txtURL.Text = OBJ.PageURL;
            IXTEZO.ComUtls.SetSelectedItemByValue(ddlColumns, OBJ.ColumnID);
        }
        protected virtual void FillObject()
        {
            OBJ = new tbSitePage();
            // Only an existing id that is not being copied is set on OBJ and attached. With the
            // copy action the id is left unset, as for a brand-new record.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            // Every save marks the page enabled.
            OBJ.Enable = true;
            OBJ.InputTime = this.InputTime;
            OBJ.ColumnID = IXTEZO.ComUtls.ParseInt(ddlColumns.SelectedValue, 0);
            OBJ.Title = txtTitle.Text.Trim();
            // The URL is stored lower-cased, while the file steps in btnSubmit_Click use the text
            // as typed.
            OBJ.PageURL = txtURL.Text.Trim().ToLower();
            OBJ.PageTitle = txtMetaTitle.Text.Trim();
            OBJ.PageKeyword = txtMetaKeywords.Text.Trim();
            OBJ.PageDescription = txtMetaDescription.Text.Trim();
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
        }
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbSitePage>(OID);
            // A missing id sends the user to the error page, with the id in the message.
            if (OBJ == null)
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }

        public static System.Data.DataTable SitePageColumnTree
        {
            get
            {
                // Reads only enabled columns, sorted by sid, then OrderID, then ID.
                System.Data.DataTable dt =
                BlueCrystal.Data.DbSession.Default.From<IXTEZO.Entities.VW_SitePageColumn>()
                    .Select(BlueCrystal.Data.Field.All)
                    .Where(IXTEZO.Entities.VW_SitePageColumn._.Enable == true)
                    .OrderBy(IXTEZO.Entities.VW_SitePageColumn._.sid.Asc && IXTEZO.Entities.VW_SitePageColumn._.OrderID.Asc && IXTEZO.Entities.VW_SitePageColumn._.ID.Asc)
                    .ToDataTable();

                SitePageColumnTree = dt;
                return dt;
            }
            set { }
        }


        protected virtual void BindColumns()
        {
            DT = SitePageColumnTree;
            // ReName is the displayed text and ID the value, which FillObject parses back into
            // ColumnID with 0 as the fallback.
            IXTEZO.ComUtls.BindDataToDropDownList(ddlColumns, DT.DefaultView, "ReName", "ID");
        }




        #endregion

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The record is saved through the base handler before any file is touched.
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), new DeliBindBatch(SaveObject));
            string FileURL = txtURL.Text.Trim();
            // Allows only letters, digits, _, -, ., / and ~. A path containing spaces, a colon or
            // a query string is rejected with the format message.
            System.Text.RegularExpressions.Regex r1 = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z0-9_\-\./~]+$");
            if (r1.Match(FileURL).Success)
            {
                // The extension check accepts .aspx as well as .html and .htm.
                if (IOUtls.CheckFileType(".aspx", FileURL) || IOUtls.CheckFileType(".html", FileURL) || IOUtls.CheckFileType(".htm", FileURL))
                {
                    // A URL that does not map to an existing file stops here with a message.
                    if (!IOUtls.IsExist(IOUtls.GetMapPath(FileURL), IOUtls.FsoMethod.File))
                    {
                        ShowTopMessage("文件名称：" + FileURL + "不存在");
                        return;
                    }
                    string contents = IOUtls.ReadFile(IOUtls.GetMapPath(FileURL));
                    #region 修改指定文件
                    string pattern = "";
                    string replacement = "";
                    // Each tag is replaced only when its box is non-empty. The new value is
                    // HTML-encoded, so A & B becomes A &amp; B inside the tag.
                    if (this.txtMetaTitle.Text.Trim().Length > 0)
                    {
                        //修改标题
                        pattern = @"<title>(?<title>[\s\S]*?)<\/title>";
                        replacement = "<title>" + HttpUtility.HtmlEncode(txtMetaTitle.Text.Trim()) + "</title>";
                        // The lazy match ends at the first closing tag, and every title element in
                        // the file is replaced, ignoring case.
                        contents = System.Text.RegularExpressions.Regex.Replace(contents, pattern, replacement, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    }
                    if (this.txtMetaKeywords.Text.Trim().Length > 0)
                    {
                        //修改关健词
                        pattern = @"<meta[^>]*name=""keywords""[^>]*>";
                        // Matches any meta tag carrying name="keywords" in double quotes and
                        // replaces each match with one rebuilt tag. The description pattern below
                        // works the same way.
                        replacement = "<meta name=\"keywords\" content=\"" + HttpUtility.HtmlEncode(this.txtMetaKeywords.Text.Trim()) + "\" />";
                        contents = System.Text.RegularExpressions.Regex.Replace(contents, pattern, replacement, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    }
                    if (this.txtMetaDescription.Text.Trim().Length > 0)
                    {
                        //修改描述
                        pattern = @"<meta[^>]*name=""description""[^>]*>";
                        replacement = "<meta name=\"description\" content=\"" + HttpUtility.HtmlEncode(this.txtMetaDescription.Text.Trim()) + "\" />";
                        contents = System.Text.RegularExpressions.Regex.Replace(contents, pattern, replacement, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    }
                    //写入文件
                    try
                    {
                        // The file is written only if at least one of the three fields was filled.
                        // A write error is caught and reported, and the record saved above stays
                        // in place.
                        if (this.txtMetaTitle.Text.Trim().Length > 0 || this.txtMetaKeywords.Text.Trim().Length > 0 || this.txtMetaDescription.Text.Trim().Length > 0)
                        {
                            FileURL = IOUtls.GetMapPath(txtURL.Text.Trim());
                            IOUtls.WriteFile(FileURL, contents);
                        }
                    }
                    catch
                    {
                        ShowTopMessage("文件：" + txtURL.Text.Trim() + "写入失败");
                    }
                    #endregion
                }
                else
                {
                    ShowTopMessage("修改的文件名称只能是html|htm格式");
                }
            }
            else
            {
                ShowTopMessage("修改的文件名称只能是html|htm格式");
            }
        }

        protected virtual void SaveObject()
        {
            FillObject();
            // NVTools.NTools.SitePage is reset before the save. The id returned by Save is then
            // passed to SaveObjectNotify together with the title.
            NVTools.NTools.SitePage = null;
            int id = DbSession.Default.Save<tbSitePage>(OBJ);
            SaveObjectNotify(id, txtTitle.Text.Trim());
        }
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected ManagerUserControl.CurrentPosition currentPosition;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }


        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
    }
}
