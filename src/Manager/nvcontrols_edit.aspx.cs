/*
 * Provides the edit page for one tbNVControls row, and only super admins may open it. On first
 * load, SetupObject copies the row into the controls. When TemplateType is 1, it also adds a head
 * script naming a stylesheet for the txtContent01 editor. On submit, SaveObject rebuilds OBJ
 * through FillObject, clears the NVEngine template cache and saves the row. All four permission
 * ids are read from the "nvcontrols.aspx" settings.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
    public class nvcontrols_edit : AdminPageSet
    {
        protected tbNVControls OBJ;

        protected HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected TextBox txtTitle;
        protected TextBox txtMark;
        protected DropDownList ddlTemplateType;
        protected TextBox txtSQL;
        protected HiddenField hdThumbnail;
        protected TextBox txtShortDesc;
        protected TextBox txtContent;
        protected global::IXTEZOEditor_IXTEZOEditor txtContent01;
        protected DropDownList ddlRanking;
        protected CheckBox chkEnable;
        protected TextBox txtInputTime;
        protected Button Button1;
        protected Button Button2;
        protected HtmlGenericControl btnDel;
        protected HtmlForm form2;

        protected override string PermissionId
        {
            get { return InItPermissionIDS("nvcontrols.aspx", "permission"); }
        }

        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("nvcontrols.aspx", "delpermission"); }
        }
        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("nvcontrols.aspx", "updatepermission"); }
        }
        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("nvcontrols.aspx", "insertpermission"); }
        }

        protected override string ItemName
        {
            get { return "NVelocity控件库"; }
        }

        protected override string TableName
        {
            get { return "tbNVControls"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // This check comes before everything else, postbacks included.
            if (!OSession.Admin.IsSuperAdmin)
            {
                this.RedirectErrorPage("对不起，超级管理员才具有编辑模块的权限。");
                return;
            }

            if (!this.IsPostBack)
            {
                if (OID < 1)//不存在编号
                {
                    this.btnDel.Visible = false;
                    this.InputTime = DateTime.Now;
                }

                FillRanking();
                SetupObject();
            }
        }
        protected virtual void SetupObject()
        {
            if (OID < 1)//不存在编号
            {
                return;
            }
            ReadObject();

            if (OAction == "copy")
            {
                this.OBJ.InputTime = DateTime.Now;
            }

            Enable = OBJ.Enable;
            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;
            txtTitle.Text = OBJ.Title.ToString();
            txtMark.Text = OBJ.Mark.ToString();

            hdThumbnail.Value = OBJ.PhotoPath.ToString();
            txtShortDesc.Text = OBJ.ShortDesc;
            txtSQL.Text = OBJ.SQL;
            txtContent.Text = OBJ.Content;
            ddlTemplateType.SelectedValue = OBJ.TemplateType.ToString();

            // The content fills both the plain text box and the editor. FillObject chooses which
            // one to store based on TemplateType.
            txtContent01.Text = OBJ.Content;


            #region 加载模块样式
            string styleSrc = string.Empty;
            // Only TemplateType 1 gets a stylesheet. The first "<!--style:...-->" comment in the
            // content gives the path: "<!--style: /css/a.css -->" yields "/css/a.css". Without
            // that comment, a title containing "首页" gets a default index stylesheet, and the
            // mobile one if the title also contains "手机".
            if (OBJ.TemplateType.Equals(1))
            {
                System.Text.RegularExpressions.Regex rel = new System.Text.RegularExpressions.Regex("<!--style:([^-]*)-->", System.Text.RegularExpressions.RegexOptions.Multiline);
                System.Text.RegularExpressions.Match mat = rel.Match(OBJ.Content);
                if (mat.Success)
                {
                    styleSrc = mat.Groups[1].Value.Trim();
                }
                else
                {
                    if (OBJ.Title.Contains("首页"))
                    {
                        styleSrc = OBJ.Title.Contains("手机") ? "/Mobile/css/index.css" : "/Skins/Default/index.css";
                    }
                }
            }


            // Adds a head script that sets window.txtContent01_Data, with the path placed as is
            // inside a quoted JavaScript string.
            if (!String.IsNullOrEmpty(styleSrc))
            {
                System.Web.UI.HtmlControls.HtmlGenericControl html_script = new System.Web.UI.HtmlControls.HtmlGenericControl("script");
                html_script.Attributes.Add("type", "text/javascript");
                html_script.InnerHtml = "window.txtContent01_Data = {loadstyles:'" + styleSrc + "'}";
                this.Header.Controls.Add(html_script);
            }


            #endregion


        }
        protected virtual void FillObject()
        {
            OBJ = new tbNVControls();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = this.OID;
                OBJ.Attach();
            }

            OBJ.OrderID = Ranking;
            // Enable is always saved as true, whatever the loaded Enable value was.
            OBJ.Enable = true;
            OBJ.InputTime = this.InputTime;

            OBJ.Title = txtTitle.Text.Trim();
            OBJ.Mark = txtMark.Text.Trim();
            OBJ.PhotoPath = this.hdThumbnail.Value;
            OBJ.Content = txtContent.Text.Trim();
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            OBJ.SQL = txtSQL.Text.Trim();
            // An unparsable template type becomes 0. For type 1, the editor's text replaces the
            // text box content set above.
            OBJ.TemplateType = IXTEZO.ComUtls.ParseInt(this.ddlTemplateType.SelectedValue, 0);
            if (OBJ.TemplateType == 1)
            {
                OBJ.Content = txtContent01.Text.Trim();
            }
        }
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbNVControls>(OID);

            if (OBJ == null)
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject); //调用方法来保存对象

        }
        /// <summary>
        /// 在这里保存对象
        /// </summary>
        protected virtual void SaveObject()
        {
            // The template cache is cleared before the row is saved.
            FillObject();
            //先清除缓存
            NVEngine.NVTempHelp.ClearCache();
            int objNumber = DbSession.Default.Save(OBJ);
            SaveObjectNotify(objNumber, txtTitle.Text.Trim());
        }
    }
}
