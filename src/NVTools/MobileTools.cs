/*
 * Maps a section type to the mobile site's landing page, category list page and title. Each method
 * passes the type through Tools.GetSection and switches on the result, so types resolving to the
 * same section share one answer.
 */
using IXTEZO.Web.API;

namespace NVTools
{
    /// <summary>手机版工具: the mobile site's section pages.</summary>
    public static partial class MobileTools
    {
        /// <summary>The mobile site's landing page of a section.</summary>
        public static string GetColumnTypeURL(ColumnType type)
        {
            // Results not listed here go to the mobile home page.
            switch (Tools.GetSection(type))
            {
                case ColumnType.News: return "/mobile/mnews/index.aspx";
                case ColumnType.Product: return "/mobile/mproduct/index.aspx";
                case ColumnType.Project: return "/mobile/mproject/index.aspx";
                case ColumnType.Help: return "/mobile/mhelp/index.aspx";
                case ColumnType.Download: return "/mobile/mdownload/index.aspx";
                case ColumnType.Agent: return "/mobile/magent/djindex.aspx";
                default: return "/mobile/index.aspx";
            }
        }

        /// <summary>The mobile site's category list of a section (the category's sid in ?sid=).</summary>
        public static string GetColumnListURL(ColumnType type)
        {
            // News has no case here, so it shares the article list with every unlisted section; a
            // category's sid is appended by the caller.
            switch (Tools.GetSection(type))
            {
                case ColumnType.Product: return "/Mobile/MProduct/List.aspx";
                case ColumnType.Project: return "/Mobile/MProject/List.aspx";
                case ColumnType.Help: return "/Mobile/MHelp/list.aspx";
                case ColumnType.Download: return "/Mobile/MDownload/List.aspx";
                case ColumnType.Agent: return "/Mobile/MAgent/djlist.aspx";
                default: return "/Mobile/MArticle/list.aspx";
            }
        }

        /// <summary>The title of a section on the mobile site.</summary>
        public static string GetColumnTitle(ColumnType type)
        {
            // Unlisted sections get an empty title.
            switch (Tools.GetSection(type))
            {
                case ColumnType.News: return "资讯中心";
                case ColumnType.Product: return "产品中心";
                case ColumnType.Project: return "方案中心";
                case ColumnType.Help: return "帮助中心";
                case ColumnType.Download: return "下载中心";
                case ColumnType.Agent: return "招商加盟";
                default: return string.Empty;
            }
        }
    }
}
