/*
 * Shows the page confirming that receipt of goods succeeded: Page_Load adds the paycenter
 * stylesheet and a single breadcrumb entry, while OrderNo reads and checks the "no" query value on
 * first use.
 */
using System;
using IXTEZO.OEnum.Common;
using System.Text.RegularExpressions;
using BlueCrystal.Data;
using IXTEZO.Entities;
using System.Web.UI.HtmlControls;

namespace IXTEZO.Web.Paycenter
{
    public class Paycenter_EndingConfirm_ok : IXTEZO.Web.UI.MembershipPage
    {
        protected HtmlHead Head1;
        protected IXTEZO.Web.UserControls.Cart.Loc Loc_1;
        protected HtmlForm aspnetForm;

        protected override int PermissionID
        {
            get
            {
                return -1;
            }
        }

        private string _orderNo;
        protected string OrderNo
        {
            get
            {
                if (this._orderNo == null)
                {
                    this._orderNo = this.QS("no");
                    // A non-empty order number must be one word character followed by one or more
                    // digits, so "A1024" passes and "AB12" fails. An empty value skips the check,
                    // and a failing value calls ShowMsgPage with an error and returns null.
                    if (this._orderNo.Length > 0 && !Regex.Match(this._orderNo, @"^\w\d+$").Success)
                    {
                        ShowMsgPage("订单号错误。", MessageType.Error);
                        return null;
                    }
                }
                return this._orderNo;
            }
        }
        #region Page_Load

        protected void Page_Load(object sender, EventArgs e)
        {
            AddStyle("paycenter", "/Skins/Default/Paycenter.css");
            Loc_1.Add("确认收货成功", string.Empty);
        }
        #endregion
    }
}
