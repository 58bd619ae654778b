/*
 * Writes one paragraph at PreRender, chosen by GlobalConfig.Product: nothing when no promotion
 * column is set, the missing sum while Amount is below the lower limit, otherwise links to the
 * column's enabled VW_Product rows. Amount has to be set before PreRender, the only place it is
 * read.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.OConfig;

namespace IXTEZO.Web.UserControls.Cart
{
    /// <summary>
    /// 促销产品: on the order confirmation, tells what the order amount allows: once Amount reaches
    /// GlobalConfig.Product.SalesPromotionLowerAmount, one product of the promotion column may be added.
    /// </summary>
    public class SalePromotion : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal ltl;

        /// <summary>订单金额.</summary>
        public decimal Amount { get; set; }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            int column = GlobalConfig.Product.SalesPromotionProductColumnID;
            decimal lower = GlobalConfig.Product.SalesPromotionLowerAmount;
            // A column of 0 or less switches the whole feature off.
            if (column <= 0)
            {
                ltl.Text = string.Empty;
                return;
            }
            // With lower = 100 and Amount = 80, this shows 100.00 and a missing 20.00; Amount
            // equal to lower already reaches the product list.
            if (Amount < lower)
            {
                ltl.Text = string.Format("<p>订单满 {0:f2} 元可选购一件促销产品，还差 {1:f2} 元。</p>", lower, lower - Amount);
                return;
            }
            // If the column has no enabled products, the paragraph holds only this opening text.
            StringBuilder sb = new StringBuilder("<p>您可以选购一件促销产品：");
            foreach (DataRow r in DbSession.Default.From<VW_Product>().Where(VW_Product._.ColumnID == column & VW_Product._.Enable == true).ToDataTable(10).Rows)
            {
                sb.AppendFormat(" <a href='{0}' target='_blank'>{1}</a>", r["PageURL"], HttpUtility.HtmlEncode(r["Title"].ToString()));
            }
            ltl.Text = sb.Append("</p>").ToString();
        }
    }
}
