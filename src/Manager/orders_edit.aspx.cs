/*
 * Admin edit form for one tbOrder. On the first request it fills seven dropdowns from the OCache
 * lookup tables and makes the order number read-only in the page. It then loads record OID into
 * the controls and lists the order's detail lines. On submit it parses the controls back into an
 * entity and saves it. The OID and OAction conventions match the other edit pages: below 1 means
 * new, and "copy" saves an unattached entity. The public GetUrl and GetProductInfos helpers look
 * up products by ID and return a URL or a ready-made HTML table row.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BlueCrystal.Data;
using IXTEZO;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.Utls;

namespace IXTEZO.Web.Manager
{
    public partial class orders_edit : AdminPageSet
    {



        #region 类变量

        /// <summary>
        /// 对象
        /// </summary>
        protected tbOrder OBJ;

        #endregion

        /// <summary>
        /// Permissions reuse the keys of the orders.aspx list page.
        /// </summary>
        protected override String PermissionId { get { return base.InItPermissionIDS("orders.aspx", "permission"); } }
        protected override String DelPermissionId { get { return base.InItPermissionIDS("orders.aspx", "delpermission"); } }
        protected override String UpdatePermissionId { get { return base.InItPermissionIDS("orders.aspx", "updatepermission"); } }
        protected override String InsertPermissionId { get { return base.InItPermissionIDS("orders.aspx", "insertpermission"); } }
        protected override string ItemName { get { return "订单"; } }
        protected override string TableName { get { return "订单"; } }

        #region 页面事件

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // New record: the delete button is hidden and the time defaults to now.
                if (OID < 1)
                {
                    /* 新增记录*/
                    /*初始化默认值*/
                    btnDel.Visible = false;

                    InputTime = DateTime.Now;
                }
                // The lists are bound before SetupObject, because SetupObject selects stored
                // values inside them.
                BindPaymentMethod();
                BindDeliveryMethod();
                BindActDeliveryMethod();
                BindActPaymentMethod();
                BindOrderState();
                BindPaymentState();
                BindDeliveryState();
                //Avoid change
                txtOrderNo.Attributes.Add("readonly", "readonly");
                SetupObject();
            }
            base.InvokeMethod("Page_Load_After", new object[] { sender, e });
        }
        private void BindPaymentMethod()
        {
            // DT is a shared field that each Bind method overwrites; every list shows Title and
            // uses ID as the item value.
            DT = IXTEZO.OCache.PaymentMethods;
            ComUtls.BindDataToDropDownList(ddlPaymentMethod, DT.DefaultView, "Title", "ID");
        }
        private void BindActPaymentMethod()
        {
            // Uses the same cached table as BindPaymentMethod, so the planned and actual payment
            // lists offer the same choices.
            DT = IXTEZO.OCache.PaymentMethods;
            ComUtls.BindDataToDropDownList(ddlActPaymentMethod, DT.DefaultView, "Title", "ID");
        }
        private void BindActDeliveryMethod()
        {
            // Uses the same cached table as BindDeliveryMethod for the actual delivery method.
            DT = IXTEZO.OCache.DeliveryMethods;
            ComUtls.BindDataToDropDownList(ddlActDeliveryMethod, DT.DefaultView, "Title", "ID");
        }
        private void BindDeliveryMethod()
        {
            DT = IXTEZO.OCache.DeliveryMethods;
            ComUtls.BindDataToDropDownList(ddlDeliveryMethod, DT.DefaultView, "Title", "ID");
        }

        private void BindOrderState()
        {
            DT = IXTEZO.OCache.OrderStates;
            ComUtls.BindDataToDropDownList(ddlOrderState, DT.DefaultView, "Title", "ID");
        }
        private void BindDeliveryState()
        {
            DT = IXTEZO.OCache.DeliveryStates;
            ComUtls.BindDataToDropDownList(ddlDeliveryState, DT.DefaultView, "Title", "ID");
        }
        private void BindPaymentState()
        {
            DT = IXTEZO.OCache.PaymentStates;
           ComUtls.BindDataToDropDownList(ddlPaymentState, DT.DefaultView, "Title", "ID");
        }
        private void BindProducts(string orderNo)
        {
            // NWhere, NField and NOrder must be set before GetDataTableByFull reads them. Detail
            // rows match on the order number string, come newest first by ID, and the call passes
            // 200 as its argument.
            NWhere = tbOrderDetail._.OrderID == orderNo;
            NField = new Field[] { IXTEZO.Entities.tbOrderDetail._.All };
            NOrder = tbOrderDetail._.ID.Desc;
            DT = GetDataTableByFull<tbOrderDetail>(200);
            // DT is overwritten again here and bound to the detail repeater.
            rpt.DataSource = DT;
            rpt.DataBind();
        }
        public string GetUrl(int ID)
        {
            // Returns an empty string when no product has this ID.
            string Url = string.Empty;
            VW_Product prod = DbSession.Default.Get<VW_Product>(VW_Product._.ID == ID);
            if (prod != null)
            {
                Url = prod.PageURL;
            }
            return Url;
        }

        public virtual string GetProductInfos(int items,string ID,string ProductName,string other, string ProductPrice,string shortdesc)
        {
            // Template with seven slots; slot {6} (shortdesc) is placed before {4} (other) and {5}
            // (price) in the row.
            string vTile = "<tr><td align=\"center\">{0}</td><td><a href=\"{1}\" >{2}</a></td><td class='orderimgview' ><span><img src=\"{3}\" onerror=\"onImgErrors(this);\" onload=\"DrawImage(this,100,80,1);\" class=\"order_imgs\" /></span></td><td>{6}</td><td>{4}</td><td>{5}</td></tr>";
            VW_Product prod = DbSession.Default.Get<VW_Product>(VW_Product._.ID == ID);
            if (prod == null)
            {
                // Unknown product: the link does nothing, the image falls back to nopic.jpg, and
                // the passed-in name is HTML-encoded.
                return string.Format(vTile, items, "javascript:;", HttpUtility.HtmlEncode(ProductName), "Skins/Img/nopic.jpg", HttpUtility.HtmlEncode(other), HttpUtility.HtmlEncode(ProductPrice), HttpUtility.HtmlEncode(shortdesc));
            }
            // The product's own title and photo replace the passed name. The href slot also
            // receives a target attribute, so the link opens in a new window.
            vTile = string.Format(vTile, items, prod.PageURL+"\" target='_blank'", prod.Title, prod.PhotoPath, HttpUtility.HtmlEncode(other), HttpUtility.HtmlEncode(ProductPrice),HttpUtility.HtmlEncode(shortdesc));
            return vTile;
        }
        public virtual string GetProductInfos(int items, string ID, string ProductName, string other,string ProductPrice)
        {            
            // Same lookup as the seven-argument overload, without the short-description cell.
            string vTile = "<tr><td align=\"center\">{0}</td><td><a href=\"{1}\" >{2}</a></td><td class='orderimgview' ><span><img src=\"{3}\" onerror=\"onImgErrors(this);\" onload=\"DrawImage(this,100,80,1);\" class=\"order_imgs\" /></span></td><td>{4}</td><td>{5}</td></tr>";
            VW_Product prod = DbSession.Default.Get<VW_Product>(VW_Product._.ID == ID);
            if (prod == null)
            {
                return string.Format(vTile, items, "javascript:;", HttpUtility.HtmlEncode(ProductName), "Skins/Img/nopic.jpg", HttpUtility.HtmlEncode(other), HttpUtility.HtmlEncode(ProductPrice));
            }
            vTile = string.Format(vTile, items, prod.PageURL + "\" target='_blank'", prod.Title, prod.PhotoPath, HttpUtility.HtmlEncode(other),HttpUtility.HtmlEncode(ProductPrice));
            return  vTile;
        }
        public virtual string GetProductInfos(int items, string ID, string ProductName,string ProductPrice)
        {
            // Shortest variant: index, link, image and price only.
            string vTile = "<tr><td align=\"center\">{0}</td><td><a href=\"{1}\" >{2}</a></td><td class='orderimgview' ><span><img src=\"{3}\" onerror=\"onImgErrors(this);\" onload=\"DrawImage(this,100,80,1);\" class=\"order_imgs\" /></span></td><td>{4}</td></tr>";
            VW_Product prod = DbSession.Default.Get<VW_Product>(VW_Product._.ID == ID);
            if (prod == null)
            {
                return string.Format(vTile, items, "javascript:;", HttpUtility.HtmlEncode(ProductName), "Skins/Img/nopic.jpg",HttpUtility.HtmlEncode(ProductPrice));
            }
            vTile = string.Format(vTile, items, prod.PageURL + "\" target='_blank'", prod.Title, prod.PhotoPath,HttpUtility.HtmlEncode(ProductPrice));
            return vTile;
        }
        //初始化页面
        protected virtual void SetupObject()
        {

            // A new record keeps the defaults set in Page_Load.
            if (OID < 1)
            {
                /* 新增记录*/
                return;
            }
            /* 编辑记录*/

            /* 读取对象*/
            ReadObject();
            // A copy shows the current time instead of the source order's time.
            if (OAction == "copy")
            {
                OBJ.InputTime = DateTime.Now;
            }

            /* 绑定字段到控件 */


            this.Enable = OBJ.Enable;
            this.InputTime = OBJ.InputTime;
            txtActConsumePoint.Text = OBJ.ActConsumePoint.ToString();
            // Money amounts use "f2" (12.5 becomes "12.50"); point fields are shown as plain
            // integers.
            txtActDeliveryFee.Text = OBJ.ActDeliveryFee.ToString("f2");
            txtActGoodsAccount.Text = OBJ.ActGoodsAccount.ToString("f2");
            txtActOrderAccount.Text = OBJ.ActOrderAccount.ToString("f2");
            txtActReturnPoint.Text = OBJ.ActReturnPoint.ToString();
            txtActTax.Text = OBJ.ActTaxAccount.ToString("f2");
            txtAddr.Text = OBJ.Address;
            txtAdminRemark.Text = OBJ.AdminRemark;
            txtChnName.Text = OBJ.ChnName;
            txtConsumePoint.Text = OBJ.ConsumePoint.ToString();
            txtDeliveryFee.Text = OBJ.DeliveryFee.ToString("f2");
            txtEmail.Text = OBJ.Email;
            txtGoodsAccount.Text = OBJ.GoodsAccount.ToString("f2");
            txtInvoiceTitle.Text = OBJ.InvoiceTitle;
            txtMPhone.Text = OBJ.MPhone;
            txtOrderAccount.Text = OBJ.OrderAccount.ToString("f2");
            txtPhone.Text = OBJ.Phone;
            txtReturnPoint.Text = OBJ.ReturnPoint.ToString();
            txtTax.Text = OBJ.TaxAccount.ToString("f2");
            txtUserRemark.Text = OBJ.UserRemark;
            txtZipCode.Text = OBJ.ZipCode;

            // Selection by stored value works only because the lists were bound earlier in
            // Page_Load.
            ComUtls.SetSelectedItemByValue(ddlActDeliveryMethod, OBJ.ActDeliveryMethod);
            ComUtls.SetSelectedItemByValue(ddlActPaymentMethod, OBJ.ActPayMethod);
            ComUtls.SetSelectedItemByValue(ddlPaymentMethod, OBJ.PayMethod);
            ComUtls.SetSelectedItemByValue(ddlDeliveryMethod, OBJ.ActDeliveryMethod);
            ComUtls.SetSelectedItemByValue(ddlOrderState, OBJ.OrderState);
            ComUtls.SetSelectedItemByValue(ddlPaymentState, OBJ.PayState);
            ComUtls.SetSelectedItemByValue(ddlDeliveryState, OBJ.DeliveryState);
            // The region control holds province and city as a parent/child pair.
            regionAddr.ParentRegion = OBJ.Province;
            regionAddr.ChildRegion = OBJ.City;
            chkNeedInvoice.Checked = OBJ.NeedInvoice;
            txtOrderNo.Text = OBJ.OrderNo;
            // The username travels in a hidden field so FillObject can write it back, and is shown
            // HTML-encoded in the literal.
            hdnUsername.Value = OBJ.UserName;
            ltlUsername.Text =HttpUtility.HtmlEncode(OBJ.UserName);
            // Detail lines are found by OrderNo, not by the order's ID.
            BindProducts(OBJ.OrderNo);
            GetOtherFieldValue(OBJ);

        }
        protected virtual void FillObject()
        {
            OBJ = new tbOrder();
            // Only a real edit gets the existing ID and Attach; new orders and copies stay fresh
            // entities.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.Enable = this.Enable;
            OBJ.InputTime = this.InputTime;
            // Text fields are trimmed, then parsed with 0 as the fallback argument; the two
            // "actual method" dropdowns pass -1, and the other dropdowns pass 0.
            OBJ.ActConsumePoint = ComUtls.ParseInt(txtActConsumePoint.Text.Trim(), 0);
            OBJ.ActDeliveryFee = ComUtls.ParseDecimal(txtActDeliveryFee.Text.Trim(), 0);
            OBJ.ActDeliveryMethod = ComUtls.ParseInt(ddlActDeliveryMethod.SelectedValue, -1);
            OBJ.ActGoodsAccount = ComUtls.ParseDecimal(txtActGoodsAccount.Text.Trim(), 0);
            OBJ.ActOrderAccount = ComUtls.ParseDecimal(txtActOrderAccount.Text.Trim(), 0);
            OBJ.ActPayMethod = ComUtls.ParseInt(ddlActPaymentMethod.SelectedValue, -1);
            OBJ.ActReturnPoint = ComUtls.ParseInt(txtActReturnPoint.Text.Trim(), 0);
            OBJ.ActTaxAccount = ComUtls.ParseDecimal(txtActTax.Text.Trim(), 0);
            OBJ.Address = txtAddr.Text.Trim();
            OBJ.AdminRemark = txtAdminRemark.Text.Trim();
            OBJ.ChnName = txtChnName.Text.Trim();
            OBJ.City = regionAddr.ChildRegion;
            OBJ.ConsumePoint = ComUtls.ParseInt(txtConsumePoint.Text.Trim(), 0);
            OBJ.DeliveryFee = ComUtls.ParseDecimal(txtDeliveryFee.Text.Trim(), 0); ;
            OBJ.DeliveryState = ComUtls.ParseInt(ddlDeliveryState.SelectedValue, 0);
            OBJ.Email = txtEmail.Text.Trim();
            OBJ.GoodsAccount = ComUtls.ParseDecimal(txtGoodsAccount.Text.Trim(), 0);
            OBJ.InvoiceTitle = txtInvoiceTitle.Text.Trim();
            // Every save writes isLock as false, whatever it held before.
            OBJ.isLock = false;
            OBJ.MPhone = txtMPhone.Text.Trim();
            OBJ.NeedInvoice = chkNeedInvoice.Checked;
            OBJ.OrderAccount = ComUtls.ParseDecimal(txtOrderAccount.Text.Trim(), 0);
            OBJ.OrderNo = txtOrderNo.Text.Trim();
            OBJ.OrderState = ComUtls.ParseInt(ddlOrderState.SelectedValue, 0);
            OBJ.PayMethod = ComUtls.ParseInt(ddlPaymentMethod.SelectedValue, 0);
            OBJ.PayState = ComUtls.ParseInt(ddlPaymentState.SelectedValue, 0);
            OBJ.Phone = txtPhone.Text.Trim();
            OBJ.Province = regionAddr.ParentRegion;
            OBJ.ReturnPoint = ComUtls.ParseInt(txtReturnPoint.Text.Trim(), 0);
            OBJ.TaxAccount = ComUtls.ParseDecimal(txtTax.Text.Trim(), 0);
            // The username comes from the hidden field, not from an editable input.
            OBJ.UserName = hdnUsername.Value;
            OBJ.UserRemark = txtUserRemark.Text.Trim();
            OBJ.ZipCode = txtZipCode.Text.Trim();
            /* 从控件中读取值赋予字段 */
            SetOtherFieldValue(OBJ);

        }
        /// <summary>
        /// 读取对象
        /// </summary>
        protected virtual void ReadObject()
        {
            // A missing id sends the user to the error page with a message naming that id.
            OBJ = DbSession.Default.Get<tbOrder>(OID);
            if (OBJ == null)
            {
                this.RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        #endregion

        #region 页面控件事件
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The order number is passed as the item's display name, along with SaveObject as the
            // action to run.
            this.ActionEditorButton_Click(sender, e, txtOrderNo.Text, this.SaveObject);
        }
        protected virtual void SaveObject()
        {
            FillObject();

            // The result of Save goes to SaveObjectNotify together with the order number.
            int result = DbSession.Default.Save<tbOrder>(OBJ);
            this.SaveObjectNotify(result, txtOrderNo.Text);
        }
        #endregion 页面控件事件

    }
}
