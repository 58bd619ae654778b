using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class Common
    {
        // 站点设置 the advanced settings page writes (tbGlobal by name).
        public static string AgentTemplatePath { get { return NewTools.GetGlobal("AgentTemplatePath"); } set { NewTools.SaveGlobal("AgentTemplatePath", value); } }
        public static string ChannelHomepage { get { return NewTools.GetGlobal("ChannelHomepage"); } set { NewTools.SaveGlobal("ChannelHomepage", value); } }
        public static int CookForSession { get { return ComUtls.ParseInt(NewTools.GetGlobal("CookForSession"), 0); } set { NewTools.SaveGlobal("CookForSession", value.ToString()); } }
        public static bool EnableUserAPI { get { return ComUtls.ParseBool(NewTools.GetGlobal("EnableUserAPI"), false); } set { NewTools.SaveGlobal("EnableUserAPI", value ? "true" : "false"); } }
        public static string HelpTemplatePath { get { return NewTools.GetGlobal("HelpTemplatePath"); } set { NewTools.SaveGlobal("HelpTemplatePath", value); } }
        public static string NewsTemplatePath { get { return NewTools.GetGlobal("NewsTemplatePath"); } set { NewTools.SaveGlobal("NewsTemplatePath", value); } }
        public static string ProductTemplatePath { get { return NewTools.GetGlobal("ProductTemplatePath"); } set { NewTools.SaveGlobal("ProductTemplatePath", value); } }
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
    }
}
