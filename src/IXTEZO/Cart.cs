using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.OEnum;

namespace IXTEZO
{
    /// <summary>购物车里的一项: 产品, 数量, 属性, 套餐产品列表.</summary>
    public class CartProduct
    {
        public int ProductID;
        public int Quantity;
        public string Attrs = string.Empty;
        public string PIdList = string.Empty;
    }

    /// <summary>
    /// 购物车: the items live in the cookie "Cart" as "id:quantity:attrs:pidlist" items joined by "|"
    /// (each part URL-encoded). Also finds the pay and delivery methods the checkout offers.
    /// </summary>
    public class Cart
    {
        private const string COOKIE_NAME = "Cart";
        private readonly List<CartProduct> items;

        public Cart()
        {
            items = Read();
        }

        /// <summary>The items of the cart, as they stand in this request.</summary>
        public List<CartProduct> Items { get { return items; } }

        private static List<CartProduct> Read()
        {
            List<CartProduct> list = HttpContext.Current.Items["IXTEZO.Cart"] as List<CartProduct>;
            if (list != null) return list;
            list = new List<CartProduct>();
            HttpCookie c = HttpContext.Current.Request.Cookies[COOKIE_NAME];
            string v = c == null ? string.Empty : HttpUtility.UrlDecode(c.Value ?? string.Empty);
            foreach (string s in v.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] p = s.Split(':');
                CartProduct cp = new CartProduct();
                cp.ProductID = ComUtls.ParseInt(p[0], 0);
                cp.Quantity = p.Length > 1 ? ComUtls.ParseInt(p[1], 0) : 1;
                cp.Attrs = p.Length > 2 ? HttpUtility.UrlDecode(p[2]) : string.Empty;
                cp.PIdList = p.Length > 3 ? HttpUtility.UrlDecode(p[3]) : string.Empty;
                if (cp.ProductID > 0 && cp.Quantity > 0) list.Add(cp);
            }
            HttpContext.Current.Items["IXTEZO.Cart"] = list;
            return list;
        }

        private void Write()
        {
            string v = string.Join("|", items.Select(i => i.ProductID + ":" + i.Quantity + ":" + HttpUtility.UrlEncode(i.Attrs) + ":" + HttpUtility.UrlEncode(i.PIdList)).ToArray());
            HttpCookie c = new HttpCookie(COOKIE_NAME, HttpUtility.UrlEncode(v));
            c.Path = "/";
            c.Expires = DateTime.Now.AddDays(30);
            HttpContext.Current.Response.Cookies.Set(c);
        }

        /// <summary>The item of the product with these attributes; null when it is not in the cart.</summary>
        public CartProduct Get(int productID, string attrs)
        {
            return items.FirstOrDefault(i => i.ProductID == productID && i.Attrs == (attrs ?? string.Empty));
        }

        public void Add(int productID, int quantity)
        {
            Add(productID, quantity, string.Empty, string.Empty);
        }

        /// <summary>
        /// Sets the quantity of the product (with these attributes; empty attributes: every item of
        /// the product), adding it when missing; quantity 0 takes it out.
        /// </summary>
        public void Add(int productID, int quantity, string attrs, string pidlist)
        {
            attrs = attrs ?? string.Empty;
            List<CartProduct> found = items.Where(i => i.ProductID == productID && (attrs.Length == 0 || i.Attrs == attrs)).ToList();
            if (found.Count == 0 && quantity > 0)
            {
                CartProduct cp = new CartProduct();
                cp.ProductID = productID;
                cp.Quantity = quantity;
                cp.Attrs = attrs;
                cp.PIdList = pidlist ?? string.Empty;
                items.Add(cp);
            }
            foreach (CartProduct cp in found)
            {
                if (quantity > 0) cp.Quantity = quantity; else items.Remove(cp);
            }
            Write();
        }

        /// <summary>购物车里的产品项数.</summary>
        public static int ProductCount { get { return Read().Count; } }

        /// <summary>清空购物车.</summary>
        public static void EmptyCart()
        {
            Read().Clear();
            HttpCookie c = new HttpCookie(COOKIE_NAME, string.Empty);
            c.Path = "/";
            c.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Set(c);
        }

        /// <summary>当前步骤 (the cart cookie's).</summary>
        public static CartStep CurrentStep
        {
            get { return OCookie.Cart.CurrentStep; }
            set { OCookie.Cart.CurrentStep = value; }
        }

        /// <summary>The first enabled pay method matching the filter (e.g. "[Flag]='alipay'"); null when none.</summary>
        public static tbPayMethod GetPayMethod(string filter)
        {
            return DbSession.Default.From<tbPayMethod>().Where(tbPayMethod._.Enable == true & new WhereClip(filter))
                .OrderBy(tbPayMethod._.OrderID.Asc & tbPayMethod._.ID.Asc).ToFirst();
        }

        /// <summary>The first enabled delivery method matching the filter (empty: the default one); null when none.</summary>
        public static tbDeliveryMethod GetDeliveryMethod(string filter)
        {
            return DbSession.Default.From<tbDeliveryMethod>().Where(tbDeliveryMethod._.Enable == true & new WhereClip(filter))
                .OrderBy(tbDeliveryMethod._.OrderID.Asc & tbDeliveryMethod._.ID.Asc).ToFirst();
        }
    }

    /// <summary>
    /// 购物车产品明细: the cart's products (VW_Product rows) with their attributes, quantity, closing
    /// price (a member pays UserPrice, or Price when that is 0, times the group's discount; a visitor
    /// pays Price), subtotal and package list, and the sums of the order.
    /// </summary>
    public class CartProductDetail
    {
        public DataTable ProductDataTable { get; private set; }
        /// <summary>商品金额 (closing prices).</summary>
        public decimal Amount { get; private set; }
        /// <summary>市场金额 (Price).</summary>
        public decimal MarketAmount { get; private set; }
        public int ConsumePoint { get; private set; }
        public int ReturnPoint { get; private set; }
        /// <summary>The price column that counts for the visitor or member.</summary>
        public Field ClosingPriceField { get; private set; }

        public CartProductDetail()
        {
            bool member = BLL.Mem.CheckPassport();
            decimal discount = 1m;
            if (member)
            {
                tbUserGroup grp = DbSession.Default.Get<tbUserGroup>(tbUserGroup._.ID == OSession.Mem.GroupID);
                if (grp != null && grp.Discount > 0) discount = grp.Discount;
            }
            ClosingPriceField = member ? VW_Product._.UserPrice : VW_Product._.Price;

            DataTable dt = DbSession.Default.From<VW_Product>().Where(new WhereClip("1=0")).ToDataTable();
            foreach (string c in new[] { "__attrs__", "__pidlist__" }) dt.Columns.Add(c, typeof(string));
            dt.Columns.Add("__quantity__", typeof(int));
            foreach (string c in new[] { "__closing_price__", "__price__", "__subtotal__" }) dt.Columns.Add(c, typeof(decimal));
            foreach (CartProduct cp in new Cart().Items)
            {
                DataTable one = DbSession.Default.From<VW_Product>().Where(VW_Product._.ID == cp.ProductID & VW_Product._.Enable == true).ToDataTable();
                if (one.Rows.Count == 0) continue;
                DataRow r = dt.NewRow();
                foreach (DataColumn col in one.Columns) r[col.ColumnName] = one.Rows[0][col];
                decimal price = (decimal)r["Price"];
                decimal userPrice = (decimal)r["UserPrice"];
                decimal closing = member ? Math.Round((userPrice > 0 ? userPrice : price) * discount, 2) : price;
                r["__attrs__"] = cp.Attrs;
                r["__quantity__"] = cp.Quantity;
                r["__closing_price__"] = closing;
                r["__price__"] = closing;
                r["__subtotal__"] = closing * cp.Quantity;
                r["__pidlist__"] = cp.PIdList;
                dt.Rows.Add(r);
                Amount += closing * cp.Quantity;
                MarketAmount += price * cp.Quantity;
                ConsumePoint += (int)r["Point"] * cp.Quantity;
                ReturnPoint += (int)r["ReturnPoint"] * cp.Quantity;
            }
            ProductDataTable = dt;
        }
    }
}
