using IXTEZO.OEnum.Common;

namespace IXTEZO.Web.Mobile.Paycente
{
    public abstract partial class MobileUserPage
    {
        /// <summary>消息通知: the message on the mobile message page, with a button back to the mobile home.</summary>
        protected new void ShowMsgPage(string msg)
        {
            ShowMsgPage(msg, MessageType.Info);
        }
    }
}
