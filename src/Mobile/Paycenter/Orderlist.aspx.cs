/*
 * Lists the current member's orders on the mobile pay center, ten per page, from either the
 * product order table or the direct order table. The "type" query value chooses the table.
 * Validated query-string values (order number, date range, state) feed a shared condition list
 * that ComUtls turns into the SQL WHERE clause. After the query, InitColumns adds display columns
 * with payment, delivery and state titles from cached lookup tables. Then the matching repeater
 * and the pager are bound. Only the first request binds; postbacks return early.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Web.Mobile.Paycente;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.BLL;
using IXTEZO.OSite;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using IXTEZO.OEnum;
using IXTEZO.OEnum.Common;

namespace IXTEZO.Web.Mobile.Paycenter
{
    public class Orderlist : IXTEZO.Web.Mobile.Paycente.MobileUserPage
    {
        /// <summary>
        /// Names of the string columns InitColumns appends to the query result for display; the
        /// double underscores keep them apart from table column names.
        /// </summary>
        protected const string PAYMENT_TITLE_COLUMN_NAME = "__payment__";
        protected const string PAYMENT_STATE_COLUMN_NAME = "__PAYMENT_state__";
        protected const string DELIVERY_TITLE_COLUMN_NAME = "__delivery__";
        protected const string ORDER_STATE_COLUMN_NAME = "__order_state__";
        protected const string DELIVERY_STATE_COLUMN_NAME = "__delivery_state__";

        protected DropDownList ddlOrderStates;
        protected Repeater rpt;
        protected Repeater rptDirect;
        protected HtmlGenericControl nodata;
        protected Oran.WebControl.OranPager pagerMain;

        public override bool IsLogin
        {
            get
            {
                return true;
            }
        }

        private string _orderNo = null;

        /// <summary>
        /// Same rule as the order detail page: empty passes unchecked, otherwise one word character
        /// followed by digits, and a mismatch shows the error page and returns null.
        /// </summary>
        protected string OrderNo
        {
            get
            {
                if (_orderNo == null)
                {
                    this._orderNo = this.QS("no");

                    if (_orderNo.Length > 0 && !Regex.Match(_orderNo, @"^\w\d+$").Success)
                    {
                        this.ShowMsgPage("订单号错误。", MessageType.IllegalParams);
                        return null;
                    }
                }

                return _orderNo;
            }
        }

        private string _StartDate = null;
        /// <summary>
        /// Accepts only the yyyy-MM-dd shape, checked by pattern only, or an empty value; the
        /// string is compared against InputTime as text.
        /// </summary>
        protected string StartDate
        {
            get
            {
                if (_StartDate == null)
                {
                    this._StartDate = this.QS("start");

                    if (_StartDate.Length > 0 && !Regex.Match(_StartDate, @"^\d{4}-\d{2}-\d{2}$").Success)
                    {
                        this.ShowMsgPage("成交开始日期错误。", MessageType.IllegalParams);
                        return null;
                    }
                }

                return _StartDate;
            }
        }
        private string _EndDate = null;
        /// <summary>
        /// A valid end date is moved one day forward, so the "&lt;=" filter on InputTime also
        /// covers orders entered during the chosen day itself. GetEndDate subtracts that day again
        /// for display.
        /// </summary>
        protected string EndDate
        {
            get
            {
                if (_EndDate == null)
                {
                    this._EndDate = this.QS("end");


                    if (_EndDate.Length > 0 && !Regex.Match(_EndDate, @"^\d{4}-\d{2}-\d{2}$").Success)
                    {
                        this.ShowMsgPage("成交结束日期错误。", MessageType.IllegalParams);
                        return null;
                    }

                    if (_EndDate.Length > 0)
                    {
                        DateTime dt = DateTime.Parse(_EndDate);
                        dt = dt.AddDays(1);
                        _EndDate = dt.ToString("yyyy-MM-dd");
                    }
                }

                return _EndDate;
            }
        }
        private int? _OrderState = null;

        /// <summary>
        /// A missing or non-numeric "state" value becomes -1.
        /// </summary>
        protected int OrderState
        {
            get
            {
                if (_OrderState == null)
                {
                    _OrderState = ComUtls.ParseInt(this.QS("state"), -1);
                }

                return _OrderState.Value;
            }
        }
        private string _OrderType = null;
        /// <summary>
        /// The value is lower-cased first, so the case-insensitive pattern admits only "p", "d" or
        /// "v", or an empty string.
        /// </summary>
        protected string OrderType
        {
            get
            {
                if (_OrderType == null)
                {
                    this._OrderType = this.QS("type").ToLower();

                    if (_OrderType.Length > 0 && !Regex.Match(_OrderType, @"^[PDV]$",
                        RegexOptions.IgnoreCase).Success)
                    {
                        this.ShowMsgPage("订单状态错误。", MessageType.IllegalParams);
                        return null;
                    }
                }

                return _OrderType;
            }
        }

        protected void BindObjects()
        {
            // Only "d" selects direct orders; empty, "p" and "v" all fall through to product
            // orders.
            switch (OrderType)
            {
                case "d":
                    this.BindDirectOrder();
                    break;
                default:
                    BindProductOrder();
                    break;
            }
        }

        private void BindDirectOrder()
        {
            this.PageSize = 10;
            this.TableName = "[tbOrderDirect]";

            // SLSQLWhere is a shared field, so it is cleared before the conditions for this query
            // are added.
            SLSQLWhere.Clear();

            SLSQLWhere.Add("InputTime,char,,>=", this.StartDate);
            SLSQLWhere.Add("InputTime,char,,<=", this.EndDate);
            SLSQLWhere.Add("OrderNo,char,,=", this.OrderNo);
            // The -1 in this key matches the fallback the OrderState property returns when no
            // state was given.
            SLSQLWhere.Add("OrderState,int,-1,=", this.OrderState);
            // The user-name condition limits results to the signed-in member's own orders,
            // whatever other filters the query string carries.
            SLSQLWhere.Add("UserName,char,,=", OSession.Mem.Username);// 在用户订单中心仅显示注册用户名的订单


            this.SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            this.SqlOrder = "[InputTime] DESC";

            // No delivery method or delivery state is selected here, which is why InitColumns is
            // called with false below; reading those columns would fail.
            this.ShowedFields = ComUtls.GetFields(false, tbOrderDirect._.OrderNo, tbOrderDirect._.ID,
                tbOrderDirect._.ActOrderAccount, tbOrderDirect._.ActPayMethod, tbOrderDirect._.ActTaxAccount,
                tbOrderDirect._.InputTime, tbOrderDirect._.isLock, tbOrderDirect._.OrderAccount,
                tbOrderDirect._.OrderState, tbOrderDirect._.PayState, tbOrder._.AdminRemark);

            // QueryTable relies on PageSize, TableName, SqlWhere, SqlOrder and ShowedFields, so
            // all of them must be set before this call.
            DT = this.QueryTable();

            if (DT.Rows.Count > 0)
            {
                this.InitColumns(false);
                this.rptDirect.DataSource = DT;
                this.rptDirect.DataBind();
            }
            else
            {
                this.nodata.Visible = true;
            }

            // The pager is configured even when no rows came back, using the record count from the
            // query.
            MyTools.SetPager(this.pagerMain, this.RecordCountVariable, this.PageSize, this.PageIndex,
                this.SkinPath);

            DT.Dispose();
        }

        private void BindProductOrder()
        {
            this.PageSize = 10;
            this.TableName = "[tbOrder]";

            SLSQLWhere.Clear();

            SLSQLWhere.Add("InputTime,char,,>=", this.StartDate);
            SLSQLWhere.Add("InputTime,char,,<=", this.EndDate);
            SLSQLWhere.Add("OrderNo,char,,=", this.OrderNo);
            SLSQLWhere.Add("OrderState,int,-1,=", this.OrderState);
            SLSQLWhere.Add("UserName,char,,=", OSession.Mem.Username);

            this.SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            this.SqlOrder = "[InputTime] DESC";

            // Unlike the direct-order list, this field list includes ActDeliveryMethod and
            // DeliveryState, so InitColumns can fill the delivery columns.
            this.ShowedFields = ComUtls.GetFields(false, tbOrder._.OrderNo,
                tbOrder._.ActConsumePoint, tbOrder._.ActDeliveryFee, tbOrder._.ActDeliveryMethod,
                tbOrder._.ActGoodsAccount, tbOrder._.ID, tbOrder._.ActOrderAccount, tbOrder._.ActPayMethod,
                tbOrder._.ActReturnPoint, tbOrder._.ActTaxAccount, tbOrder._.InputTime, tbOrder._.isLock,
                tbOrder._.OrderAccount, tbOrder._.OrderState, tbOrder._.DeliveryState, tbOrder._.PayState,
                tbOrder._.AdminRemark);

            DT = this.QueryTable();

            if (DT.Rows.Count > 0)
            {
                this.InitColumns(true);
                this.rpt.DataSource = DT;
                this.rpt.DataBind();
            }
            else
            {
                this.nodata.Visible = true;
            }

            MyTools.SetPager(this.pagerMain, this.RecordCountVariable, this.PageSize, this.PageIndex,
                this.SkinPath);

            DT.Dispose();
        }

        private void BindOrderStates()
        {
            DT = OCache.OrderStates;
            // Items show the state Title and carry the state ID as their value, which Page_Load
            // later selects from the query string.
            ComUtls.BindDataToDropDownList(ddlOrderStates, DT.DefaultView, "Title", "ID");
        }

        /// <summary>
        /// Adds five string columns to DT, then fills them row by row. The payment title comes from
        /// the cached payment methods with a filter like "[ID]=3", or is "unknown" when nothing
        /// matches. Order and payment state titles come from BLL.Order. With initDeliveryState
        /// false, the delivery title and state columns stay DBNull. The direct casts expect
        /// non-null int values in the method and state columns.
        /// </summary>
        protected void InitColumns(bool initDeliveryState)
        {
            this.DT.Columns.Add(new DataColumn(PAYMENT_TITLE_COLUMN_NAME, typeof(string)));
            this.DT.Columns.Add(new DataColumn(DELIVERY_TITLE_COLUMN_NAME, typeof(string)));
            this.DT.Columns.Add(new DataColumn(ORDER_STATE_COLUMN_NAME, typeof(string)));
            this.DT.Columns.Add(new DataColumn(DELIVERY_STATE_COLUMN_NAME, typeof(string)));
            this.DT.Columns.Add(new DataColumn(PAYMENT_STATE_COLUMN_NAME, typeof(string)));

            DataTable dt1 = OCache.PaymentMethods;
            DataTable dt2 = OCache.DeliveryMethods;

            foreach (DataRow dr in DT.Rows)
            {
                int paymentID = (int)dr[tbOrder._.ActPayMethod.Name];
                int orderStateID = (int)dr[tbOrder._.OrderState.Name];

                int paymentStateID = (int)dr[tbOrder._.PayState.Name];


                string filter = "[ID]=" + paymentID;
                DataRow[] drs = dt1.Select(filter);
                string title;

                if (drs.Length == 0)
                {
                    title = "unknown";
                }
                else
                {
                    title = drs[0]["Title"].ToString();
                }

                dr[PAYMENT_TITLE_COLUMN_NAME] = title;

                dr[ORDER_STATE_COLUMN_NAME] = BLL.Order.GetOrderStateTitleByID(orderStateID);

                if (initDeliveryState)
                {
                    int deliveryID = (int)dr[tbOrder._.ActDeliveryMethod.Name];
                    int deliveryStateID = (int)dr[tbOrder._.DeliveryState.Name];


                    filter = "[ID]=" + deliveryID;
                    drs = dt2.Select(filter);

                    if (drs.Length == 0)
                    {
                        title = "unknown";
                    }
                    else
                    {
                        title = drs[0]["Title"].ToString();
                    }

                    dr[DELIVERY_TITLE_COLUMN_NAME] = title;

                    dr[DELIVERY_STATE_COLUMN_NAME] = BLL.Order.GetDeliveryStateTitleByID(deliveryStateID);
                }

                dr[PAYMENT_STATE_COLUMN_NAME] = BLL.Order.GetPaymentStateTitleByID(paymentStateID);
            }
        }

        /// <summary>
        /// Undoes the extra day EndDate adds, so an end date shows as the day the user picked. With
        /// no end date it returns today's date in yyyy-MM-dd.
        /// </summary>
        protected string GetEndDate()
        {
            if (this.EndDate.Length > 0)
            {
                DateTime dt = ComUtls.ParseDateTime(this.EndDate);
                dt = dt.AddDays(-1);
                return dt.ToString("yyyy-MM-dd");
            }
            return DateTime.Now.ToString("yyyy-MM-dd");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.IsPostBack)
            {
                return;
            }

            // States are bound before the query and before selection, so the item for the
            // requested state exists when SetSelectedItemByValue runs.
            this.BindOrderStates();
            this.BindObjects();

            ComUtls.SetSelectedItemByValue(this.ddlOrderStates, this.OrderState);
        }
    }
}
