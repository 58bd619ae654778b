using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class Common
    {
        /// <summary>资讯静态页目录 (app setting NewsHtmlTargetPath): a new news category's default directory.</summary>
        public static string NewsHtmlTargetPath
        {
            get { return NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("NewsHtmlTargetPath"), "/html/news/"); }
            set { NewTools.SetAppWebConfig("NewsHtmlTargetPath", value); }
        }

        /// <summary>帮助静态页目录 (app setting HelpHtmlTargetPath).</summary>
        public static string HelpHtmlTargetPath
        {
            get { return NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("HelpHtmlTargetPath"), "/html/help/"); }
            set { NewTools.SetAppWebConfig("HelpHtmlTargetPath", value); }
        }

        /// <summary>帮助上传目录 (app setting UploadedFolderHelp): where the help editor's uploads go.</summary>
        public static string UploadedFolderHelp
        {
            get { return NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("UploadedFolderHelp"), "/Uploadfiles/Help/"); }
        }
    }
}
