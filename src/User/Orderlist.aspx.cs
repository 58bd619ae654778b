/*
 * Shows the signed-in member's orders, ten per page, filtered by optional query-string values for
 * order number, date range, order state and order type. Each filter property reads and validates
 * its value once, then caches it. BindObjects picks the direct-order or product-order table from
 * the type. Both binders push the same filters into the shared condition list, query the page into
 * DT and call InitColumns to add readable titles before binding. Page_Load fills the state
 * dropdown first and selects the current state after binding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using IXTEZO.Web.UI;
using IXTEZO.Web.UserControls.User;
using IXTEZO.OEnum;
using IXTEZO.OEnum.Common;
using Oran.WebControl;
using BlueCrystal.Data;
using IXTEZO;
using IXTEZO.Entities;
using IXTEZO.Mobile;
using System.Text.RegularExpressions;

namespace IXTEZO.Web.User
{
    /// <summary>
    /// 订单浏览器。
    /// </summary>
    public partial class Orderlist : MembershipPage
    {
        /// <summary>
        /// These are the names of the display columns added to the queried table; the repeaters
        /// read the columns by these names.
        /// </summary>
        protected const string PAYMENT_TITLE_COLUMN_NAME = "__payment__";
        protected const string PAYMENT_STATE_COLUMN_NAME = "__PAYMENT_state__";
        protected const string DELIVERY_TITLE_COLUMN_NAME = "__delivery__";
        protected const string ORDER_STATE_COLUMN_NAME = "__order_state__";
        protected const string DELIVERY_STATE_COLUMN_NAME = "__delivery_state__";
        private string _orderNo = null;
        protected string OrderNo
        {
            get
            {
                if (_orderNo == null)
                {
                    _orderNo = QS("no");
                    // An empty value means no filter. A non-empty number must be one word
                    // character followed by digits, so "D1024" passes and "D-1" fails.
                    if (_orderNo.Length > 0)
                    {
                        if (!Regex.Match(_orderNo, @"^\w\d+$").Success)
                        {
                            ShowMsgPage("订单号错误。");
                            return null;
                        }
                    }
                }
                return _orderNo;
            }
        }

        private string _StartDate = null;
        protected string StartDate
        {
            get
            {
                if (_StartDate == null)
                {
                    _StartDate = QS("start");
                    if (_StartDate.Length > 0)
                    {
                        // Only the yyyy-MM-dd shape is checked here, not whether the month or day
                        // is in range.
                        if (!Regex.Match(_StartDate, @"^\d{4}-\d{2}-\d{2}$").Success)
                        {
                            ShowMsgPage("成交开始日期错误。");
                            return null;
                        }
                    }
                }
                return _StartDate;
            }
        }

        private string _EndDate = null;
        protected string EndDate
        {
            get
            {
                if (_EndDate == null)
                {
                    _EndDate = QS("end");
                    if (_EndDate.Length > 0)
                    {
                        if (!Regex.Match(_EndDate, @"^\d{4}-\d{2}-\d{2}$").Success)
                        {
                            ShowMsgPage("成交结束日期错误。");
                            return null;
                        }
                        // The stored end date is moved one day forward so the "<=" filter on
                        // InputTime covers the whole chosen day. A chosen day N is stored as day
                        // N+1 in yyyy-MM-dd form, and GetEndDate reverses this for display.
                        if (_EndDate.Length > 0)
                        {
                            DateTime d = DateTime.Parse(_EndDate);
                            d = d.AddDays(1);                        //加上一天，转变成一天结束00:00
                            _EndDate = d.ToString("yyyy-MM-dd");
                        }
                    }
                }
                return _EndDate;
            }
        }

        private int? _OrderState = null;
        protected int OrderState
        {
            get
            {
                if (!_OrderState.HasValue)
                {
                    // A missing or non-numeric "state" value falls back to -1, the same -1 that
                    // appears as the default in the OrderState condition keys below.
                    _OrderState = ComUtls.ParseInt(QS("state"), -1);
                }
                return _OrderState.Value;
            }
        }

        private string _OrderType = null;
        protected string OrderType
        {
            get
            {
                if (_OrderType == null)
                {
                    // The value is lowercased before the check, so upper- and lower-case P, D and
                    // V all pass. As a result, BindObjects only needs lowercase cases.
                    _OrderType = QS("type").ToLower();
                    if (_OrderType.Length > 0)
                    {
                        if (!Regex.Match(_OrderType, @"^[PDV]$", RegexOptions.IgnoreCase).Success)
                        {
                            ShowMsgPage("订单状态错误。");
                            return null;
                        }
                    }
                }
                return _OrderType;
            }
        }

        protected void BindObjects()
        {
            // Only "d" selects direct orders. "p", "v", an empty type and the null returned for a
            // rejected type all go to product orders.
            switch (this.OrderType)
            {
                case "d":
                    BindDirectOrder();
                    break;
                case "v":
                case "p":
                default:
                    BindProductOrder();
                    break;
            }
        }

        private void BindDirectOrder()
        {
            // 分页设置
            PageSize = 10;

            // 基本属性
            TableName = "[tbOrderDirect]";
            // Clearing is needed because the condition list is shared base-page state. Every
            // filter is added whether or not its value is empty, and the UserName condition limits
            // the rows to the current member.
            SLSQLWhere.Clear();
            SLSQLWhere.Add("InputTime,char,,>=", this.StartDate);
            SLSQLWhere.Add("InputTime,char,,<=", this.EndDate);
            SLSQLWhere.Add("OrderNo,char,,=", this.OrderNo);
            SLSQLWhere.Add("OrderState,int,-1,=", this.OrderState);
            SLSQLWhere.Add("UserName,char,,=", OSession.Mem.Username);
            SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            SqlOrder = "[InputTime] DESC";

            // 字段
            ShowedFields = ComUtls.GetFields(false,
                tbOrderDirect._.OrderNo,
                tbOrderDirect._.ID,
                tbOrderDirect._.ActOrderAccount,
                tbOrderDirect._.ActPayMethod,
                tbOrderDirect._.ActTaxAccount,
                tbOrderDirect._.InputTime,
                tbOrderDirect._.isLock,
                tbOrderDirect._.OrderAccount,
                tbOrderDirect._.OrderState,
                tbOrderDirect._.PayState,
                tbOrder._.AdminRemark);

            // 查询（获取当前页的数据表格）
            DT = QueryTable();
            if (DT.Rows.Count > 0)
            {
                // Passing false skips the delivery lookups, so the two delivery columns stay empty
                // for direct orders.
                InitColumns(false);

                // 把获得的数据绑定Repeater上
                this.rptDirect.DataSource = DT;
                this.rptDirect.DataBind();
            }
            else
            {
                nodata.Visible = true;
            }

            // 设置分页
            MyTools.SetPager(this.pagerMain, this.RecordCountVariable, this.PageSize, this.PageIndex, this.SkinPath);

            // 释放资源
            DT.Dispose();
        }

        private void BindProductOrder()
        {
            // 分页设置
            PageSize = 10;

            // 基本属性
            TableName = "[tbOrder]";
            SLSQLWhere.Clear();
            SLSQLWhere.Add("InputTime,char,,>=", this.StartDate);
            SLSQLWhere.Add("InputTime,char,,<=", this.EndDate);
            SLSQLWhere.Add("OrderNo,char,,=", this.OrderNo);
            SLSQLWhere.Add("OrderState,int,-1,=", this.OrderState);
            SLSQLWhere.Add("UserName,char,,=", OSession.Mem.Username);
            SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            SqlOrder = "[InputTime] DESC";

            // 字段
            ShowedFields = ComUtls.GetFields(false,
                tbOrder._.OrderNo,
                    tbOrder._.ActConsumePoint,
                    tbOrder._.ActDeliveryFee,
                    tbOrder._.ActDeliveryMethod,
                    tbOrder._.ActGoodsAccount,
                tbOrder._.ID,
                    tbOrder._.ActOrderAccount,
                    tbOrder._.ActPayMethod,
                    tbOrder._.ActReturnPoint,
                    tbOrder._.ActTaxAccount,
                    tbOrder._.InputTime,
                    tbOrder._.isLock,
                    tbOrder._.OrderAccount,
                    tbOrder._.OrderState,
                    tbOrder._.DeliveryState,
                tbOrder._.PayState,
                tbOrder._.AdminRemark);

            // 查询（获取当前页的数据表格）
            DT = QueryTable();

            if (DT.Rows.Count > 0)
            {
                // Passing true also fills the delivery method and delivery state titles, which
                // only the product-order query selects columns for.
                InitColumns(true);

                // 把获得的数据绑定Repeater上
                this.rpt.DataSource = DT;
                this.rpt.DataBind();
            }
            else
            {
                nodata.Visible = true;
            }

            // 设置分页
            MyTools.SetPager(this.pagerMain, this.RecordCountVariable, this.PageSize, this.PageIndex, this.SkinPath);

            // 释放资源
            DT.Dispose();
        }

        private void BindOrderStates()
        {
            // DT briefly holds the cached order-state table here. Page_Load calls this before
            // BindObjects, which then replaces DT with the page of orders.
            DT = OCache.OrderStates;
            ComUtls.BindDataToDropDownList(this.ddlOrderStates, DT.DefaultView, "Title", "ID");
        }

        protected void InitColumns(bool initDeliveryState)
        {
            //增加列
            DT.Columns.Add(new DataColumn(PAYMENT_TITLE_COLUMN_NAME, typeof(string)));
            DT.Columns.Add(new DataColumn(DELIVERY_TITLE_COLUMN_NAME, typeof(string)));
            DT.Columns.Add(new DataColumn(ORDER_STATE_COLUMN_NAME, typeof(string)));
            DT.Columns.Add(new DataColumn(DELIVERY_STATE_COLUMN_NAME, typeof(string)));
            DT.Columns.Add(new DataColumn(PAYMENT_STATE_COLUMN_NAME, typeof(string)));

            // The lookup tables are fetched once, before the loop, rather than once per row.
            DataTable payStates = OCache.PaymentMethods;
            DataTable deliveryMethods = OCache.DeliveryMethods;

            foreach (DataRow RR in DT.Rows)
            {
                int payID = (int)RR[tbOrder._.ActPayMethod.Name];
                int orderState = (int)RR[tbOrder._.OrderState.Name];
                int payState = (int)RR[tbOrder._.PayState.Name];

                #region 订单状态及支付状态

                //设置订单状态
                string filter = "[ID]=" + payID;
                // Select with "[ID]=n" filters the cached payment methods in memory. A method id
                // that is not in the cache yields "unknown" instead of an error.
                DataRow[] found = payStates.Select(filter);
                string title;
                if (found.Length == 0)
                {
                    title = "unknown";
                }
                else
                {
                    title = found[0]["Title"].ToString();
                }
                RR[PAYMENT_TITLE_COLUMN_NAME] = title;
                RR[ORDER_STATE_COLUMN_NAME] = BLL.Order.GetOrderStateTitleByID(orderState);


                // Delivery values are read only when requested, because the direct-order query
                // does not select ActDeliveryMethod or DeliveryState.
                if (initDeliveryState)
                {
                    int deliveryID = (int)RR[tbOrder._.ActDeliveryMethod.Name];
                    int deliveryState = (int)RR[tbOrder._.DeliveryState.Name];

                    //设置配送状态
                    filter = "[ID]=" + deliveryID;
                    found = deliveryMethods.Select(filter);
                    if (found.Length == 0)
                    {
                        title = "unknown";
                    }
                    else
                    {
                        title = found[0]["Title"].ToString();
                    }
                    RR[DELIVERY_TITLE_COLUMN_NAME] = title;
                    RR[DELIVERY_STATE_COLUMN_NAME] = BLL.Order.GetDeliveryStateTitleByID(deliveryState);

                }
                //设置付款状态
                RR[PAYMENT_STATE_COLUMN_NAME] = BLL.Order.GetPaymentStateTitleByID(payState);

                #endregion
            }

        }

        protected string GetEndDate()
        {
            // This reverses the extra day that EndDate added, so a stored day N+1 is displayed as
            // the day N the member picked. When there is no end filter, today's date is shown
            // instead.
            if (this.EndDate.Length > 0)
            {
                DateTime d = ComUtls.ParseDateTime(EndDate);
                d = d.AddDays(-1);
                return d.ToString("yyyy-MM-dd");
            }
            else
            {
                return DateTime.Now.ToString("yyyy-MM-dd");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // 绑定用户分航
            this.uc_UserActions_1.CurrentPosition = "orders";
            this.uc_UserLoc_1.Add("会员中心", "/user/");
            this.uc_UserLoc_1.Add("我的订单", string.Empty);
            Title = "我的订单 - 会员中心";

            // 检测是否为页面请求
            if (IsPostBack)
            {
                return;
            }
            // 绑定订单状态
            BindOrderStates();
            //绑定记录
            BindObjects();
            // This runs after BindOrderStates has filled the list. When no state was requested it
            // uses the -1 default.
            ComUtls.SetSelectedItemByValue(this.ddlOrderStates, this.OrderState);
        }

        protected override int PermissionID { get { return -1; } }
    }
}
