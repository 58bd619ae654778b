using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXTEZO;
using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;
using IXTEZO.Utls;
using System.IO;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 编辑单元
    /// </summary>
    public class MobileProjects_edit : IXTEZO.Web.UI.AdminPageSet
    {
        protected string URL = string.Empty;
        /// <summary>
        /// 对象
        /// </summary>
        protected tbProject OBJ;
        protected string ProductTitle = string.Empty;
        /// <summary>
        ///新 属性。
        ///</summary>
        /// <remarks>
        ///自动生成的属性。
        ///</remarks>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        ///新 属性。
        ///</summary>
        /// <remarks>
        ///自动生成的属性。
        ///</remarks>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        #region 改变单元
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
        /// <summary>
        /// 单位名称
        /// </summary>
        protected override string ItemName
        {
            get { return "方案服务中心"; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName
        {
            get { return "tbProject"; }
        }
        /// <summary>
        /// 加载网页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The editor's upload folder is set on every request, so postbacks use the same
            // /Mobile subfolder.
            txtContent.Directory = "/Mobile" + OConfig.Common.UploadedFolderProject;
            if (!IsPostBack)
            {
                SetupObject();
            }
        }

        /// <summary>
        /// 装载对象数据
        /// </summary>
        protected virtual void SetupObject()
        {
            if (OID < 1) return;

            ReadObject();
            txtMobileTitle.Text = OBJ.MTitle;
            URL = OBJ.FirstPage;
            ProductTitle = OBJ.Title;
            txtContent.Value = OBJ.MContent;
            // An empty page model defaults to "model1". Stored values are trimmed and lowercased
            // before display.
            drpMAgent.Text = string.IsNullOrEmpty(OBJ.PageModel) ? "model1" : OBJ.PageModel.Trim().ToLower();
            imgPhotoPath.Value = OBJ.MobilePath;
            // DetaiPageURL holds the PC path, then the separator, then the mobile path. A value
            // with one part leaves the mobile field at its default.
            string[] dirs = StringUtls.Split(OBJ.DetaiPageURL, AdminTools.Separate);
            if (dirs != null && dirs.Length > 0)
            {
                //PC
                hdPcDiretorie.Value = dirs[0];
                if (dirs.Length > 1)
                {
                    //Mb
                    hdDiretorie.Value = dirs[1];
                }
            }

            SetOtherFieldValue(OBJ);
        }

        /// <summary>
        /// 从网页获取对象数据
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new tbProject();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            OBJ.MContent = txtContent.Value;
            OBJ.MTitle = txtMobileTitle.Text;
            OBJ.MobilePath = imgPhotoPath.Value;
            OBJ.PageModel = drpMAgent.Text.Trim();
            // The two hidden fields are joined in PC-then-mobile order, which must match the split
            // in SetupObject.
            OBJ.DetaiPageURL = hdPcDiretorie.Value.Trim() + AdminTools.Separate + hdDiretorie.Value.Trim();
            GetOtherFieldValue(OBJ);
        }

        /// <summary>
        /// 获取对象
        /// </summary>
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbProject>(OID);
            if (OBJ == null) RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }
        #endregion
        /// <summary>
        /// 保存
        /// </summary>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // ProductTitle is only filled by SetupObject on the first load. On a postback it is
            // empty unless something else sets it.
            ActionEditorButton_Click(sender, e, ProductTitle, SaveObject);
        }

        /// <summary>
        /// 保存
        /// </summary>
        protected virtual void SaveObject()
        {
            FillObject();
            int i = DbSession.Default.Save(OBJ);
            // The saved row is read back right away. It needs an existing OID, so on a new insert
            // a missing OID sends the user to the error page.
            ReadObject();
            if (OID > 0 && OAction != "copy")
            {
                // The page is regenerated under the name of the saved row's FirstPage.
                IXTEZO.Web.Mobile.CreateHTML.CreateProjectHtml(OID, OBJ.FirstPage);
                ReadObject();
            }
            else
            {
                // The ID of a new row is taken as the table's largest ID. If another insert
                // happens at the same time, the HTML can be built for the wrong row.
                int id = (int)DbSession.Default.Max<IXTEZO.Entities.tbProject>(tbProject._.ID,
                                new BlueCrystal.Data.WhereClip("1=1"));
                IXTEZO.Web.Mobile.CreateHTML.CreateProjectHtml(id, URL);
                OBJ = DbSession.Default.Get<tbProject>(id);
            }
            SaveObjectNotify(i, ProductTitle);
        }

        ///<summary>
        ///Head1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        /// <summary>
        ///currentPosition 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::ManagerUserControl.CurrentPosition currentPosition;

        /// <summary>
        ///txtMobileTitle 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtMobileTitle;

        /// <summary>
        ///imgPhotoPath 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.HiddenField imgPhotoPath;

        /// <summary>
        ///drpMAgent 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox drpMAgent;

        /// <summary>
        ///txtContent 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::IXTEZOEditor_IXTEZOEditor txtContent;

        /// <summary>
        ///hdDiretorie 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdDiretorie;

        /// <summary>
        ///hdPcDiretorie 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdPcDiretorie;

        /// <summary>
        ///btnSave 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.Button btnSave;

        /// <summary>
        ///Button2 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.Button Button2;

        /// <summary>
        ///btnDel 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDel;

        /// <summary>
        ///form1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
