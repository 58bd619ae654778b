/*
 * Provides the admin form for creating, editing or copying one delivery-method record. On the
 * first request the page sets a default input time for new records, fills the ranking list and
 * copies any stored record into the controls. On submit, the base editor action runs SaveObject,
 * which calls FillObject to build the entity from the controls and then saves it. The cached
 * delivery-method table is then set to null so later readers, such as the order list's
 * delivery-method lookup, do not see the old data.
 */
namespace IXTEZO.Web.Manager {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using FormDB;
    using BlueCrystal.Data;
    using IXTEZO;
    using IXTEZO.Web.UI;
    using IXTEZO.Entities;





    public partial class delivery_method_edit : IXTEZO.Web.UI.AdminPageSet {
        protected IXTEZO.Entities.tbDeliveryMethod OBJ;

        /// <summary>
        /// All four permission IDs are resolved under the orders.aspx entry, so access to this page
        /// follows the order page's permissions.
        /// </summary>
        protected override string PermissionId { get { return this.InItPermissionIDS("orders.aspx", "permission"); } }
        protected override string DelPermissionId { get { return this.InItPermissionIDS("orders.aspx", "delpermission"); } }
        protected override string UpdatePermissionId { get { return this.InItPermissionIDS("orders.aspx", "updatepermission"); } }
        protected override string InsertPermissionId { get { return this.InItPermissionIDS("orders.aspx", "insertpermission"); } }
        protected override string ItemName { get { return "送货方式"; } }
        protected override string TableName { get { return "tbDeliveryMethod"; } }

        protected void Page_Load(object sender, System.EventArgs e) {
            if (!this.IsPostBack) {
                if (this.OID < 1) {
                    // Only new records get the current time; for existing records SetupObject
                    // overwrites InputTime from the stored row.
                    this.InputTime = DateTime.Now;
                }
                this.FillRanking();
                this.SetupObject();
            }
        }
        private void SetupObject() {
            // With no positive OID the form stays blank for an insert.
            if (this.OID < 1) return;
            this.ReadObject();
            this.Enable = OBJ.Enable;
            this.Ranking = OBJ.OrderID;
            this.InputTime = OBJ.InputTime;
            this.txtPhotoName.Text = OBJ.PhotoName;
            // The "f2" format always shows two decimals, so 12.5 is shown as "12.50".
            this.txtPrice.Text = OBJ.Price.ToString("f2");
            this.txtShortDesc.Text = OBJ.ShortDesc;
            this.txtTitle.Text = OBJ.Title;
            this.hdThumbnail.Value = OBJ.PhotoPath;
        }

        protected void FillObject() {
            OBJ = new tbDeliveryMethod();
            // A copy action still loads the source row for display, but it is saved as a new
            // record because the ID is not attached.
            if (this.OID > 0 && this.OAction != "copy") {
                OBJ.ID = this.OID;
                OBJ.Attach();
            }

            OBJ.OrderID = this.Ranking;
            OBJ.Enable = this.Enable;
            OBJ.InputTime = this.InputTime;
            OBJ.PhotoName = this.txtPhotoName.Text.Trim();
            OBJ.PhotoPath = this.hdThumbnail.Value;
            // Text that cannot be parsed is stored as decimal.MaxValue rather than zero.
            OBJ.Price = ComUtls.ParseDecimal(txtPrice.Text.Trim(), decimal.MaxValue);
            OBJ.ShortDesc = this.txtShortDesc.Text;
            OBJ.Title = this.txtTitle.Text.Trim();
        }
        protected virtual void ReadObject() {
            OBJ = DbSession.Default.Get<tbDeliveryMethod>(this.OID);
            if (OBJ == null) {
                // The redirect is reached only when no row matches OID.
                RedirectErrorPage(string.Format("对象({0})不存在。", this.OID));
            }
        }

        protected virtual void btnSubmit_Click(object sender, System.EventArgs e) {
            this.ActionEditorButton_Click(sender, e, this.txtTitle.Text.Trim(), this.SaveObject);
            // The cache is cleared after the editor action returns.
            OCache.DeliveryMethods = null;
        }
        protected virtual void SaveObject() {
            this.FillObject();
            int ReturnValue = DbSession.Default.Save(OBJ);
            this.SaveObjectNotify(ReturnValue, this.txtTitle.Text.Trim());
        }
    }
}
