using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class Common
    {
        /// <summary>The folder static product pages are written to by default (global setting ProductHtmlTargetPath).</summary>
        public static string ProductHtmlTargetPath { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("ProductHtmlTargetPath"), "/Product/"); } set { NewTools.SaveGlobal("ProductHtmlTargetPath", value); } }

        /// <summary>The folder static project pages are written to by default (global setting ProjectHtmlTargetPath).</summary>
        public static string ProjectHtmlTargetPath { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("ProjectHtmlTargetPath"), "/Project/"); } }

        /// <summary>The folder of a project category when none is given (global setting ProjectTemplatePath).</summary>
        public static string ProjectTemplatePath { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("ProjectTemplatePath"), "/Project/"); } }
    }
}
