/*
 * Runs the last step of the mobile checkout: it shows the order for confirmation and, on submit,
 * turns the cart held in the cookie into a saved order. On first load it needs delivery and
 * payment titles in the cart cookie. BindObjects then fills DT from the cart, keeps at most one
 * promotional product, binds the repeater and fills the amount placeholders. On submit it rebuilds
 * the same table. Inside one database transaction it deducts any points the cart needs, locks a
 * coupon card if a password was entered, and saves the order with one detail row per remaining
 * table row. After commit it mails notices, stores the order number and step in the cookie, may
 * empty the cart and redirects to the payment notice page; InitCartProduct must run first because
 * every later step reads NCart, NCartProdDetail and DT.
 */
using System;

using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Text;

using IXTEZO;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.OEnum;
using IXTEZO.OEnum.Common;
using System.Collections.Generic;
using BlueCrystal.Data;
using IXTEZO.Web.Mobile.Paycente;

namespace IXTEZO.Web.Mobile.Paycenter
{
	/// <summary>
	/// OrderConfirm 的摘要说明。
	/// </summary>
	public class OrderConfirm :MobileUserPage,IRequiresSessionState
	{	
		protected const string CLOSING_PRICE_COLUMN_TITLE="__price__";
		/// <summary>
		/// Name of the boolean column added to DT; it is true only on the one promotional row that
		/// is kept and false on every other row.
		/// </summary>
		protected const string SALE_PROMOTIN_COLUMN_TITLE="SALE_PROMOTIN_COLUMN_TITLE";
		/// <summary>
		/// Set to the product ID of the kept promotional row; stays -1 when no promotional row
		/// qualifies.
		/// </summary>
		protected int SalePromotionProductID=-1;
		protected string SalePromotionProductTitle=string.Empty;

		protected System.Web.UI.WebControls.Repeater rpt;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divAmount;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spAttrNotice;
		protected System.Web.UI.WebControls.Button btnPre;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.HtmlControls.HtmlForm aspnetForm;

		/// <summary>
		/// Price column used as the closing price: the member price when a passport check passes,
		/// the list price otherwise.
		/// </summary>
		protected Field ClosingPriceField;
		/// <summary>
		/// Becomes true once a promotional row qualifies in InitSalePromotionProduct; it is never
		/// reset within a request.
		/// </summary>
		protected bool HasSalePromotion;

		protected Cart NCart;
		protected CartProductDetail NCartProdDetail;
		/// <summary>
		/// Face value of the coupon locked in btnNext_Click; stays zero when the cookie holds no
		/// card password, so the order total then gets no deduction.
		/// </summary>
		protected decimal CardValue;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get{
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}
		protected ASP.global_asax ApplicationInstance
		{
			get{
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		}

		/// <summary>
		/// Always false, whatever the visitor's state; code here that needs a login calls
		/// Mem.CheckPassport instead.
		/// </summary>
		public override bool IsLogin
		{
			get
			{
				//游客下单？
				return false;
			}
		}

		/// <summary>
		/// Creates NCart and shows a message page when the cart is empty. Otherwise it picks
		/// ClosingPriceField and builds the member greeting, then loads DT from a new
		/// CartProductDetail and runs the promotion pass. On an empty cart it returns before
		/// NCartProdDetail and DT are assigned.
		/// </summary>
		protected virtual void InitCartProduct()
		{
			NCart=new Cart();
			if(IXTEZO.Cart.ProductCount==0)
			{
                ShowMsgPage("<li>您的购物车里没有任何商品。</li><li>我们到<a href='/product'>产品中心</a>逛逛吧？！</li>", MessageType.Information);
				return;
			}

			if(IXTEZO.BLL.Mem.CheckPassport())
			{
				ClosingPriceField=VW_Product._.UserPrice;
				tbUserGroup group=DbSession.Default.Get<tbUserGroup>(tbUserGroup._.ID==OSession.Mem.GroupID);
				spAttrNotice.InnerHtml="尊敬的<span class='sp_2'> "+OSession.Mem.Username+" </span>";
				if(group!=null)
				{
					spAttrNotice.InnerHtml+="，您是我们的"+group.Title;
					// Discount is shown multiplied by ten, so a group discount of 0.85 appears as
					// 8.50 in the text; groups at 1 or above get no discount sentence.
					if(group.Discount<1)
					{
						spAttrNotice.InnerHtml+=",恭喜您购买我们的产品享有"+group.Discount*10+"折打折优惠。";
					}
				}
			}
			else
			{
				ClosingPriceField=VW_Product._.Price;
			}

			NCartProdDetail=new CartProductDetail();
            DT = NCartProdDetail.ProductDataTable;
            InitSalePromotionProduct();
		}
        /// <summary>
        /// 获取主配
        /// </summary>
        public string GetPIdListProducts(string pidlist)
        {
            // Turns a comma-separated ID list into a run of '+' links, one for each ID that
            // resolves to a product. IDs that don't parse become 0, and IDs with no product are
            // skipped, so an empty list or one with no valid IDs gives an empty string. Each ID
            // costs one database lookup.
            StringBuilder builder = new StringBuilder();
            string[] arrList = pidlist.Split(',');
            foreach (string tmp in arrList)
            {
                VW_Product product = DbSession.Default.Get<VW_Product>(VW_Product._.ID == ComUtls.ParseInt(tmp, 0));
                if (product != null)
                {
                    builder.Append("&nbsp;&nbsp;+<a style='color:#c0c0c0' target='_blank' href='" + product.PageURL + "'>" + product.Title+ "</a>");
                }
            }

            return builder.ToString();
        }
        /// <summary>
        /// Keeps at most one cart row from the configured promotion column, and only when goods
        /// plus delivery fee reach SalesPromotionLowerAmount. Example: two promotion rows with the
        /// amount above the threshold: the first is flagged true and capped to one unit, the second
        /// is dropped from DT and added to NCart with quantity 0. Below the threshold both are
        /// dropped.
        /// </summary>
        protected virtual void InitSalePromotionProduct()
		{
			DT.Columns.Add(new DataColumn(SALE_PROMOTIN_COLUMN_TITLE,typeof(bool)));
			int colID=OConfig.GlobalConfig.Product.SalesPromotionProductColumnID;
			bool first=false;
			// The delivery fee counts toward the threshold, so it is read from the cookie, where
			// the earlier step or btnNext_Click stored it.
			decimal amount=NCartProdDetail.Amount+OCookie.Cart.DeliveryFee;
			// Rows are collected here and removed after the loop, because removing them from
			// DT.Rows during the foreach would throw.
			List<DataRow> removeRows=new List<DataRow>();
			foreach(DataRow row in DT.Rows)
			{
				int rowColID=(int)row[VW_Product._.ColumnID.Name];
				int productID=(int)row[VW_Product._.ID.Name];
				string title=(string)row[VW_Product._.Title.Name];
                string attr = (string)row["__attrs__"];
                CartProduct tmpPro = NCart.Get(productID, attr);

				if(rowColID==colID)
				{
					if(first)
					{
						NCart.Add(productID,0,string.Empty,string.Empty);
						removeRows.Add(row);
					}
					else
					{
						if(amount<OConfig.GlobalConfig.Product.SalesPromotionLowerAmount)
						{
							NCart.Add(productID,0,string.Empty,string.Empty);
							removeRows.Add(row);
						}
						else
						{
							// NCart.Add with 1 is called only when the cart holds more than one
							// unit; the row's own quantity and subtotal columns in DT are not
							// changed here.
							if(tmpPro.Quantity>1)
							{
								NCart.Add(productID,1,string.Empty,string.Empty);
							}
							row[SALE_PROMOTIN_COLUMN_TITLE]=true;
							first=true;
							HasSalePromotion=true;
							SalePromotionProductID=productID;
							SalePromotionProductTitle=title;
						}
					}
				}
				else
				{
					row[SALE_PROMOTIN_COLUMN_TITLE]=false;
				}
			}
			for(int i=0;i<removeRows.Count;i++)
			{
				DT.Rows.Remove(removeRows[i]);
			}
		}
		/// <summary>
		/// If promotion filtering leaves no rows, the whole cart is emptied and a message is shown
		/// instead of binding the repeater.
		/// </summary>
		protected virtual void BindObjects()
		{
			InitCartProduct();
			if(DT.Rows.Count==0)
			{
				IXTEZO.Cart.EmptyCart();
				ShowMsgPage("购物车里无有效产品。",MessageType.Information);
				return;
			}

			rpt.DataSource =DT;
			rpt.DataBind();
			InitNotify();
		}
		/// <summary>
		/// Replaces the placeholders in divAmount's markup with totals formatted to two decimals.
		/// Example: goods 120.00, delivery 10.00 and a coupon worth 50 give 80.00 to pay; a coupon
		/// worth 200 would go below zero and is clamped to 0.00. With no coupon value the coupon
		/// placeholder gets fixed text.
		/// </summary>
		protected virtual void InitNotify()
		{
			// Here the coupon value comes from the card serial stored in the cookie; btnNext_Click
			// instead reads it from the card found by password.
			decimal cardValue=BLL.Card.GetCartValueByPrefix(OCookie.Cart.CardSn);
			decimal orderAmount=NCartProdDetail.Amount+OCookie.Cart.DeliveryFee-cardValue;
			if(orderAmount <0)
				orderAmount=0;

			string html=divAmount.InnerHtml;

			html=html.Replace("{$amout$}", orderAmount.ToString("f2")).Replace("{$prod_amount$}", NCartProdDetail.Amount.ToString("f2")).Replace("{$delivery_fee$}",OCookie.Cart.DeliveryFee.ToString("f2")).Replace("{$card_denomination$}",cardValue>0? "-￥"+cardValue.ToString("f2") :"无");

			divAmount.InnerHtml=html;
		}
		/// <summary>
		/// Any exception thrown inside the try, including the point and coupon checks, rolls back
		/// the transaction and is shown to the user as a message box, so those throws end checkout
		/// with a readable reason.
		/// </summary>
		protected void btnNext_Click(object sender, System.EventArgs e)
		{
            bool bCheck = Mem.CheckPassport();
            string username = OSession.Mem.Username;
            NWhere = tbDeliveryMethod._.ID == OCookie.Cart.DeliveryMethodID;
            tbDeliveryMethod delivery = Get<tbDeliveryMethod>(NWhere);
			if(delivery == null)
			{
				ShowMsgBox("配送方式无效。",MessageType.Information);
				return;
			}
			// The fee is written back to the cookie before InitCartProduct, because the promotion
			// threshold there reads OCookie.Cart.DeliveryFee.
			OCookie.Cart.DeliveryFee=delivery.Price;
            NWhere = tbPayMethod._.ID == OCookie.Cart.PaymentMethodID;
            tbPayMethod payMethod = Get<tbPayMethod>(NWhere);
			// Rebuilds the cart and the promotion filtering, since the fields set during the first
			// load are not kept across requests.
			InitCartProduct();

			OCookie.Cart.ProductAomount=NCartProdDetail.Amount;
			string sn="P";
			// The order number is fetched before the transaction starts so that the card, both
			// logs and every detail row can carry it.
			string orderSn=BLL.Order.GetOrderSn(sn);
			DbTran tran=DbSession.Default.BeginTran();
			try
			{
				DateTime time=DateTime.Now;

				//消耗积分控制------------------------------------------------------
				int consumePoint=NCartProdDetail.ConsumePoint;
				int userWealth=OSession.Mem.User.UserWealth;
				// Points are checked and deducted only when the cart needs some; a logged-out
				// visitor, or a balance below the cost, ends checkout here.
				if(consumePoint>0)
				{
                    if (!bCheck)
					{
						throw new Exception(string.Format("本次订单需要消耗积分 {0} 点，但您现在未登录，购物结算中止。",consumePoint.ToString()));
					}
					if(consumePoint >userWealth)
					{
						throw new Exception(string.Format("本次订单需要消耗积分 {0} 点，但您现在可消费的积分是 {1} 点，不足本次订单所需积分，购物结算中止。",consumePoint.ToString(),userWealth.ToString()));
					}	
					// The balance is read before and after the decrement inside the same
					// transaction, so the log records the actual old and new values.
					object objWealthOld=tran.From<tbUser>().Select(tbUser._.UserWealth).Where(tbUser._.UserName==username).ToScalar();
					if(objWealthOld==null)
					{
						throw new Exception("数据异常。");
					}
					int oldWealth=(int)objWealthOld;

					// Single quotes in the user name are doubled because the name sits inside a
					// quoted SQL literal.
					tran.Excute(string.Format("UPDATE tbUser SET [UserWealth]=[UserWealth]-{0} WHERE [UserName]='{1}'",consumePoint,(username ?? string.Empty).Replace("'","''")));
					objWealthOld=tran.From<tbUser>().Select(tbUser._.UserWealth).Where(tbUser._.UserName==username).ToScalar();
					if(objWealthOld==null)
					{
						throw new Exception("数据异常。");
					}
					int newWealth=(int)objWealthOld;

					tbUserWealthLog log=new tbUserWealthLog();
					log.ColumnID=7;
					log.Enable=true;
					log.InputTime=DateTime.Now;
					log.OrderID=50;
					log.Remark="购物消耗积分";
					log.Username=username;
					log.UserWealthForm=oldWealth;
					log.UserWealthTo=newWealth;
					log.Point=-consumePoint;

					tran.Save(log);
				}
				//点卡的使用状态改变------------------------------------------------------
				string cardPassword=OCookie.Cart.CardPassword;
				// A non-empty password means a coupon was entered; the card must exist, be enabled
				// and not yet be locked, or the order is aborted.
				if(cardPassword.Length>0)
				{
					WhereClip whereCard=tbCard._.Password==cardPassword;
                    tbCard card = Get<tbCard>(whereCard);
					if(card==null)
					{
						throw new Exception("优惠券不存在，请检查您输入的密码是否正确。");
					}
					if(!card.Enable)
					{
						throw new Exception("优惠券不可用，请联系网站管理员。");
					}
					if(card.Lock)
					{
						throw new Exception("优惠券已被使用，不可重复使用。");
					}
					CardValue=BLL.Card.GetCartValueByPrefix(card.SN);

					// Locking the card and stamping it with this order number marks it as used, so
					// a later order with the same password fails the Lock check.
					card.ActiveTime=time;
					card.Lock=true;
					card.OrderNo=orderSn;
					card.UserName=OSession.Mem.Username;
					card.Attach();
					tran.Save<tbCard>(card);

					tbCardLog log=new tbCardLog();
					log.AdminRemark=string.Empty;
					log.CardNo=card.SN;
					log.Enable=true;
					log.Flag=true;
					log.InputTime=time;
					log.Mphone=card.MPhone;
					log.OrderID=50;
					log.OrderNo=orderSn;
					log.UserName=OSession.Mem.Username;

					tran.Save<tbCardLog>(log);
				}

				//生成订单------------------------------------------------------
				decimal orderAmount=NCartProdDetail.Amount+delivery.Price-CardValue;
				if(orderAmount <0)
				{
					orderAmount=0;
				}
				tbOrder order=new tbOrder();
				order.ActConsumePoint=NCartProdDetail.ConsumePoint;
				order.ActDeliveryFee=delivery.Price;
				order.ActDeliveryMethod=delivery.ID;
				order.ActGoodsAccount=NCartProdDetail.Amount;
				order.ActOrderAccount=orderAmount;
				order.ActPayMethod=payMethod.ID;
				order.ActReturnPoint=NCartProdDetail.ReturnPoint;
				order.ConsumePoint=NCartProdDetail.ConsumePoint;
				order.DeliveryFee=delivery.Price;
				order.DeliveryState=(int)DeliveryState.NotDeliveryGoods;
				order.Enable=true;
				order.EndingColumn=-1;
				order.EndingRemark=string.Empty;
				order.GoodsAccount=NCartProdDetail.Amount;
				order.InputTime=time;
				order.isLock=false;
				order.OrderAccount=orderAmount;
				order.OrderNo=orderSn;
				order.OrderState=(int)OrderState.FOrdered;
				order.PayMethod=payMethod.ID;
				order.PayState=(int)PayState.UnPay;
				order.ReturnPoint=NCartProdDetail.ReturnPoint;
				order.UserName=OSession.Mem.Username;
				// Free-text address fields are HTML-encoded before they are stored, while zip
				// code, phone, mobile and email are stored as entered.
				order.UserRemark=HttpUtility.HtmlEncode(OCookie.Cart.ShipTo.OrderRef);
				order.ZipCode=OCookie.Cart.ShipTo.ZipCode;
				order.Province=HttpUtility.HtmlEncode(OCookie.Cart.ShipTo.Province);
				order.Phone=OCookie.Cart.ShipTo.Tel;
				order.ChnName=HttpUtility.HtmlEncode(OCookie.Cart.ShipTo.Consignee);
				order.Address=HttpUtility.HtmlEncode(OCookie.Cart.ShipTo.Address);
				order.City=HttpUtility.HtmlEncode(OCookie.Cart.ShipTo.City);
				order.Email=OCookie.Cart.ShipTo.Email;
				order.InvoiceTitle=HttpUtility.HtmlEncode(OCookie.Cart.ShipTo.InvoiceTitle);
				order.MPhone=OCookie.Cart.ShipTo.Mobile;
				order.NeedInvoice=OCookie.Cart.ShipTo.NeedInvoice;
				if(CardValue >0)
				{
					order.AdminRemark="使用优惠券："+OCookie.Cart.CardSn+"\r\n优惠券面额："+CardValue.ToString("f0");
				}
				else
				{
					order.AdminRemark=string.Empty;
				}

				order.DomainName=string.Empty;
				order.EKN=string.Empty;
				order.ESN=string.Empty;
				order.EUN=string.Empty;
				order.ActTaxAccount=0;
				order.TaxAccount=0;
				order.CardNo=string.Empty;
				// Save returns the affected row count; a count below one aborts the order and
				// rolls back everything written so far, including point and card changes.
				int affectedRows=tran.Save<tbOrder>(order);
				if(affectedRows<1)
				{
					throw new Exception("订单保存失败，请稍候重试。");
				}

				// One detail row is saved per row left in DT after promotion filtering, so dropped
				// promotional rows are never saved; the __-named columns come from
				// CartProductDetail's table.
				foreach(DataRow drProd in DT.Rows)
				{
					int productID=(int)drProd["ID"];
					string prodTitle=(string)drProd["Title"];
					decimal sellPrice=(decimal)drProd[VW_Product._.Price.Name];
					decimal closePrice=(decimal)drProd["__closing_price__"];
					int quan=(int)drProd["__quantity__"];

					tbOrderDetail detail=new tbOrderDetail();
					detail.Enable=true;
					detail.InputTime=time;
					detail.Num=quan;
					// OrderID receives the order number string, so details are linked to the order
					// by number.
					detail.OrderID=orderSn;
					detail.PriceSum=(decimal)drProd["__subtotal__"];
					detail.ProductID=productID;
					detail.ProductName=prodTitle;
					detail.ProductPrice=sellPrice;
					detail.ShortDesc=drProd["__attrs__"].ToString();
					detail.UserPrice=closePrice;
                    detail.PackageIDs = drProd["__pidlist__"].ToString();
                    detail.PackagePrices = GetPackagePrices(drProd["__pidlist__"].ToString());
					int eff=tran.Save<tbOrderDetail>(detail);
					if(eff<1)
					{
						throw new Exception("订单产品详细保存失败，请稍候重试。");
					}
				}

				tran.Commit();
				tran.Close();
				
				Notice(orderSn,time,order);

				OCookie.Cart.OrderSn=orderSn;
				OCookie.Cart.CurrentStep=OEnum.CartStep.ConfirmOrder;
				// The cart is emptied unless the app setting OrderConfirmClearCart is exactly
				// "false".
				if(!NVEngine.Tools.NewTools.GetAppWebConfig("OrderConfirmClearCart").Equals("false"))
				{
					IXTEZO.Cart.EmptyCart();
				}
				Response.Redirect("PaymentNotify.aspx?no="+orderSn);
			}
			catch(Exception ex)
			{
				tran.Rollback();
				ShowMsgBox(ex.Message,MessageType.Information);
				return;
			}
			finally
			{
				tran.Close();
			}
		}

		/// <summary>
		/// Mails the customer the product table and order number, and mails the saved order to the
		/// admin only when the global setting allows it.
		/// </summary>
		protected virtual void Notice(string orderSn, DateTime nowTime,tbOrder orderObj)
		{		
			Order.SendOrderBuiltMailNotify(DT, OCookie.Cart.ShipTo.Email, orderSn, nowTime);
			if(OConfig.GlobalConfig.SendingOrderBuiltMailNotifyToAdmin)
			{
				Order.SendOrderBuiltMailNotifyToAdmin(orderObj);
			}
		}
        /// <summary>
        /// Returns one price per ID in the package list, joined by commas in list order. A list
        /// with a single entry, including an empty string, gives an empty result. Example: "12,15"
        /// yields GetPrice(12) + "," + GetPrice(15).
        /// </summary>
        protected virtual string GetPackagePrices(string PIdList)
        {
            String result = string.Empty;
            string[] arrIdList = PIdList.Split(',');
            bool first = false;
            if (arrIdList.Length > 1)
            {
                foreach (String id in arrIdList)
                {
                    int iD = ComUtls.ParseInt(id,0);
                    if (first)
                    {
                        result = result + "," + GetPrice(iD);
                    }
                    else
                    {
                        result = GetPrice(iD);
                    }
                    first = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Prices one product for the package string. A product whose custom fields enable packages
        /// returns its PackagePrice text unchanged. Otherwise it returns the list price, times the
        /// group discount for logged-in users, to two decimals; price 100 with discount 0.9 gives
        /// "90.00". An unknown ID throws, and in btnNext_Click that rolls back the order.
        /// </summary>
        protected virtual string GetPrice(int ID) 
        {
            string payExtand = string.Empty;
            VW_Product prod = DbSession.Default.Get<VW_Product>(VW_Product._.ID==ID);
            if (prod == null)
            {
                throw new NullReferenceException("不是有效产品.");
            }

            // CustomerFields is parsed with "$$" and "||" as its two separators.
            KV kvsProd = new KV("$$", "||", prod.CustomerFields);
            bool enablePackage = ComUtls.ParseBool(kvsProd.GetValue("EnablePackage"), false);

            if (enablePackage)
            {
                payExtand = kvsProd.GetValue("PackagePrice");
                return payExtand;
            }

            if (IXTEZO.BLL.Mem.CheckPassport())
            {
                tbUserGroup group = DbSession.Default.Get<tbUserGroup>(tbUserGroup._.ID == OSession.Mem.GroupID);
                decimal discount = prod.Price * group.Discount;
                payExtand = discount.ToString("f2");
            }
            else
            {
                 payExtand = prod.Price.ToString("f2");
            }

            return payExtand;
        }

		/// <summary>
		/// Moves the cookie back to the payment-and-shipping step before returning to that page.
		/// </summary>
		protected virtual void btnPre_Click(object sender, System.EventArgs e)
		{
			OCookie.Cart.CurrentStep=OEnum.CartStep.GetPaymentAndShippingType;
			Response.Redirect("Paymethod.aspx",true);
		}

		/// <summary>
		/// Runs only on first load; missing delivery or payment titles send the visitor back to the
		/// payment-method page before anything is bound.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(IsPostBack)
			{
				return;
			}
			if(string.IsNullOrEmpty(OCookie.Cart.DeliveryMethodTitle) ||
				string.IsNullOrEmpty(OCookie.Cart.PaymentMethodTitle))
			{
				Response.Redirect("/mobile/paycenter/Paymethod.aspx");
			}
			BindObjects();
		}
	}
}
