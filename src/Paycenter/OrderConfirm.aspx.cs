/*
 * Confirms a checkout and turns the cart into a stored order. On the first load, BindObjects
 * builds the cart table through InitCartProduct, which picks member or list pricing, greets the
 * member and applies the one-promotion-item rule; it then binds the table and fills the totals in
 * InitNotify. btnNext_Click rebuilds the same table and, inside one transaction, deducts consumed
 * points with a wealth log, locks a coupon, and saves the order with one detail row per cart row.
 * After committing it sends mail, records the order number in the cart cookie and redirects to
 * payment. NCart, NCartProdDetail, DT and CardValue are shared state set by these steps.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.OEnum;
using IXTEZO.OEnum.Common;
using IXTEZO.Web.UserControls.Cart;
using IXTEZO.OConfig;


namespace IXTEZO.Web.Paycenter
{
    /// <summary>
    /// 购物结算页面代码
    /// </summary>
    public partial class OrderConfirm : UserPage
    {
        protected const string CLOSING_PRICE_COLUMN_TITLE = "__price__";
        /// <summary>
        /// The name of the bool column that InitSalePromotionProduct adds to DT; true marks the
        /// single row that got the promotion.
        /// </summary>
        protected const string SALE_PROMOTIN_COLUMN_TITLE = "SALE_PROMOTIN_COLUMN_TITLE";
        /// <summary>
        /// Stays -1 unless a cart row qualified for the promotion.
        /// </summary>
        protected int SalePromotionProductID = -1;
        protected string SalePromotionProductTitle = string.Empty;

        protected Field ClosingPriceField;
        protected bool HasSalePromotion;
        protected Cart NCart;
        protected CartProductDetail NCartProdDetail;
        /// <summary>
        /// The coupon face value, set only in btnNext_Click's coupon step; it stays 0 without a
        /// coupon, so the order total is not reduced.
        /// </summary>
        protected decimal CardValue;

        /// <summary>
        /// 绑定产品模型，并检查购物车产品是否存在。
        /// </summary>
        protected virtual void InitCartProduct()
        {
            // Cart.ProductCount is read statically, while NCart is the instance that
            // InitSalePromotionProduct uses to change quantities.
            NCart = new Cart();

            // An empty cart shows a message page and returns before DT or NCartProdDetail are
            // built.
            if (Cart.ProductCount == 0)
            {
                ShowMsgPage("<li>您的购物车里没有任何商品。</li><li>我们到<a href='/product'>产品中心</a>逛逛吧？！</li>", MessageType.Attention);
                return;
            }

            // Signed-in members get UserPrice and a greeting. A group discount below 1.0 is shown
            // times ten, so 0.85 is displayed as "8.50".
            if (BLL.Mem.CheckPassport())
            {
                this.ClosingPriceField = VW_Product._.UserPrice;
                tbUserGroup userGroupObj = DbSession.Default.Get<tbUserGroup>(tbUserGroup._.ID == OSession.Mem.GroupID);

                spAttrNotice.InnerHtml = "尊敬的<span class='sp_2'> " + OSession.Mem.Username + " </span>";

                if (userGroupObj != null)
                {
                    spAttrNotice.InnerHtml += "，您是我们的" + userGroupObj.Title;

                    if (userGroupObj.Discount < 1.0M)
                    {
                        spAttrNotice.InnerHtml += ",恭喜您购买我们的产品享有" + (userGroupObj.Discount * 10) + "折打折优惠。";
                    }
                }
            }
            else
            {
                this.ClosingPriceField = VW_Product._.Price;
            }

            // DT takes the detail's product table, whose helper columns (__attrs__, __quantity__,
            // __closing_price__, __subtotal__, __pidlist__) are read later when the order is
            // saved.
            NCartProdDetail = new CartProductDetail();
            this.DT = NCartProdDetail.ProductDataTable;

            // This must run after DT is assigned, because it adds a column to DT and may remove
            // rows from it.
            InitSalePromotionProduct();
        }

        /// <summary>
        /// Splits a comma list and parses each id, with bad text becoming 0. Each product it finds
        /// is appended as a grey link prefixed with "+"; unknown ids are skipped, so the result is
        /// empty when nothing matches.
        /// </summary>
        public string GetPIdListProducts(string pidlist)
        {
            StringBuilder sber = new StringBuilder();
            string[] pids = pidlist.Split(',');
            foreach (string pid in pids)
            {
                VW_Product prodobj = DbSession.Default.Get<VW_Product>(VW_Product._.ID == ComUtls.ParseInt(pid, 0));
                if (prodobj != null)
                {
                    sber.Append("&nbsp;&nbsp;+<a style='color:#c0c0c0' target='_blank' href='" + prodobj.PageURL + "'>" + prodobj.Title + "</a>");
                }
            }
            return sber.ToString();
        }

        /// <summary>
        /// Only one product from the configured promotion column may be bought per order. The first
        /// such row qualifies when goods plus delivery fee reach SalesPromotionLowerAmount: it is
        /// marked true, its cart quantity is capped and the promotion fields are set. Every later
        /// promotion row, or every promotion row when the total is too low, gets cart quantity 0
        /// and is queued for removal. Example: with a threshold of 100, goods of 90 plus a fee of
        /// 15 give 105, so the first promotion row is kept.
        /// </summary>
        protected virtual void InitSalePromotionProduct()
        {
            DT.Columns.Add(new DataColumn(
                SALE_PROMOTIN_COLUMN_TITLE,
                typeof(bool)));

            int column_id = OConfig.GlobalConfig.Product.SalesPromotionProductColumnID;
            bool applyed = false; // 用于标识是否满足促销使用条件
            // Computed once before the loop, so the quantity changes made inside it do not move
            // the threshold test.
            decimal all_goods_amount = NCartProdDetail.Amount + OCookie.Cart.DeliveryFee;

            List<DataRow> removeRowList = new List<DataRow>();

            foreach (DataRow row in DT.Rows)
            {
                // These casts require int and string values in these columns.
                int columnid = (int)row[VW_Product._.ColumnID.Name];
                int product_id = (int)row[VW_Product._.ID.Name];
                string prodttitle = (string)row[VW_Product._.Title.Name];
                string attrs = (string)row["__attrs__"];
                CartProduct cartProduct = NCart.Get(product_id, attrs);

                if (columnid == column_id)
                {
                    if (applyed)
                    {
                        //一单只能购买一件有促销活动的产品
                        NCart.Add(product_id, 0);

                        removeRowList.Add(row);
                    }
                    else if (all_goods_amount < OConfig.GlobalConfig.Product.SalesPromotionLowerAmount)
                    {
                        //购物车产品总金额不可能满足促销条件
                        NCart.Add(product_id, 0);

                        removeRowList.Add(row);

                        continue;
                    }
                    else
                    {
                        // NCart.Add is called with 1 only when the cart holds more than one of
                        // this product.
                        if (cartProduct.Quantity > 1)
                        {
                            NCart.Add(product_id, 1); //设置母产品购物数量为1
                        }

                        row[SALE_PROMOTIN_COLUMN_TITLE] = true;
                        applyed = true;
                        HasSalePromotion = true;
                        SalePromotionProductID = product_id;
                        SalePromotionProductTitle = prodttitle;
                    }
                }
                else
                {
                    row[SALE_PROMOTIN_COLUMN_TITLE] = false;
                }
            }

            //删除多出来的促销产品记录
            for (int i = 0; i < removeRowList.Count; i++)
            {
                // Rows are removed after the loop because removing them while enumerating DT.Rows
                // would break the foreach.
                this.DT.Rows.Remove(removeRowList[i]);
            }
        }

        /// <summary>
        /// 绑定购物产品到UI
        /// </summary>
        protected virtual void BindObjects()
        {
            InitCartProduct();

            // The promotion pass can remove every row; in that case the cart is emptied and a
            // message page is shown.
            if (DT.Rows.Count == 0)
            {
                Cart.EmptyCart();
                ShowMsgPage("购物车里无有效产品。", MessageType.Attention);
                return;
            }

            this.rpt.DataSource = DT;
            this.rpt.DataBind();

            //页面附加说明绑定
            InitNotify();
        }

        /// <summary>
        /// Payable amount = goods + delivery fee - coupon value, floored at zero; for example 80 +
        /// 10 - 100 = -10 becomes 0. The coupon value comes from the SN prefix stored in the cart
        /// cookie.
        /// </summary>
        protected virtual void InitNotify()
        {
            decimal cardval = BLL.Card.GetCartValueByPrefix(OCookie.Cart.CardSn);
            decimal amount = NCartProdDetail.Amount + OCookie.Cart.DeliveryFee - cardval;

            if (amount < 0)
            {
                amount = 0;
            }

            string html = divAmount.InnerHtml;
            // The token is spelled "{$amout$}" so that it matches the template.
            html = html.Replace("{$amout$}", amount.ToString("f2"))
                .Replace("{$prod_amount$}", NCartProdDetail.Amount.ToString("f2"))
                .Replace("{$delivery_fee$}", OCookie.Cart.DeliveryFee.ToString("f2"))
                .Replace("{$card_denomination$}", ((cardval > 0) ? ("-￥" + cardval.ToString("f2")) : "无"));

            divAmount.InnerHtml = html;

            this.pPoint.InnerHtml = pPoint.InnerHtml.Replace("{$point$}", NCartProdDetail.ConsumePoint.ToString());
            this.pReturnPoint.InnerHtml = pReturnPoint.InnerHtml.Replace("{$return_point$}", NCartProdDetail.ReturnPoint.ToString());

            // The promotion control receives the same sum without the zero floor, so it can be
            // negative.
            this.uc_SalePromotion_1.Amount = NCartProdDetail.Amount + OCookie.Cart.DeliveryFee - cardval;
        }

        protected void btnNext_Click(object sender, EventArgs e)
        {
            // The sign-in state is captured once and later decides whether point consumption is
            // allowed.
            bool hasLogined = BLL.Mem.CheckPassport();
            string username = OSession.Mem.Username;


            #region 页面验证

            // An invalid delivery method stops here with a message box, before anything is
            // written.
            NWhere = tbDeliveryMethod._.ID == OCookie.Cart.DeliveryMethodID;
            tbDeliveryMethod deliveryMethodObj = Get<tbDeliveryMethod>(NWhere);

            if (deliveryMethodObj == null)
            {
                base.ShowMsgBox("配送方式无效。", MessageType.Attention);
                return;
            }

            // The cookie's fee is refreshed from the database before InitCartProduct runs, so the
            // promotion threshold and the totals use the current price.
            OCookie.Cart.DeliveryFee = deliveryMethodObj.Price;

            NWhere = tbPayMethod._.ID == OCookie.Cart.PaymentMethodID;
            tbPayMethod payMethodObj = Get<tbPayMethod>(NWhere);

            // The cart table is rebuilt on this postback, which applies the promotion rules again
            // before the amount is stored in the cookie.
            InitCartProduct();
            OCookie.Cart.ProductAomount = NCartProdDetail.Amount;

            #endregion


            #region 保存数据到数据源

            string ordertype = "P";
            // The "P" order number is created before the transaction and is reused for the coupon,
            // the order and each detail row.
            string orderSn = BLL.Order.GetOrderSn(ordertype);

            // Every write until Commit goes through dbTran; any exception thrown below rolls all
            // of it back in the catch.
            DbTran dbTran = DbSession.Default.BeginTran();

            try
            {
                DateTime nowTime = DateTime.Now;

                #region 统计产品积分，并修改个人积分

                // Point checks: a guest whose order needs points, or a member with too few points,
                // gets an exception whose text becomes the message box.
                int consumePoint = NCartProdDetail.ConsumePoint;
                int userWealth = OSession.Mem.User.UserWealth;

                if (consumePoint > 0)
                {
                    if (!hasLogined)
                    {
                        throw new Exception(string.Format("本次订单需要消耗积分 {0} 点，但您现在未登录，购物结算中止。", consumePoint));
                    }

                    if (consumePoint > userWealth)
                    {
                        throw new Exception(
                            string.Format("本次订单需要消耗积分 {0} 点，但您现在可消费的积分是 {1} 点，不足本次订单所需积分，购物结算中止。",
                                          consumePoint, userWealth));
                    }

                    #region 更新账户余额

                    // The balance is read inside the transaction before and after the UPDATE so
                    // the log can record both; for example 500 before and a consumption of 120
                    // give From 500, To 380 and Point -120.
                    object objUserWealthFrom = dbTran.From<tbUser>().Select(tbUser._.UserWealth).Where(tbUser._.UserName == username).ToScalar();
                    if (objUserWealthFrom == null) throw new Exception("数据异常。");

                    int UserWealthFrom = (int)objUserWealthFrom;

                    // 更新账户余额
                    string sql = string.Format("UPDATE tbUser SET [UserWealth]=[UserWealth]-{0} WHERE [UserName]='{1}'",
                        consumePoint, (username ?? string.Empty).Replace("'", "''"));

                    dbTran.Excute(sql);

                    #endregion


                    #region 财政日志-消费积分

                    object objUserWealthTo = dbTran.From<tbUser>()
                                                .Select(tbUser._.UserWealth)
                                                .Where(tbUser._.UserName == username).ToScalar();
                    if (objUserWealthTo == null) throw new Exception("数据异常。");
                    int UserWealthTo = (int)objUserWealthTo;

                    tbUserWealthLog wlogObj = new tbUserWealthLog();
                    wlogObj.ColumnID = 7;
                    wlogObj.Enable = true;
                    wlogObj.InputTime = DateTime.Now;
                    wlogObj.OrderID = 50;
                    wlogObj.Remark = "购物消耗积分";
                    wlogObj.Username = username;
                    wlogObj.UserWealthForm = UserWealthFrom;
                    wlogObj.UserWealthTo = UserWealthTo;
                    wlogObj.Point = -consumePoint;
                    dbTran.Save<tbUserWealthLog>(wlogObj);
                    #endregion
                }

                #endregion


                #region 使用优惠券

                // An empty coupon password skips the whole coupon step, and CardValue stays 0.
                string cardpwd = OCookie.Cart.CardPassword;

                if (cardpwd.Length > 0)
                {
                    #region 优惠券有效性验证
                    WhereClip w = tbCard._.Password == cardpwd;
                    tbCard cardObj = Get<tbCard>(w);

                    if (cardObj == null)
                    {
                        throw new Exception("优惠券不存在，请检查您输入的密码是否正确。");
                    }

                    // A disabled or locked coupon throws, which also undoes the point deduction
                    // made above in the same transaction.
                    if (cardObj.Enable == false)
                    {
                        throw new Exception("优惠券不可用，请联系网站管理员。");
                    }
                    if (cardObj.Lock == true)
                    {
                        throw new Exception("优惠券已被使用，不可重复使用。");
                    }
                    #endregion

                    // Uses the same prefix lookup that InitNotify applies to the cookie's CardSn.
                    CardValue = BLL.Card.GetCartValueByPrefix(cardObj.SN);

                    #region 卡券日志
                    // Locking the coupon and binding it to this order number makes the Lock check
                    // above reject any later use.
                    cardObj.ActiveTime = nowTime;
                    cardObj.Lock = true;
                    cardObj.OrderNo = orderSn;
                    cardObj.UserName = OSession.Mem.Username;

                    cardObj.Attach();
                    dbTran.Save<tbCard>(cardObj);

                    tbCardLog logObj = new tbCardLog();
                    logObj.AdminRemark = string.Empty;
                    logObj.CardNo = cardObj.SN;
                    logObj.Enable = true;
                    logObj.Flag = true;
                    logObj.InputTime = nowTime;
                    logObj.Mphone = cardObj.MPhone;
                    logObj.OrderID = 50;
                    logObj.OrderNo = orderSn;
                    logObj.UserName = OSession.Mem.Username;
                    dbTran.Save<tbCardLog>(logObj);
                    #endregion
                }

                #endregion


                #region 提交保存订单记录

                // Order total = goods + delivery price - coupon, floored at zero; for example 200
                // + 10 - 50 = 160.
                decimal orderAmount = NCartProdDetail.Amount + deliveryMethodObj.Price - CardValue;

                if (orderAmount < 0)
                {
                    orderAmount = 0;
                }

                tbOrder orderObj = new tbOrder();
                orderObj.ActConsumePoint = NCartProdDetail.ConsumePoint;
                orderObj.ActDeliveryFee = deliveryMethodObj.Price;
                orderObj.ActDeliveryMethod = deliveryMethodObj.ID;
                orderObj.ActGoodsAccount = NCartProdDetail.Amount;
                orderObj.ActOrderAccount = orderAmount;
                orderObj.ActPayMethod = payMethodObj.ID;
                orderObj.ActReturnPoint = NCartProdDetail.ReturnPoint;
                orderObj.ConsumePoint = NCartProdDetail.ConsumePoint;
                orderObj.DeliveryFee = deliveryMethodObj.Price;
                // DeliveryState starts at 1; EndingConfirm later sets it to 5 when the member
                // confirms receipt.
                orderObj.DeliveryState = 1;
                orderObj.Enable = true;
                orderObj.EndingColumn = -1;
                orderObj.EndingRemark = string.Empty;
                orderObj.GoodsAccount = NCartProdDetail.Amount;
                orderObj.InputTime = nowTime;
                orderObj.isLock = false;
                orderObj.OrderAccount = orderAmount;
                orderObj.OrderNo = orderSn;
                orderObj.OrderState = 1;
                orderObj.PayMethod = payMethodObj.ID;
                orderObj.PayState = 2;
                orderObj.ReturnPoint = NCartProdDetail.ReturnPoint;
                orderObj.UserName = OSession.Mem.Username;
                // The free-text address fields are HTML-encoded before storage, while the zip
                // code, phones and email are stored as given.
                orderObj.UserRemark = HttpUtility.HtmlEncode(OCookie.Cart.ShipTo.OrderRef);
                orderObj.ZipCode = OCookie.Cart.ShipTo.ZipCode;
                orderObj.Province = HttpUtility.HtmlEncode(OCookie.Cart.ShipTo.Province);
                orderObj.Phone = OCookie.Cart.ShipTo.Tel;
                orderObj.ChnName = HttpUtility.HtmlEncode(OCookie.Cart.ShipTo.Consignee);
                orderObj.Address = HttpUtility.HtmlEncode(OCookie.Cart.ShipTo.Address);
                orderObj.City = HttpUtility.HtmlEncode(OCookie.Cart.ShipTo.City);
                orderObj.Email = OCookie.Cart.ShipTo.Email;
                orderObj.InvoiceTitle = HttpUtility.HtmlEncode(OCookie.Cart.ShipTo.InvoiceTitle);
                orderObj.MPhone = OCookie.Cart.ShipTo.Mobile;
                orderObj.NeedInvoice = OCookie.Cart.ShipTo.NeedInvoice;

                // "f0" drops the decimals, so a coupon value of 50.00 is recorded as "50".
                if (CardValue > 0)
                {
                    orderObj.AdminRemark = string.Format("使用优惠券：{0}\r\n优惠券面额：{1}",
                        OCookie.Cart.CardSn, this.CardValue.ToString("f0"));
                }
                else
                {
                    orderObj.AdminRemark = string.Empty;
                }


                orderObj.DomainName = string.Empty;
                orderObj.EKN = string.Empty;
                orderObj.ESN = string.Empty;
                orderObj.EUN = string.Empty;
                orderObj.ActTaxAccount = 0;
                orderObj.TaxAccount = 0;
                orderObj.CardNo = "";

                int affectedRows = dbTran.Save<tbOrder>(orderObj);

                // A save that reports less than one affected row is turned into an exception so
                // the transaction rolls back.
                if (affectedRows < 1)
                {
                    throw new Exception("订单保存失败，请稍候重试。");
                }



                // One detail row is saved for each remaining cart row. OrderID holds the order
                // number, which is what EndingConfirm filters on. __closing_price__ becomes
                // UserPrice and __subtotal__ becomes PriceSum.
                foreach (DataRow row in DT.Rows)
                {
                    int product_id = (int)row["ID"];
                    string product_name = (string)row["Title"];
                    decimal product_price = (decimal)row[VW_Product._.Price.Name];
                    decimal product_closing_price = (decimal)row["__closing_price__"];
                    int product_num = (int)row["__quantity__"];

                    tbOrderDetail orderdetailObj = new tbOrderDetail();
                    orderdetailObj.Enable = true;
                    orderdetailObj.InputTime = nowTime;
                    orderdetailObj.Num = product_num;
                    orderdetailObj.OrderID = orderSn;
                    orderdetailObj.PriceSum = (decimal)row["__subtotal__"];
                    orderdetailObj.ProductID = product_id;
                    orderdetailObj.ProductName = product_name;
                    orderdetailObj.ProductPrice = product_price;
                    orderdetailObj.ShortDesc = row["__attrs__"].ToString();
                    orderdetailObj.UserPrice = product_closing_price;
                    orderdetailObj.PackageIDs = row["__pidlist__"].ToString();
                    // Bundle prices are worked out by GetPackagePrices; an exception there also
                    // rolls back the whole order.
                    orderdetailObj.PackagePrices = GetPackagePrices(row["__pidlist__"].ToString());

                    int row_affect = dbTran.Save<tbOrderDetail>(orderdetailObj);

                    if (row_affect < 1)
                    {
                        throw new Exception("订单产品详细保存失败，请稍候重试。");
                    }
                }

                // Close is also called in finally, so it runs twice on success.
                dbTran.Commit();
                dbTran.Close();
            #endregion

                // 邮件通知
                #region 邮件通知
                try
                {
                    // Mail errors are logged and swallowed here, so a committed order is never
                    // rolled back because a notice failed.
                    this.Notice(orderSn, nowTime, orderObj);
                }
                catch (Exception mailExp)
                {
                    global::Log.Error(mailExp);
                }
                #endregion


                // 订单状态转向
                OCookie.Cart.OrderSn = orderSn;
                // The order number and step are stored in the cookie for the payment page.
                OCookie.Cart.CurrentStep = CartStep.OrderConfirmOK;

                // The cart is emptied unless the app setting "OrderConfirmClearCart" is exactly
                // "false".
                if (!NVEngine.Tools.NewTools.GetAppWebConfig("OrderConfirmClearCart").Equals("false"))
                {
                    Cart.EmptyCart();
                }

                Response.Redirect(string.Format("PaymentNotify.aspx?no={0}", orderSn));
            }
            catch (Exception exp)
            {
                // Logs the error, rolls back and shows the exception text, which is how the
                // validation messages above reach the user.
                global::Log.Error(exp);
                dbTran.Rollback();
                this.ShowMsgBox(exp.Message, MessageType.Attention);
            }
            finally
            {
                dbTran.Close();
            }
            #endregion
        }


        /// <summary>
        /// Sends the buyer's confirmation mail built from DT to the ship-to email; the admin copy
        /// is sent only when the global setting is on.
        /// </summary>
        protected virtual void Notice(string orderSn, DateTime nowTime, tbOrder orderObj)
        {
            //1. 订单确认邮件
            BLL.Order.SendOrderBuiltMailNotify(DT, OCookie.Cart.ShipTo.Email, orderSn, nowTime);

            //2. 订单确认邮件（给管理员）
            if (OConfig.GlobalConfig.SendingOrderBuiltMailNotifyToAdmin)
            {
                BLL.Order.SendOrderBuiltMailNotifyToAdmin(orderObj);
            }
        }

        /// <summary>
        /// Returns comma-joined prices only when the list has more than one id. Example: "12,15"
        /// gives "price12,price15". An empty list splits to one empty entry, so it returns an empty
        /// string, as a single id does.
        /// </summary>
        protected virtual string GetPackagePrices(string PIdList)
        {
            string Price = string.Empty;
            string[] ids = PIdList.Split(',');

            // After the first id, every later price is preceded by a comma.
            bool shouldSpit = false;

            if (ids.Length > 1)
            {
                foreach (string id in ids)
                {
                    int productID = ComUtls.ParseInt(id, 0);

                    if (shouldSpit)
                    {
                        Price = Price + "," + this.GetPrice(productID);
                    }
                    else
                    {
                        Price = this.GetPrice(productID);
                    }

                    shouldSpit = true;
                }
            }
            return Price;
        }

        /// <summary>
        /// An unknown product throws, which inside btnNext_Click rolls back the order. Products
        /// with EnablePackage set return their PackagePrice text from CustomerFields, read with
        /// "$$" and "||" as separators. Otherwise a signed-in member gets list price times the
        /// group discount (100 × 0.85 gives "85.00"), and a guest gets the list price to two
        /// decimals.
        /// </summary>
        protected virtual string GetPrice(int ID)
        {
            string price = string.Empty;
            IXTEZO.Entities.VW_Product prodObj = DbSession.Default.Get<IXTEZO.Entities.VW_Product>(IXTEZO.Entities.VW_Product._.ID == ID);

            if (prodObj == null)
            {
                throw new NullReferenceException("不是有效产品.");
            }

            IXTEZO.BLL.KV kvObj = new IXTEZO.BLL.KV("$$", "||", prodObj.CustomerFields);
            bool isPackage = ComUtls.ParseBool(kvObj.GetValue("EnablePackage"), false);

            if (isPackage)
            {
                price = kvObj.GetValue("PackagePrice");
            }
            else if(BLL.Mem.CheckPassport())
            {
                IXTEZO.Entities.tbUserGroup group = DbSession.Default.Get<IXTEZO.Entities.tbUserGroup>(IXTEZO.Entities.tbUserGroup._.ID == IXTEZO.OSession.Mem.GroupID);
                decimal discount = prodObj.Price * group.Discount;
                price = discount.ToString("f2");
            }
            else
            {
                price = prodObj.Price.ToString("f2");
            }

            return price;
        }

        protected virtual void btnPre_Click(object sender, EventArgs e)
        {
            // Steps the cart back to payment-method selection before redirecting there.
            OCookie.Cart.CurrentStep = CartStep.SelectPaymethod;
            Response.Redirect("Paymethod.aspx", true);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Loc_1.Add("订单确认");
            AddStyle("paycenter", "/Skins/Default/Paycenter.css");

            // Postbacks skip binding; btnNext_Click rebuilds the cart data itself.
            if (IsPostBack) return;

            BindObjects();
        }
    }
}
