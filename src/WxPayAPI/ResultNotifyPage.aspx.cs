/*
 * Page whose load passes itself to WeiXinPayResultNotify and calls ProcessNotify, so that class
 * does all of the notification handling.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WxPayAPI
{
    public class ResultNotifyPage : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            IXTEZO.Web.API.WeiXinPayResultNotify res = new IXTEZO.Web.API.WeiXinPayResultNotify(this.Page);
            res.ProcessNotify();
        }
    }
}
