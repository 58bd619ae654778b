using NVEngine.Tools;

namespace IXTEZO.OConfig2
{
    public static partial class SMTP
    {
        /// <summary>The default extension tabs of a product: "title||filePath$$…" (global setting ProductShortDescExtend).</summary>
        public static string ProductShortDescExtend { get { return NewTools.GetGlobal("ProductShortDescExtend"); } }
    }
}
