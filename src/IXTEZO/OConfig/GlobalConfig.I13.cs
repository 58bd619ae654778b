using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class GlobalConfig
    {
        /// <summary>产品列表每页条数 (tbGlobal ProductPageSizeDefault, 20 when unset).</summary>
        public static int ProductPageSizeDefault { get { return ComUtls.ParseInt(NewTools.GetGlobal("ProductPageSizeDefault"), 20); } }
    }
}
