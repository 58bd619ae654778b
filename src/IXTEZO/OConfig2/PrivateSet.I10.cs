using NVEngine.Tools;

namespace IXTEZO.OConfig2
{
    public static partial class PrivateSet
    {
        /// <summary>The extension of the template files (app setting templateSuffix, default html).</summary>
        public static string templateSuffix
        {
            get { return NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("templateSuffix"), "html"); }
        }
    }
}
