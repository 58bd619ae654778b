using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class Common
    {
        /// <summary>The folder of the franchise articles' static pages (app setting AgentHtmlTargetPath).</summary>
        public static string AgentHtmlTargetPath { get { return NewTools.GetAppWebConfig("AgentHtmlTargetPath"); } set { NewTools.SetAppWebConfig("AgentHtmlTargetPath", value); } }
    }
}
