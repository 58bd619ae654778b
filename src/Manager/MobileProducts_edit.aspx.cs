/*
 * Lets an admin edit the mobile-site fields of a product record and then rebuilds that product's
 * generated HTML page. On the first load, SetupObject reads the product by OID and copies its
 * mobile title, content, photo path, page model and the two detail directories into the form. The
 * save button passes SaveObject to the base editor handler. SaveObject uses FillObject to build an
 * entity from the form, saves it, regenerates the HTML, and reloads the record. The URL field is
 * shared between these steps: it holds the product's FirstPage after setup and only the file name
 * part after FillObject.
 */
using System;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.Utls;
using IXTEZO.Admin.Tools;
using IXTEZO.Web.Mobile;
namespace IXTEZO.Web.Manager
{
    public class MobileProducts_edit : AdminPageSet, IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;

        protected System.Web.UI.WebControls.TextBox txtMobileTitle;
        protected System.Web.UI.WebControls.HiddenField imgPhotoPath;
        protected System.Web.UI.WebControls.TextBox drpMAgent;
        protected global::IXTEZOEditor_IXTEZOEditor txtContent;
        protected System.Web.UI.WebControls.HiddenField hdDiretorie;
        protected System.Web.UI.WebControls.HiddenField hdPcDiretorie;
        
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button Button2;
       
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected tbProduct OBJ; //声明一个数据库对象
        protected new DefaultProfile Profile { get { return ((DefaultProfile)Context.Profile); } }
        protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
        protected string URL = string.Empty;
        protected string ProductTitle = string.Empty;
        /// <summary>
        /// Worked out once per page instance. It is true only when the tbMobileProductDetailExtend
        /// table exists and the OpenMobileProductDetailExtend config value is exactly "true". The
        /// comparison is case-sensitive, so "True" gives false.
        /// </summary>
        protected bool mobileProductDetailExtendExist = ColumnTools.CheckTableExist("tbMobileProductDetailExtend") && NVEngine.Tools.NewTools.GetAppWebConfig("OpenMobileProductDetailExtend").Equals("true");
        protected override string PermissionId { get { return "ixtezo"; } }
        protected override string DelPermissionId { get { return "ixtezo"; } }
        protected override string UpdatePermissionId { get { return "ixtezo"; } }
        protected override string InsertPermissionId { get { return "ixtezo"; } }
        protected override string ItemName { get { return "产品中心"; } }
        protected override string TableName { get { return "tbProduct"; } }

        protected void Page_Load(object sender, EventArgs e)
        {//主要的页面代码写在此处
            // Runs on every request, postbacks included, so the editor's upload directory is set
            // before it renders. It is the product upload folder with "/Mobile" in front.
            txtContent.Directory = "/Mobile" + IXTEZO.OConfig.Common.UploadedFolderProduct ;
            if (!Page.IsPostBack)
            {
                SetupObject();
            }
        }
        protected virtual void SetupObject()
        {//如果为编辑，则读取对象的属性，然后显示之
            // A new record (OID below 1) keeps its default control values. Nothing is read from
            // the database.
            if (this.OID < 1)
                return;
            ReadObject();
            URL = OBJ.FirstPage;
            ProductTitle = OBJ.Title;
            // An empty or null PageModel falls back to "model1". Any other value is trimmed and
            // lowercased, so " Model2 " becomes "model2".
            drpMAgent.Text =string.IsNullOrEmpty(OBJ.PageModel)?"model1":OBJ.PageModel.Trim().ToLower();
            txtMobileTitle.Text = OBJ.MTitle;
            txtContent.Value = OBJ.MContent;
            imgPhotoPath.Value = OBJ.MobilePath;
           // DetaiPageURL holds two directories joined by AdminTools.Separate. The first part goes
           // to hdPcDiretorie and the second to hdDiretorie. With only one part, hdDiretorie keeps
           // its default value.
           string[] pcPcDetail=StringUtls.Split(OBJ.DetaiPageURL, AdminTools.Separate);
            if (pcPcDetail != null && pcPcDetail.Length >0)
            {
                hdPcDiretorie.Value = pcPcDetail[0];
                if (pcPcDetail.Length > 1)
                   hdDiretorie.Value = pcPcDetail[1];
            }
            SetOtherFieldValue(OBJ);
        }

        protected virtual void FillObject()
        {
            OBJ = new tbProduct();
            // Attaching with the existing ID ties the new entity to the stored row when editing.
            // With the copy action, or with no OID, the entity is left without an ID.
            if ((OID > 0) && (OAction != "copy"))
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.MTitle = txtMobileTitle.Text.Trim();
            
            OBJ.MobilePath = imgPhotoPath.Value;
            OBJ.PageModel = drpMAgent.Text.Trim();
            // The stored product is read again so that URL can be rebuilt from its saved FirstPage
            // rather than from the form.
            tbProduct oldProduct = DbSession.Default.Get<tbProduct>(OID);
            // LastIndexOf gives -1 when there is no '/', and then Substring(0) keeps the whole
            // string. For "/pro/15.html" the result is "15.html".
            int m = oldProduct.FirstPage.LastIndexOf('/');
            URL = oldProduct.FirstPage.Substring(m + 1);
            
            // Joins the PC directory first and the other directory second. This is the same order
            // that SetupObject splits them back into.
            OBJ.DetaiPageURL = hdPcDiretorie.Value.Trim() + AdminTools.Separate+hdDiretorie.Value.Trim();

            GetOtherFieldValue(OBJ);
        }

        protected virtual void ReadObject()
        {//读取对象
            OBJ = DbSession.Default.Get<tbProduct>(OID);//查询出一个对象
            if (OBJ == null)
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {//添加或编辑对象
            // SaveObject is passed as a delegate, so the base handler decides when the save runs.
            // URL is passed along with it as the item label.
            ActionEditorButton_Click(sender, e, URL, new DeliBindBatch(SaveObject));
        }
        protected virtual void SaveObject()
        {//此处实现编辑或添加特定的代码
            FillObject();
            // MContent is set here rather than in FillObject, so the editor's content is saved
            // only through SaveObject.
            OBJ.MContent = txtContent.Value;
            int val = DbSession.Default.Save<tbProduct>(OBJ);
            // Editing uses the known OID for regeneration. The copy action and new records fall
            // through to the branch that looks up the newest ID.
            if (OID > 0&&OAction!="copy")
            {
                CreateHTML.CreateProductHtml(OID, URL, drpMAgent.Text.Trim());
                ReadObject();
            }
            else
            {
                // The ID of the just-inserted row is taken as the largest ID in the table. The
                // condition "1=1" matches all rows.
                int newID = (int)DbSession.Default.Max<tbProduct>(tbProduct._.ID, new WhereClip("1=1"));
                CreateHTML.CreateProductHtml(newID, URL, drpMAgent.Text.Trim());
                OBJ = DbSession.Default.Get<tbProduct>(newID);
            }
            SaveObjectNotify(val, URL);
        }
    }
}
