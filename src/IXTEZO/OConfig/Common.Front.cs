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
    }
}
