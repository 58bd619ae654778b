using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    /// <summary>站点设置 (the members the public site reads), kept in table tbGlobal by name.</summary>
    public static partial class Common
    {
        /// <summary>The site's address without a trailing slash (empty: links stay relative).</summary>
        public static string SiteDomain { get { return NewTools.GetGlobal("SiteDomain").TrimEnd('/'); } set { NewTools.SaveGlobal("SiteDomain", value); } }

        /// <summary>The extension of the friendly URLs, e.g. ".html".</summary>
        public static string ReWriteUrlExt { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("ReWriteUrlExt"), ".html"); } set { NewTools.SaveGlobal("ReWriteUrlExt", value); } }

        /// <summary>The skin folder, ending with a slash.</summary>
        public static string Skin { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("Skin"), "/Skins/Default/"); } set { NewTools.SaveGlobal("Skin", value); } }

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

        /// <summary>The folder static product pages are written to by default (global setting ProductHtmlTargetPath).</summary>
        public static string ProductHtmlTargetPath { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("ProductHtmlTargetPath"), "/Product/"); } set { NewTools.SaveGlobal("ProductHtmlTargetPath", value); } }

        /// <summary>The folder static project pages are written to by default (global setting ProjectHtmlTargetPath).</summary>
        public static string ProjectHtmlTargetPath { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("ProjectHtmlTargetPath"), "/Project/"); } }

        /// <summary>The folder of a project category when none is given (global setting ProjectTemplatePath).</summary>
        public static string ProjectTemplatePath { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("ProjectTemplatePath"), "/Project/"); } }

        /// <summary>The folder of the franchise articles' static pages (app setting AgentHtmlTargetPath).</summary>
        public static string AgentHtmlTargetPath { get { return NewTools.GetAppWebConfig("AgentHtmlTargetPath"); } set { NewTools.SetAppWebConfig("AgentHtmlTargetPath", value); } }

        // 站点设置 the advanced settings page writes (tbGlobal by name; the *TemplatePath ones are app settings).
        public static string AgentTemplatePath { get { return NewTools.GetAppWebConfig("AgentTemplatePath"); } set { NewTools.SetAppWebConfig("AgentTemplatePath", value); } }

        public static string ChannelHomepage { get { return NewTools.GetGlobal("ChannelHomepage"); } set { NewTools.SaveGlobal("ChannelHomepage", value); } }

        public static int CookForSession { get { return ComUtls.ParseInt(NewTools.GetGlobal("CookForSession"), 0); } set { NewTools.SaveGlobal("CookForSession", value.ToString()); } }

        public static bool EnableUserAPI { get { return ComUtls.ParseBool(NewTools.GetGlobal("EnableUserAPI"), false); } set { NewTools.SaveGlobal("EnableUserAPI", value ? "true" : "false"); } }

        public static string HelpTemplatePath { get { return NewTools.GetAppWebConfig("HelpTemplatePath"); } set { NewTools.SetAppWebConfig("HelpTemplatePath", value); } }

        public static string NewsTemplatePath { get { return NewTools.GetAppWebConfig("NewsTemplatePath"); } set { NewTools.SetAppWebConfig("NewsTemplatePath", value); } }

        public static string ProductTemplatePath { get { return NewTools.GetAppWebConfig("ProductTemplatePath"); } set { NewTools.SetAppWebConfig("ProductTemplatePath", value); } }

        public static string SignalCode { get { return NewTools.GetGlobal("SignalCode"); } set { NewTools.SaveGlobal("SignalCode", value); } }

        public static string SiteMapHtmlTargetPath { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("SiteMapHtmlTargetPath"), "/sitemap.html"); } set { NewTools.SaveGlobal("SiteMapHtmlTargetPath", value); } }

        public static string SiteMapTemplatePath { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("SiteMapTemplatePath"), "/Template/SiteMap/sitemap.html"); } set { NewTools.SaveGlobal("SiteMapTemplatePath", value); } }

        public static string SiteMapTemplateXMLPath { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("SiteMapTemplateXMLPath"), "/Template/SiteMap/sitemap.xml"); } set { NewTools.SaveGlobal("SiteMapTemplateXMLPath", value); } }

        public static string UploadFileFolder { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("UploadFileFolder"), "/UploadFiles/"); } set { NewTools.SaveGlobal("UploadFileFolder", value); } }

        public static string UploadedFolderNews { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("UploadedFolderNews"), "/UploadFiles/News/"); } set { NewTools.SaveGlobal("UploadedFolderNews", value); } }

        public static string UploadedFolderOthers { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("UploadedFolderOthers"), "/UploadFiles/Others/"); } set { NewTools.SaveGlobal("UploadedFolderOthers", value); } }

        public static string UploadedFolderProduct { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("UploadedFolderProduct"), "/UploadFiles/Product/"); } set { NewTools.SaveGlobal("UploadedFolderProduct", value); } }

        public static string UploadedFolderSource { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("UploadedFolderSource"), "/UploadFiles/Source/"); } set { NewTools.SaveGlobal("UploadedFolderSource", value); } }

        public static string UploadedFolderSystem { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("UploadedFolderSystem"), "/UploadFiles/System/"); } set { NewTools.SaveGlobal("UploadedFolderSystem", value); } }

        public static string UserAPIKey { get { return NewTools.GetGlobal("UserAPIKey"); } set { NewTools.SaveGlobal("UserAPIKey", value); } }

        public static string UserAPIUrls { get { return NewTools.GetGlobal("UserAPIUrls"); } set { NewTools.SaveGlobal("UserAPIUrls", value); } }

        /// <summary>方案/招商加盟上传目录 (global settings UploadedFolderProject, ...Agent), ending with a slash.</summary>
        public static string UploadedFolderProject { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("UploadedFolderProject"), "/UploadFiles/Project/"); } }

        public static string UploadedFolderAgent { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("UploadedFolderAgent"), "/UploadFiles/Agent/"); } }

        /// <summary>The folder member avatars are uploaded to (global setting UploadedFolderAvatar), ending with a slash.</summary>
        public static string UploadedFolderAvatar { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("UploadedFolderAvatar"), "/UploadFiles/Avatar/"); } set { NewTools.SaveGlobal("UploadedFolderAvatar", value); } }
    }
}
