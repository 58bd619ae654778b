/*
 * Lists member orders from tbOrder in a paged repeater. The paging uses the field list, filter and
 * sort order supplied by the base page. Filter values such as type, order state, payment state,
 * delivery state and a field name are read lazily from the query string, and each is parsed once
 * per request. The markup-facing helpers turn stored IDs into titles by scanning cached lookup
 * tables, and they join the address parts into one display string.
 */
namespace IXTEZO.Web.Manager {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Text;


    public partial class orders : IXTEZO.Web.UI.AdminPageSet {
        protected const string PAYMENT_TITLE_COLUMN_NAME = "__payment__";
        protected const string PAYMENT_STATE_COLUMN_NAME = "__PAYMENT_state__";
        protected const string DELIVERY_TITLE_COLUMN_NAME = "__delivery__";
        protected const string ORDER_STATE_COLUMN_NAME = "__order_state__";
        protected const string DELIVERY_STATE_COLUMN_NAME = "__delivery_state__";

        protected override string ItemName { get { return "最新会员订单"; } }
        protected override string TableName { get { return "tbOrder"; } }
        private string _OrderType;
        /// <summary>
        /// Read once and kept in the field, so every later read in the same request returns the
        /// same lowercased value.
        /// </summary>
        protected string OrderType {
            get {
                if (this._OrderType == null) {
                    this._OrderType = this.QS("type").ToLower();
                }
                return this._OrderType;
            }
        }
        /// <summary>
        /// A nullable backing field lets the -1 fallback be cached as well, so the query string is
        /// parsed only once.
        /// </summary>
        private int? _OrderState = null;
        protected int OrderState {
            get {
                if (!this._OrderState.HasValue) {
                    // A missing or non-integer "orderstate" gives -1.
                    this._OrderState = ComUtls.ParseInt(this.QS("orderstate"), -1);
                }
                return this._OrderState.Value;
            }
        }
        private int? _PaymentState = null;
        protected int PaymentState {
            get {
                if (!this._PaymentState.HasValue) {
                    this._PaymentState = ComUtls.ParseInt(this.QS("paymentstate"), -1);
                }
                return this._PaymentState.Value;
            }
        }
        private int? _DeliveryState = null;
        protected int DeliveryState {
            get {
                if (!this._DeliveryState.HasValue) {
                    this._DeliveryState = ComUtls.ParseInt(this.QS("deliverystate"), -1);
                }
                return this._DeliveryState.Value;
            }
        }
        private string _nSqlField = null;
        protected string NSqlField {
            get {
                if (this._nSqlField == null) {
                    this._nSqlField = this.QS("nfield");
                    // Only a value made entirely of word characters (letters, digits, underscore)
                    // is kept. For example, "title" is kept, while "a b", "id;x" or an empty value
                    // all become string.Empty.
                    if (!System.Text.RegularExpressions.Regex.Match(this._nSqlField, @"^\w+$").Success) {
                        this._nSqlField = string.Empty;
                    }
                }
                return this._nSqlField;
            }
        }
        /// <summary>
        /// "*" asks the pager for every column of tbOrder.
        /// </summary>
        protected string ShowedFields = "*";
        protected void Page_Load(object sender, System.EventArgs e) {
            if (this.IsPostBack) return;
            this.BindBatch();
        }

        public string ReItemName {
            get { return this._ReItemName; }
            set { this._ReItemName = value; }
        }
        private string _ReItemName = "意向订单管理";

        protected virtual void BindBatch() {
            // Builds the repeater and pager from the base page's filter and order; on postbacks it
            // is called again through LinkButton_Click after a link action.
            this.BindRepeatAndPager(this.TableName, this.ShowedFields, this.SqlWhere, this.SqlOrder);
        }
        protected virtual void LinkButton_Click(object sender, System.EventArgs e) {
            this.ActionLinkButton_Click(sender, e, this.BindBatch);
        }
        /// <summary>
        /// Linear scan comparing ID as text with each cached row's ID; when nothing matches, the
        /// raw ID is returned. For example, "7" with no row 7 yields "7".
        /// </summary>
        protected string GetOrderState(string ID) {
            foreach (DataRow oRow in IXTEZO.OCache.OrderStates.Rows) {
                if (ID == oRow["ID"].ToString()) {
                    return oRow["Title"].ToString();
                }
            }
            return ID;
        }
        protected string GetPayState(string ID) {
            foreach (DataRow oRow in IXTEZO.OCache.PaymentStates.Rows) {
                if (ID == oRow["ID"].ToString()) {
                    return oRow["Title"].ToString();
                }
            }
            return ID;
        }
        protected string GetDeliveryState(string ID) {
            foreach (DataRow oRow in IXTEZO.OCache.DeliveryStates.Rows) {
                if (ID == oRow["ID"].ToString()) {
                    return oRow["Title"].ToString();
                }
            }
            return ID;
        }
        protected string GetPaymentMethod(string ID) {
            foreach (DataRow oRow in IXTEZO.OCache.PaymentMethods.Rows) {
                if (ID == oRow["ID"].ToString()) {
                    return oRow["Title"].ToString();
                }
            }
            return ID;
        }
        /// <summary>
        /// Reads OCache.DeliveryMethods, which the delivery-method edit page clears after each
        /// save.
        /// </summary>
        protected string GetDeliveryMethod(string ID) {
            foreach (DataRow oRow in IXTEZO.OCache.DeliveryMethods.Rows) {
                if (ID == oRow["ID"].ToString()) {
                    return oRow["Title"].ToString();
                }
            }
            return ID;
        }
        /// <summary>
        /// Each non-empty part is prefixed with " - ", then the outer spaces and dashes are
        /// trimmed. For example, ("P", "", "X") builds " - P - X", Trim() gives "- P - X", and
        /// Trim('-') gives " P - X", keeping the leading space. If all three parts are empty, the
        /// result is "".
        /// </summary>
        protected string GetAddress(string province, string City, string address) {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(province)) {
                sb.Append(" - ").Append(province);
            }
            if (!string.IsNullOrEmpty(City)) {
                sb.Append(" - ").Append(City);
            }
            if (!string.IsNullOrEmpty(address)) {
                sb.Append(" - ").Append(address);
            }
            return sb.ToString().Trim().Trim(new char[] { '-' });
        }
    }
}
