using System.Web;
using System.Web.Security;
using IXTEZO.OConfig;

namespace IXTEZO.Web.API
{
    /// <summary>
    /// 支付返回
    /// </summary>
    public class Receive : ReceivePage
    {
    }
}
