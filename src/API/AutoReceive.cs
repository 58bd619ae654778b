/*
 * Page built on ReceivePage that lets the base Success handling run first, then writes plain text
 * success or error to the response depending on the outcome.
 */
using System.Web;
using System.Web.Security;
using IXTEZO.OConfig;
namespace IXTEZO.Web.API
{
    /// <summary>
    /// 自动收货
    /// </summary>
    public class AutoReceive : ReceivePage
    {
        protected override void Success(bool isSuccess)
        {
            base.Success(isSuccess);
            if (isSuccess)
            {
                Response.Write("success");
            }
            else
            {
                Response.Write("error");
            }
        }
    }
}
