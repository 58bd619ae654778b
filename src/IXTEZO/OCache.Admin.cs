using System.Data;
using System.Web;
using IXTEZO.Entities;
using BlueCrystal.Data;

namespace IXTEZO
{
    /// <summary>
    /// 缓存 (back end): the system menu tree, and the caches the back end empties ("del_html").
    /// Each cache is an entry "OCache.{name}" of the application cache; setting it to null drops it.
    /// </summary>
    public static partial class OCache
    {
        private static void SetEntry(string name, object value)
        {
            ComUtls.AddCache("OCache." + name, value, System.DateTime.Now.AddHours(1));
        }

        /// <summary>All system menu entries (VW_SystemMenu: with SID and ReName), ordered by SID.</summary>
        public static DataTable SystemMenuTree
        {
            get { return Get("SystemMenuTree", () => Table("SELECT * FROM VW_SystemMenu ORDER BY [SID] ASC")); }
            set { Set("SystemMenuTree", value); }
        }

        public static object UserGroupPermissionTree { set { SetEntry("UserGroupPermissionTree", value); } }
        public static object UserEmailColumn { set { SetEntry("UserEmailColumn", value); } }
        public static DataTable SitePageColumnTree { get { return Get("SitePageColumnTree", () => Tree("VW_SitePageColumn")); } set { Set("SitePageColumnTree", value); } }
        public static object SitePageColumn { set { SetEntry("SitePageColumn", value); } }
        public static DataTable SiteMapColumnTree { get { return Get("SiteMapColumnTree", () => Tree("VW_SiteMapColumn")); } set { Set("SiteMapColumnTree", value); } }
        public static object SiteMapColumn { set { SetEntry("SiteMapColumn", value); } }
        /// <summary>All rows of tbProjectAttributeValue in OrderID, InputTime order.</summary>
        public static DataTable ProjectAttributeValueTree
        {
            get { return Get("ProjectAttributeValueTree", () => Table("SELECT * FROM [tbProjectAttributeValue] ORDER BY [OrderID] ASC, [InputTime] ASC")); }
            set { Set("ProjectAttributeValueTree", value); }
        }
        /// <summary>All rows of tbProjectAttributeColumn in OrderID, InputTime order.</summary>
        public static DataTable ProjectAttributeTree
        {
            get { return Get("ProjectAttributeTree", () => Table("SELECT * FROM [tbProjectAttributeColumn] ORDER BY [OrderID] ASC, [InputTime] ASC")); }
            set { Set("ProjectAttributeTree", value); }
        }
        public static object ProductCommandColumnTree { set { SetEntry("ProductCommandColumnTree", value); } }
        public static DataTable ProductColumnTree { get { return Get("ProductColumnTree", () => Tree("VW_ProductColumn")); } set { SetEntry("ProductColumnTree", value); } }
        public static object ProductColumnOrderIDTree { set { SetEntry("ProductColumnOrderIDTree", value); } }
        /// <summary>All rows of tbProductAttributeValue in OrderID, InputTime order.</summary>
        public static DataTable ProductAttributeValueTree
        {
            get { return Get("ProductAttributeValueTree", () => Table("SELECT * FROM [tbProductAttributeValue] ORDER BY [OrderID] ASC, [InputTime] ASC")); }
            set { Set("ProductAttributeValueTree", value); }
        }
        /// <summary>All rows of tbProductAttributeColumn in OrderID, InputTime order.</summary>
        public static DataTable ProductAttributeTree
        {
            get { return Get("ProductAttributeTree", () => Table("SELECT * FROM [tbProductAttributeColumn] ORDER BY [OrderID] ASC, [InputTime] ASC")); }
            set { Set("ProductAttributeTree", value); }
        }
        public static object IM { set { SetEntry("IM", value); } }
        public static DataTable HelpColumn { get { return Get("HelpColumn", () => Tree("VW_HelpColumn")); } set { Set("HelpColumn", value); } }
        public static object HeaderKeywords { set { SetEntry("HeaderKeywords", value); } }
        public static DataTable EndingColumns { get { return Get("EndingColumns", () => Table("SELECT * FROM [tbEndingColumn] WHERE [Enable] = 1 ORDER BY [OrderID] ASC, [ID] ASC")); } set { Set("EndingColumns", value); } }
        public static object EmailTrafficColumnTree { set { SetEntry("EmailTrafficColumnTree", value); } }
        public static object EmailTrafficColumn { set { SetEntry("EmailTrafficColumn", value); } }
        public static DataTable EduColumn { get { return Get("EduColumn", () => DbSession.Default.FromSql("SELECT [ID], [Title] FROM [tbEdu] ORDER BY [ID]").ToDataTable()); } set { SetEntry("EduColumn", value); } }
        public static object DownloadColumnTree { set { SetEntry("DownloadColumnTree", value); } }
        public static object DownloadAttributeValueTree { set { SetEntry("DownloadAttributeValueTree", value); } }
        public static object DownloadAttributeTree { set { SetEntry("DownloadAttributeTree", value); } }
        public static object CartValue { set { SetEntry("CartValue", value); } }
        public static object CartColumn { set { SetEntry("CartColumn", value); } }
        public static DataTable AgentColumn { get { return Get("AgentColumn", () => Tree("VW_AgentColumn")); } set { Set("AgentColumn", value); } }
        public static object AdColumnTree { set { SetEntry("AdColumnTree", value); } }

        public static partial class UserCache
        {
            public static DataTable FavoriteColumns { get { return DbSession.Default.From<tbMyFavoritesColumn>().Where(tbMyFavoritesColumn._.UserName == OSession.Mem.Username || tbMyFavoritesColumn._.isSystem == true).OrderBy(tbMyFavoritesColumn._.OrderID.Asc && tbMyFavoritesColumn._.ID.Asc).ToDataTable(); } set { SetEntry("UserCache.FavoriteColumns", value); } }
        }
    }
}
