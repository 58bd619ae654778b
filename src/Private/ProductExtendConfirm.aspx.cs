/*
 * Confirms a product promotion link sent by email and then redirects to the product page.
 * ActiveProductPromotion decrypts the code, checks its key, marks the matching spread log active
 * and awards points once. ActiveLink turns the product id it returns into a redirect or an error
 * message page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO.Entities;
using IXTEZO.BLL;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using IXTEZO.OConfig;
using IXTEZO.Utls;

namespace IXTEZO.Web.Private
{
    public class ProductExtendConfirm : UserPage
    {
        private string _Code = null;

        /// <summary>
        /// 加密信息
        /// </summary>
        public string Code
        {
            get
            {
                if (_Code == null)
                    _Code = QS("code");
                return _Code;
            }
        }

        /// <summary>
        /// Returns -1 for a key mismatch, and otherwise returns the product id from the code, even
        /// when no log row matches. An unparsable productid also becomes -1.
        /// </summary>
        public static int ActiveProductPromotion(string code)
        {
            int productid = -1;
            string decstr = StringUtls.Encryption.Decrypt(code, true);
            string username = ComUtls.QueryString(decstr, "username");
            string email = ComUtls.QueryString(decstr, "email");
            int product_id = ComUtls.ParseInt(ComUtls.QueryString(decstr, "productid"), -1);
            string key = ComUtls.QueryString(decstr, "key");
            string try_key = OSecurity.GetNormalKey(product_id + username + email.ToLower());
            if (key != try_key) return -1;
            productid = product_id;

            WhereClip condition = tbProductSpreadLog._.Username == username
                && tbProductSpreadLog._.UserEmail == email
                && tbProductSpreadLog._.ProductID == product_id;
            tbProductSpreadLog obj = DbSession.Default.Get<tbProductSpreadLog>(condition);
            if (obj == null) return productid;
            // Points are awarded only on the first activation; later visits with the same code
            // find isActive set and just return the id.
            if (!obj.isActive)
            {
                obj.isActive = true;
                obj.ActiveTime = DateTime.Now;
                obj.Attach();
                DbSession.Default.Save(obj);

                int point = GlobalConfig.PointProductPromotion;
                Mem.AwardPoint(username, point, OEnum.PointChangingColumn.推广产品, "受产品推广人成功激活链接");
            }
            return productid;
        }

        private void ActiveLink()
        {
            int productid = ActiveProductPromotion(Code);
            // Any id below 1, including 0, is treated as an invalid link.
            if (productid < 1)
            {
                ShowMsgPage("产品", "/product", "无效的产品推广链接", OEnum.Common.MessageType.错误);
                return;
            }
            NWhere = VW_Product._.ID == productid;
            VW_Product obj = Get<VW_Product>(NWhere);
            if (obj == null)
            {
                ShowMsgPage("产品", "/product", "产品不存在。", OEnum.Common.MessageType.错误);
                return;
            }
            Response.Redirect(obj.PageURL, true);

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) return;

            ActiveLink();
        }
    }
}
