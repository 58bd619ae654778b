/*
 * Shows the shopping cart and starts checkout. `InitCartProduct` builds the cart product table and
 * applies the promotion rule that allows at most one discounted item. `BindObjects` then binds
 * that table, fills the member, saving and point notices, and binds cross-sell products. The Next
 * handler enforces login unless configured otherwise, rebuilds the cart, checks the point balance,
 * and stores the totals in the cart cookie for the address and payment steps. A query of `t=l`
 * runs Next straight from `Page_Load`.
 */
namespace IXTEZO.Web.Paycenter {
	using System;
	using System.Data;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Text;
	using BlueCrystal.Data;
	using IXTEZO;
	using IXTEZO.OEnum;
	using IXTEZO.Entities;
	using IXTEZO.Web.UserControls;
	using IXTEZO.OEnum.Common;
	using IXTEZO.Web.UI;
	using System.Collections.Generic;
	using NVEngine.Tools;
	using IXTEZO.Mobile;
	

	public partial class Paycenter_ShoppingBag : UserPage {

		#region definition

		/// <summary>
		/// 价格变量名称
		/// </summary>
		protected const string CLOSING_PRICE_COLUMN_TITLE = "__price__";

		/// <summary>
		/// 促销产品列
		/// </summary>
		protected const string SALE_PROMOTIN_COLUMN_TITLE = "SALE_PROMOTIN_COLUMN_TITLE";

		/// <summary>
		/// 收盘价(既购物车里实际的价格内容)
		/// </summary>
		protected Field ClosingPriceField;

		/// <summary>
		/// 卡面值
		/// </summary>
		protected decimal CardValue = 0m;

		/// <summary>
		/// A new instance is made on every `InitCartProduct` call and is used to change the
		/// quantities of promotion rows.
		/// </summary>
		protected Cart NCart;

		/// <summary>
		/// Holds the totals and points read by `InitNotify`, `BindRelevant` and `btnNext_Click`; it
		/// stays unset when the cart is empty.
		/// </summary>
		protected CartProductDetail NCartProdDetail;

		/// <summary>
		/// 推荐栏目交叉销售的产品数量
		/// </summary>
		protected int RelevantItemCounts = 0;
		#endregion

		#region private
		protected virtual void InitCartProduct() {
			NCart = new Cart();

			// When the cart has no products this returns before the detail object is built.
			if (Cart.ProductCount == 0) {
				ShowMsgPage("商城", "/product", "您的购物车里没有任何商品。您可以：$$到<a href='/product'>产品中心</a>逛逛", MessageType.Error);
				return;
			}

			NCartProdDetail = new CartProductDetail();
			DT = NCartProdDetail.ProductDataTable;

			//促销
			InitSalePromotionProduct();
		}

		/// <summary>
		/// 初始化促销产品
		/// </summary>
		protected virtual void InitSalePromotionProduct() {
			// The extra bool column marks the one row treated as the promotional item.
			DT.Columns.Add(new DataColumn(SALE_PROMOTIN_COLUMN_TITLE, typeof(bool)));
			int productColumnID = OConfig.GlobalConfig.Product.SalesPromotionProductColumnID;
			bool done = false;
			// The threshold is compared against product amount plus the stored delivery fee. For
			// example, 180 plus a fee of 20 is 200, which is not below a lower amount of 200, so
			// that cart qualifies.
			decimal amount = NCartProdDetail.Amount + OCookie.Cart.DeliveryFee;
			List<DataRow> ls = new List<DataRow>();
			// Only the first row from the promotion column can qualify. Later ones, or every one
			// when the amount is under the threshold, are given quantity 0 in the cart and
			// collected for removal.
			foreach (DataRow dr in DT.Rows) {
				int pcid = (int)dr[VW_Product._.ColumnID.Name];
				int pid = (int)dr[VW_Product._.ID.Name];
				string attrs = (string)dr["__attrs__"];
				CartProduct cp = NCart.Get(pid, attrs);
				//默认为不促销产品
				if (pcid == productColumnID) {
					if (done) {
						//如果超过一件
						NCart.Add(pid, 0, string.Empty, string.Empty);
						ls.Add(dr);
						continue;
					} else {
						if (amount < OConfig.GlobalConfig.Product.SalesPromotionLowerAmount) {
							//不满足促销条件
							NCart.Add(pid, 0, string.Empty, string.Empty);
							ls.Add(dr);
							continue;
						}
					}

					//如果数量超过一件，则强行改为1
					if (cp.Quantity > 1) {
						NCart.Add(pid, 1, string.Empty, string.Empty);
					}

					//设为促销产品
					dr[SALE_PROMOTIN_COLUMN_TITLE] = true;
					done = true;
				} else {
					dr[SALE_PROMOTIN_COLUMN_TITLE] = false;
				}
			}

			//移除出错的产品
			for (int i = 0; i < ls.Count; i++) {
				DT.Rows.Remove(ls[i]);
			}
		}

		/// <summary>
		/// 获得产品列表
		/// </summary>
		public virtual string GetPIdListProducts(string pidlist) {
			// Takes a comma-separated ID list and runs one query per ID. Unparseable IDs become 0,
			// and IDs with no product are skipped.
			StringBuilder sb = new StringBuilder();
			string[] pids = pidlist.Split(',');
			foreach (string pid in pids) {
				VW_Product product = DbSession.Default.Get<VW_Product>(VW_Product._.ID == ComUtls.ParseInt(pid, 0));
				if (product != null) {
					sb.Append("&nbsp;&nbsp;+<a style='color:#c0c0c0' target='_blank' href='" + product.PageURL + "'>" + product.Title + "</a>");
				}
			}
			return sb.ToString();
		}

		protected virtual void BindObjects() {
			//获取购物车产品列表
			this.InitCartProduct();

			// If the promotion pass removed every row, the whole cart is emptied.
			if (DT.Rows.Count == 0) {
				Cart.EmptyCart();
				ShowMsgPage("购物车里无有效产品。", MessageType.Error);
				return;
			}

			//购物车产品
			rpt.DataSource = DT;
			rpt.DataBind();

			//警告
			InitNotify();

			//相关产品
			this.BindRelevant();

			// The table is disposed only here, because `BindRelevant` still reads it.
			DT.Dispose();
		}

		/// <summary>
		/// 绑定相关产品推荐
		/// 描述：交叉销售推荐，与购物车物品
		/// </summary>
		protected virtual void BindRelevant() {
			Control cpTitle = this.FindControl("tjcp");
			Repeater rpt = this.FindControl("rptRelevant") as Repeater;
			// Nothing is bound when either control is absent or the recommendation title is
			// hidden.
			if (rpt == null || cpTitle == null || !cpTitle.Visible) {
				return;
			}

			string fields = ComUtls.GetFields(false, VW_Product._.ID, VW_Product._.Price, VW_Product._.UserPrice, VW_Product._.Title,
			                                  VW_Product._.ColumnName, VW_Product._.Point, VW_Product._.ReturnPoint,
			                                  VW_Product._.AgencyPrice, VW_Product._.PhotoPath, VW_Product._.PageURL, VW_Product._.Tag);

			// Adds the cart's closing-price field under the `__price__` alias, so relevant
			// products carry the same price column.
			fields = string.Format("{0}, [{1}] AS {2}", fields, NCartProdDetail.ClosingPriceField, CLOSING_PRICE_COLUMN_TITLE);
			DataTable dt = BLL.Order.GetRelevantProducts(DT, fields);
			if (dt.Rows.Count > 0) {
				RelevantItemCounts = dt.Rows.Count - 1;
				rpt.DataSource = dt;
				rpt.DataBind();
			} else {
				if (cpTitle != null) {
					cpTitle.Visible = false;
				}
			}
			dt.Dispose();
		}

		protected virtual void InitNotify() {
			bool isLogin = BLL.Mem.CheckPassport();

			//用户信息提示
			if (isLogin) {
				tbUserGroup grp = DbSession.Default.Get<tbUserGroup>(tbUserGroup._.ID == OSession.Mem.GroupID);
				spAttrNotice.InnerHtml = "尊敬的<span class='sp_2'> " + OSession.Mem.Username + " </span>";
				if (grp != null) {
					spAttrNotice.InnerHtml += "，您是我们的" + grp.Title;
					decimal d = grp.Discount;
					// A discount of 1.0 means no reduction; 0.85 is shown as 8.5, in the ten-based
					// discount form.
					if (!d.Equals(1.0m)) {
						spAttrNotice.InnerHtml += "，恭喜您购买我们的产品享有" + grp.Discount * 10 + "折打折优惠。";
					}
				}
			}

			//订单总额
			spOrderAmount.InnerHtml = NCartProdDetail.Amount.ToString("f2");

			//优惠金额提示
			if (NCartProdDetail.Amount < NCartProdDetail.MarketAmount) {
				spSave.Visible = true;
				spSave.InnerHtml = spSave.InnerHtml.Replace("{$save$}",
				                                            (NCartProdDetail.MarketAmount - NCartProdDetail.Amount).ToString("f2"));
			} else {
				spSave.Visible = false;
			}

			//积分提示
			if (NCartProdDetail.ConsumePoint > 0) {
				pConsumePoint.Visible = true;
				spConsumePointNotify.Visible = true;
				pConsumePoint.InnerHtml = pConsumePoint.InnerHtml.Replace("{$point$}",
				                                                          NCartProdDetail.ConsumePoint.ToString());
				// Logged-in members see their balance, turned red when it is below the points the
				// order needs.
				if (isLogin) {
					int wealth = OSession.Mem.Wealth;
					spConsumePointNotify.InnerHtml = string.Format("您现在的积分是 {0} 点。", wealth.ToString());
					if (NCartProdDetail.ConsumePoint > wealth) {
						spConsumePointNotify.InnerHtml += "不足本次订单所需积分。";
						spConsumePointNotify.Style.Add("color", "red");
					}
				} else {
					spConsumePointNotify.Style.Add("color", "red");
					spConsumePointNotify.InnerHtml = "您未登录，不可兑换本次订单的产品，请<a class=\"u\" href=\"/user/register.aspx\">注册</a>或<a class=\"u\" href=\"/user/login.aspx\">登录</a>。";
				}
			} else {
				pConsumePoint.Visible = false;
				spConsumePointNotify.Visible = false;
			}

			//购买积累
			//默认未登录
			spReturnPointNotify.Visible = false;
			if (isLogin) {
				//如果登录
				spReturnPointNotify.Visible = !isLogin;
			}
			if (NCartProdDetail.ReturnPoint > 0) {
				pReturnPoint.Visible = true;
				pReturnPoint.InnerHtml = pReturnPoint.InnerHtml.Replace("{$point$}",
				                                                        NCartProdDetail.ReturnPoint.ToString());

				if (isLogin) {
					spReturnPointNotify.Visible = false;
				} else {
					spReturnPointNotify.Visible = true;
				}
			} else {
				pReturnPoint.Visible = false;
			}
		}

		protected virtual void btnNext_Click(object sender, EventArgs e) {

			// The `CartNoLogin` setting defaults to 0 when missing or invalid, and any value below
			// 2 requires login.
			int cartNoLogin = ComUtls.ParseInt(NVEngine.Tools.NewTools.GetAppWebConfig("CartNoLogin"),0);
			bool isLogin =BLL.Mem.CheckPassport();
			// 必须登陆
			if (!isLogin && cartNoLogin < 2) {
				// The login link carries the return path URL-encoded, keeping any `t` value.
				string newurl = @"/Paycenter/Cart.aspx";
				string forward = QS("t");
				if (!string.IsNullOrEmpty(forward)) {
					newurl += "?t=" + forward;
				}
				ShowMsgPage("登录", "/user/login.aspx",
				            "您尚未登录，您可以：$$<a href='/user/login.aspx?refurl=" + Server.UrlEncode(newurl) + "'>登录</a>||<a href='/user/register.aspx'>注册</a>",
				            MessageType.Error);
				return;
			}

			// The cart is rebuilt here because this handler runs on postback or via `t=l`, where
			// `BindObjects` was not called. The rebuild also reapplies the promotion adjustments.
			this.InitCartProduct();

			//order
			if (NCartProdDetail.ConsumePoint > 0) {
				if (!isLogin) {
					ShowMsgPage("您尚未登录，不能兑换积分产品。", MessageType.Error);
					return;
				}

				if (OSession.Mem.Wealth < NCartProdDetail.ConsumePoint) {
					ShowMsgPage(string.Format("您的积分不够本次订单所需的 {0} 点积分，购物中止。", NCartProdDetail.ConsumePoint), MessageType.Error);
					return;
				}
			}

			OCookie.Cart.ConsumePoint = NCartProdDetail.ConsumePoint;
			OCookie.Cart.ReturnPoint = NCartProdDetail.ReturnPoint;
			// The product amount stored here is what the payment step subtracts the card value
			// from.
			OCookie.Cart.ProductAomount = NCartProdDetail.Amount;
			OCookie.Cart.CurrentStep = CartStep.ShippingAddress;

			Response.Redirect(@"address.aspx");
		}
		#endregion
		
		protected void Page_Load(object sender, System.EventArgs e) {
			if (MobileConfig.MEnableMobile == "true") {
				if ( true.Equals(Context.Items["IsMSiteDomain"] as bool?) || WapCommon.CheckAgent()) {
					Response.Redirect("/mobile" + Request.Url.AbsolutePath);
				}
			}
			
			BasePage.AddStyle("paycenter", "/Skins/Default/Paycenter.css");

			Loc_1.Add("购物车产品清单", string.Empty);
			if (IsPostBack) {
				return;
			} else {
				// A `t=l` request, the value the login prompt preserves, skips the list and
				// proceeds to checkout at once.
				if (QS("t").Equals("l")) {
					btnNext_Click(null, null);
					return;
				}
			}
			//read data and bind ui
			BindObjects();
		}
	}
}
