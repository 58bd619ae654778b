/*
 * Shows the mobile shopping bag and moves a cart that is ready for checkout on to the address
 * step. On first load InitCartProduct builds the cart table and applies the same rule as the
 * confirmation page, keeping at most one promotional product. The page then binds the table and
 * shows the member greeting, the goods total and the saving against market price. The next button,
 * or a first load with query t=l, checks login against the CartNoLogin setting and rebuilds the
 * cart. It then copies points and the goods amount into the cart cookie, sets the step and
 * redirects to address.aspx.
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
using IXTEZO.OEnum.Common;
using System.Collections.Generic;
using BlueCrystal.Data;
using IXTEZO.Web.Mobile.Paycente;

namespace IXTEZO.Web.Mobile.Paycenter
{
	/// <summary>
	/// Paycenter_ShoppingBag 的摘要说明。
	/// </summary>
	public class Paycenter_ShoppingBag : MobileUserPage, IRequiresSessionState
	{	
		protected const string CLOSING_PRICE_COLUMN_TITLE="__price__";
		/// <summary>
		/// Boolean column added to DT; it marks the kept promotional row as true and every
		/// non-promotional row as false.
		/// </summary>
		protected const string SALE_PROMOTIN_COLUMN_TITLE="SALE_PROMOTIN_COLUMN_TITLE";
		protected Field ClosingPriceField;
		protected decimal CardValue;
		protected Cart NCart;
		protected CartProductDetail NCartProdDetail;

		protected int RelevantItemCounts;

		protected System.Web.UI.WebControls.Repeater rpt;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spOrderAmount;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spSave;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spAttrNotice;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spReturnPointNotify;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		/// <summary>
		/// Sets no price field or greeting; the greeting is built in InitNotify. On an empty cart
		/// it returns before NCartProdDetail and DT are assigned.
		/// </summary>
		protected virtual void InitCartProduct()
		{
			NCart=new Cart();
			if(Cart.ProductCount==0)
			{
				ShowMsgPage("商城","/mobile/mproduct/","您的购物车里没有任何商品。您可以：$$到<a href='/mobile/mproduct/'>产品中心</a>逛逛",MessageType.Information);
				return;
			}			

			NCartProdDetail=new CartProductDetail();
			DT=NCartProdDetail.ProductDataTable;
			InitSalePromotionProduct();
		}
		/// <summary>
		/// Keeps only the first promotion-column row, and only when goods plus delivery fee reach
		/// SalesPromotionLowerAmount; that row is capped to one unit in the cart. Later promotion
		/// rows, or all of them below the threshold, are dropped from DT and added to NCart with
		/// quantity 0. Removal waits until after the loop so the row collection is not changed
		/// while it is being enumerated.
		/// </summary>
		protected virtual void InitSalePromotionProduct()
		{
			DT.Columns.Add(new DataColumn(SALE_PROMOTIN_COLUMN_TITLE,typeof(bool)));
			int colID=OConfig.GlobalConfig.Product.SalesPromotionProductColumnID;
			bool first=false;
			decimal amount=NCartProdDetail.Amount+OCookie.Cart.DeliveryFee;
			List<DataRow> removeRows=new List<DataRow>();
			foreach(DataRow row in DT.Rows)
			{
				int rowColID=(int)row[VW_Product._.ColumnID.Name];
				int productID=(int)row[VW_Product._.ID.Name];
				string attr=(string)row["__attrs__"];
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
							if(tmpPro.Quantity>1)
							{
								NCart.Add(productID,1,string.Empty,string.Empty);
							}
							row[SALE_PROMOTIN_COLUMN_TITLE]=true;
							first=true;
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
        /// 获取主配
        /// </summary>
        public virtual string GetPIdListProducts(string pidlist)
        {
            // Builds a '+' link for each ID in the comma-separated list that resolves to a
            // product; IDs that don't parse or don't exist add nothing.
            StringBuilder builder = new StringBuilder();
            string[] arrList = pidlist.Split(',');
            foreach (string tmp in arrList)
            {
                VW_Product product = DbSession.Default.Get<VW_Product>(VW_Product._.ID == ComUtls.ParseInt(tmp, 0));
                if (product != null)
                {
                    builder.Append("&nbsp;&nbsp;+<a style='color:#c0c0c0' target='_blank' href='" + product.PageURL + "'>" + product.Title + "</a>");
                }
            }

            return builder.ToString();
        }
		/// <summary>
		/// DT is disposed once the repeater is bound and the totals are written; the return-points
		/// notice is hidden only for logged-in users.
		/// </summary>
		protected virtual void BindObjects()
		{
			InitCartProduct();
			if(DT.Rows.Count==0)
			{
				Cart.EmptyCart();
				ShowMsgPage("购物车里无有效产品。",MessageType.Information);
				return;
			}

			rpt.DataSource =DT;
			rpt.DataBind();
			InitNotify();
			DT.Dispose();

            if (Mem.CheckPassport())
            {
                Control showControl = FindControl("spReturnPointNotify");
                if (showControl != null)
                {
                    showControl.Visible = false;
                }
            }
		}
        
		protected virtual void InitNotify()
		{
            bool bCheck = Mem.CheckPassport();
            if (bCheck)
            {
                tbUserGroup group = DbSession.Default.Get<tbUserGroup>(tbUserGroup._.ID == OSession.Mem.GroupID);
                spAttrNotice.InnerHtml = "尊敬的<span class='sp_2'> " + OSession.Mem.Username + " </span>";
                if (group != null)
                {
                    spAttrNotice.InnerHtml +=  "，您是我们的" + group.Title;
                    // Any discount other than exactly 1 is shown multiplied by ten; for example,
                    // 0.9 appears as 9.0.
                    if (!group.Discount.Equals(1))
                    {
                        spAttrNotice.InnerHtml += "，恭喜您购买我们的产品享有" + group.Discount * 10 + "折打折优惠。";
                    }
                }
            }

			spOrderAmount.InnerHtml=NCartProdDetail.Amount.ToString("f2");
			// The savings line appears only when the goods total is below the market total; for
			// example, 80.00 against 100.00 shows 20.00.
			if(NCartProdDetail.Amount<NCartProdDetail.MarketAmount)
			{
				spSave.Visible=true;
				spSave.InnerHtml=spSave.InnerHtml.Replace("{$save$}",(NCartProdDetail.MarketAmount-NCartProdDetail.Amount).ToString("f2"));
			}
			else
			{
				spSave.Visible=false;
			}
		}

		/// <summary>
		/// Logged-out visitors are stopped unless CartNoLogin parses to 2 or more; a missing or
		/// non-numeric setting counts as 0. The login link returns to the cart page and keeps the t
		/// parameter.
		/// </summary>
		protected virtual void btnNext_Click(object sender, System.EventArgs e)
		{
			int cartNoLogin=ComUtls.ParseInt(NVEngine.Tools.NewTools.GetAppWebConfig("CartNoLogin"),0);
            bool bCheck = Mem.CheckPassport();
            if (!bCheck && cartNoLogin < 2)
			{
				string refurl="/mobile/Paycenter/Cart.aspx";
				string t=QS("t");
				if(!string.IsNullOrEmpty(t))
				{
					refurl+="?t="+t;
				}
				ShowMsgPage("登录","/mobile/user/login.aspx","您尚未登录，您可以：$$<a href='/mobile/user/login.aspx?refurl="+Server.UrlEncode(refurl)+"'>登录</a>||<a href='/mobile/user/register.aspx'>注册</a>",MessageType.Information);
				return;
			}
			InitCartProduct();
			// Even when guests may continue, a cart that costs points still requires a login.
			if(NCartProdDetail.ConsumePoint>0 && !bCheck)
			{
				ShowMsgPage("您尚未登录，不能兑换积分产品。",MessageType.Information);
				return;
			}


			// These cookie values carry the cart's points and goods total to the later checkout
			// steps.
			OCookie.Cart.ConsumePoint=NCartProdDetail.ConsumePoint;
			OCookie.Cart.ReturnPoint=NCartProdDetail.ReturnPoint;
			OCookie.Cart.ProductAomount=NCartProdDetail.Amount;
			OCookie.Cart.CurrentStep=OEnum.CartStep.OrderProcessed;
			Response.Redirect("address.aspx");
		}
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(IsPostBack)
			{
				return;
			}
			// With t=l the page runs the next-step logic straight away and skips showing the bag.
			if(QS("t").Equals("l"))
			{
				btnNext_Click(null,null);
				return;
			}
			BindObjects();
		}

        #region 属性设置：Profile、ApplicationInstance

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }
        #endregion
	}
}
