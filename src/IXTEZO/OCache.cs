/*
 * Loads lookup tables from the database once and keeps them in the ASP.NET application cache under
 * keys "OCache." plus a name. Most properties pair a getter through Get with a setter through Set.
 * An administrator page drops a table by assigning null, and the next read loads it again. A
 * second store, SetEntry, hands values to ComUtls.AddCache with a one-hour time; several
 * write-only properties and a few setters use it. Loaders either build typed queries on
 * DbSession.Default or run raw SQL through the Table and Tree helpers.
 */
using System;
using System.Data;
using System.Web;
using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO
{
    /// <summary>
    /// 数据缓存: tables the site reads often (categories and choice lists), kept in the
    /// application cache until an administrator changes them (setting one to null drops it).
    /// </summary>
    public static partial class OCache
    {
        /// <summary>
        /// Cache-aside read: looks the key up in HttpRuntime.Cache and, on a miss, runs load and
        /// inserts the result with no expiry time. There is no lock, so two requests that miss
        /// together each run load, and the later Insert replaces the earlier entry. Callers get the
        /// cached DataTable object itself, so a change to its rows is seen by every later reader.
        /// </summary>
        private static DataTable Get(string name, Func<DataTable> load)
        {
            // Set and SetEntry use the same "OCache." prefix, so a given name maps to the same key
            // in all three.
            string key = "OCache." + name;
            DataTable table = HttpRuntime.Cache[key] as DataTable;
            if (table == null)
            {
                // Load runs only on a miss, so the database query runs once until the entry is
                // removed.
                table = load();
                HttpRuntime.Cache.Insert(key, table);
            }
            return table;
        }

        /// <summary>
        /// A null value removes the entry, so the next Get reloads from the database. Any other
        /// table replaces the entry, again with no expiry, and is served as given until it is
        /// replaced or dropped.
        /// </summary>
        private static void Set(string name, DataTable value)
        {
            string key = "OCache." + name;
            if (value == null)
            {
                HttpRuntime.Cache.Remove(key);
            }
            else
            {
                HttpRuntime.Cache.Insert(key, value);
            }
        }

        /// <summary>招聘分类: enabled job categories in OrderID order.</summary>
        public static DataTable JobColumn
        {
            // Only rows with Enable true. The & joins the two orderings, so rows with the same
            // OrderID come in ID order.
            get { return Get("JobColumn", () => DbSession.Default.From<tbJobColumn>().Where(tbJobColumn._.Enable == true).OrderBy(tbJobColumn._.OrderID.Asc & tbJobColumn._.ID.Asc).ToDataTable()); }
            set { Set("JobColumn", value); }
        }

        /// <summary>行业: the industries an applicant chooses from.</summary>
        public static DataTable IndustryColumn
        {
            // Every industry, enabled or not, in ID order.
            get { return Get("IndustryColumn", () => DbSession.Default.From<tbIndustry>().OrderBy(tbIndustry._.ID.Asc).ToDataTable()); }
            set { Set("IndustryColumn", value); }
        }

        /// <summary>申请理由: enabled reasons of a franchise application in OrderID order.</summary>
        public static DataTable AgentApplyColumn
        {
            get { return Get("AgentApplyColumn", () => DbSession.Default.From<tbAgentApplyColumn>().Where(tbAgentApplyColumn._.Enable == true).OrderBy(tbAgentApplyColumn._.OrderID.Asc & tbAgentApplyColumn._.ID.Asc).ToDataTable()); }
            set { Set("AgentApplyColumn", value); }
        }

        /// <summary>资讯分类树: enabled news categories in sid order.</summary>
        public static DataTable NewsColumnTree
        {
            // Reads the view rather than the table and keeps its sid order; only enabled rows.
            get { return Get("NewsColumnTree", () => DbSession.Default.From<VW_NewsColumn>().Where(VW_NewsColumn._.Enable == true).OrderBy(VW_NewsColumn._.sid.Asc).ToDataTable()); }
            set { Set("NewsColumnTree", value); }
        }

        /// <summary>方案分类树: enabled solution categories in sid order.</summary>
        public static DataTable ProjectColumnTree
        {
            get { return Get("ProjectColumnTree", () => DbSession.Default.From<VW_ProjectColumn>().Where(VW_ProjectColumn._.Enable == true).OrderBy(VW_ProjectColumn._.sid.Asc).ToDataTable()); }
            set { Set("ProjectColumnTree", value); }
        }

        /// <summary>下载分类: enabled download categories in OrderID order.</summary>
        public static DataTable DownloadColumnOrderIDTree
        {
            // Enabled rows sorted by OrderID, with ID breaking ties.
            get { return Get("DownloadColumnOrderIDTree", () => DbSession.Default.From<VW_DownloadColumn>().Where(VW_DownloadColumn._.Enable == true).OrderBy(VW_DownloadColumn._.OrderID.Asc & VW_DownloadColumn._.ID.Asc).ToDataTable()); }
            set { Set("DownloadColumnOrderIDTree", value); }
        }

        /// <summary>
        /// Stores through ComUtls.AddCache with an absolute time one hour after the call; a value
        /// set at 10:15 gets 11:15. Unlike Set, it has no separate branch for null.
        /// </summary>
        private static void SetEntry(string name, object value)
        {
            ComUtls.AddCache("OCache." + name, value, System.DateTime.Now.AddHours(1));
        }

        /// <summary>All system menu entries (VW_SystemMenu: with SID and ReName), ordered by SID.</summary>
        public static DataTable SystemMenuTree
        {
            // Uses the raw-SQL helper Table; the view must have a SID column for the ORDER BY.
            get { return Get("SystemMenuTree", () => Table("SELECT * FROM VW_SystemMenu ORDER BY [SID] ASC")); }
            set { Set("SystemMenuTree", value); }
        }

        /// <summary>
        /// Only a setter: the value goes through SetEntry under "OCache.UserGroupPermissionTree"
        /// with the one-hour time.
        /// </summary>
        public static object UserGroupPermissionTree { set { SetEntry("UserGroupPermissionTree", value); } }

        public static object UserEmailColumn { set { SetEntry("UserEmailColumn", value); } }

        /// <summary>
        /// Loaded by Tree, so rows come in SID order; the setter goes through Set.
        /// </summary>
        public static DataTable SitePageColumnTree { get { return Get("SitePageColumnTree", () => Tree("VW_SitePageColumn")); } set { Set("SitePageColumnTree", value); } }

        public static object SitePageColumn { set { SetEntry("SitePageColumn", value); } }

        public static DataTable SiteMapColumnTree { get { return Get("SiteMapColumnTree", () => Tree("VW_SiteMapColumn")); } set { Set("SiteMapColumnTree", value); } }

        public static object SiteMapColumn { set { SetEntry("SiteMapColumn", value); } }

        /// <summary>All rows of tbProjectAttributeValue in OrderID, InputTime order.</summary>
        public static DataTable ProjectAttributeValueTree
        {
            // Raw SQL through Table: every row, sorted by OrderID and then by InputTime.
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

        /// <summary>
        /// Reads through Get but writes through SetEntry under the same key
        /// "OCache.ProductColumnTree", so assigning null does not take Set's Remove branch.
        /// </summary>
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

        /// <summary>
        /// Only enabled rows (Enable = 1), in OrderID order with ID breaking ties.
        /// </summary>
        public static DataTable EndingColumns { get { return Get("EndingColumns", () => Table("SELECT * FROM [tbEndingColumn] WHERE [Enable] = 1 ORDER BY [OrderID] ASC, [ID] ASC")); } set { Set("EndingColumns", value); } }

        public static object EmailTrafficColumnTree { set { SetEntry("EmailTrafficColumnTree", value); } }

        public static object EmailTrafficColumn { set { SetEntry("EmailTrafficColumn", value); } }

        /// <summary>
        /// Loads only the ID and Title columns. Like ProductColumnTree, its setter goes through
        /// SetEntry rather than Set.
        /// </summary>
        public static DataTable EduColumn { get { return Get("EduColumn", () => DbSession.Default.FromSql("SELECT [ID], [Title] FROM [tbEdu] ORDER BY [ID]").ToDataTable()); } set { SetEntry("EduColumn", value); } }

        public static object DownloadColumnTree { set { SetEntry("DownloadColumnTree", value); } }

        public static object DownloadAttributeValueTree { set { SetEntry("DownloadAttributeValueTree", value); } }

        public static object DownloadAttributeTree { set { SetEntry("DownloadAttributeTree", value); } }

        public static object CartValue { set { SetEntry("CartValue", value); } }

        public static object CartColumn { set { SetEntry("CartColumn", value); } }

        /// <summary>
        /// Loaded through Tree, so the view must have a SID column.
        /// </summary>
        public static DataTable AgentColumn { get { return Get("AgentColumn", () => Tree("VW_AgentColumn")); } set { Set("AgentColumn", value); } }

        public static object AdColumnTree { set { SetEntry("AdColumnTree", value); } }

        public static partial class UserCache
        {
            /// <summary>
            /// Not cached: every read queries tbMyFavoritesColumn for the signed-in member's rows
            /// (OSession.Mem.Username) plus those with isSystem true, so the result differs per
            /// session. The setter stores through SetEntry under
            /// "OCache.UserCache.FavoriteColumns".
            /// </summary>
            public static DataTable FavoriteColumns { get { return DbSession.Default.From<tbMyFavoritesColumn>().Where(tbMyFavoritesColumn._.UserName == OSession.Mem.Username || tbMyFavoritesColumn._.isSystem == true).OrderBy(tbMyFavoritesColumn._.OrderID.Asc && tbMyFavoritesColumn._.ID.Asc).ToDataTable(); } set { SetEntry("UserCache.FavoriteColumns", value); } }
        }

        /// <summary>会员等级: all member groups in OrderID order (the guest group first).</summary>
        public static DataTable UserGroup
        {
            // Every group, in OrderID order with ID breaking ties.
            get { return Get("UserGroup", () => DbSession.Default.From<tbUserGroup>().OrderBy(tbUserGroup._.OrderID.Asc & tbUserGroup._.ID.Asc).ToDataTable()); }
            set { Set("UserGroup", value); }
        }

        /// <summary>
        /// Builds "SELECT * FROM &lt;view&gt; ORDER BY [SID] ASC" by string concatenation, so view
        /// goes into the SQL text unchanged. Every caller here passes a fixed view name, and the
        /// view must have a SID column.
        /// </summary>
        private static DataTable Tree(string view)
        {
            return DbSession.Default.FromSql("SELECT * FROM " + view + " ORDER BY [SID] ASC").ToDataTable();
        }

        /// <summary>标签分类 (dropping it drops the tag picker's list too).</summary>
        public static DataTable TagColumn
        {
            get { return Get("TagColumn", () => Tree("VW_TagColumn")); }
            // Besides its own entry, removes the cache key "tbTagColumn" (no "OCache." prefix)
            // through ComUtls.RemoveCache. It does so on every assignment, a new table as well as
            // null.
            set { Set("TagColumn", value); ComUtls.RemoveCache("tbTagColumn"); }
        }

        /// <summary>关键字分类 (dropping it drops the keyword picker's list too).</summary>
        public static DataTable KeywordColumn
        {
            get { return Get("KeywordColumn", () => Tree("VW_KeywordColumn")); }
            // Like TagColumn, also removes "tbKeywordColumn" on every assignment.
            set { Set("KeywordColumn", value); ComUtls.RemoveCache("tbKeywordColumn"); }
        }

        /// <summary>关键字分类树: the same table as KeywordColumn.</summary>
        public static DataTable KeywordColumnTree
        {
            // Delegates to KeywordColumn, so both names share the one entry
            // "OCache.KeywordColumn". Setting either also removes "tbKeywordColumn".
            get { return KeywordColumn; }
            set { KeywordColumn = value; }
        }

        /// <summary>友情链接分类.</summary>
        public static DataTable FriendLinkColumn
        {
            get { return Get("FriendLinkColumn", () => Tree("VW_FriendLinkColumn")); }
            set { Set("FriendLinkColumn", value); }
        }

        /// <summary>视频分类.</summary>
        public static DataTable VideoColumn
        {
            get { return Get("VideoColumn", () => Tree("VW_VideoColumn")); }
            set { Set("VideoColumn", value); }
        }

        /// <summary>视频分类树: the same table as VideoColumn.</summary>
        public static DataTable VideoColumnTree
        {
            // Delegates to VideoColumn; both names share the entry "OCache.VideoColumn".
            get { return VideoColumn; }
            set { VideoColumn = value; }
        }

        /// <summary>在线客服分组: enabled groups in OrderID order.</summary>
        public static DataTable IMGroups
        {
            // Enabled groups only, in OrderID order and then by ID.
            get { return Get("IMGroups", () => DbSession.Default.From<tbIMGroup>().Where(tbIMGroup._.Enable == true).OrderBy(tbIMGroup._.OrderID.Asc & tbIMGroup._.ID.Asc).ToDataTable()); }
            set { Set("IMGroups", value); }
        }

        /// <summary>
        /// Runs the given SQL text unchanged on DbSession.Default; every caller here passes a
        /// constant string.
        /// </summary>
        private static DataTable Table(string sql)
        {
            return DbSession.Default.FromSql(sql).ToDataTable();
        }

        /// <summary>职位.</summary>
        public static DataTable PositionColumn
        {
            get { return Get("PositionColumn", () => Table("SELECT * FROM tbPosition ORDER BY ID ASC")); }
            set { Set("PositionColumn", value); }
        }

        /// <summary>退订原因: the reasons subscribers gave (tbUserEmail.DisOrderReason), each once.</summary>
        public static DataTable UserEmailUnBookColumn
        {
            // DISTINCT gives each reason once, and <> '' drops empty reasons. NULL reasons drop
            // out too, because NULL <> '' is not true in SQL. The column comes back named Title.
            get { return Get("UserEmailUnBookColumn", () => Table("SELECT DISTINCT DisOrderReason AS Title FROM tbUserEmail WHERE DisOrderReason <> ''")); }
            set { Set("UserEmailUnBookColumn", value); }
        }

        /// <summary>订单状态.</summary>
        public static DataTable OrderStates
        {
            get { return Get("OrderStates", () => Table("SELECT * FROM tbOrderState ORDER BY ID ASC")); }
            set { Set("OrderStates", value); }
        }

        /// <summary>付款状态.</summary>
        public static DataTable PaymentStates
        {
            get { return Get("PaymentStates", () => Table("SELECT * FROM tbPayState ORDER BY ID ASC")); }
            set { Set("PaymentStates", value); }
        }

        /// <summary>配送状态.</summary>
        public static DataTable DeliveryStates
        {
            get { return Get("DeliveryStates", () => Table("SELECT * FROM tbDeliveryState ORDER BY ID ASC")); }
            set { Set("DeliveryStates", value); }
        }

        /// <summary>付款方式.</summary>
        public static DataTable PaymentMethods
        {
            // Sorted by OrderID with ID breaking ties; DeliveryMethods below sorts the same way.
            get { return Get("PaymentMethods", () => Table("SELECT * FROM tbPayMethod ORDER BY OrderID ASC, ID ASC")); }
            set { Set("PaymentMethods", value); }
        }

        /// <summary>配送方式.</summary>
        public static DataTable DeliveryMethods
        {
            get { return Get("DeliveryMethods", () => Table("SELECT * FROM tbDeliveryMethod ORDER BY OrderID ASC, ID ASC")); }
            set { Set("DeliveryMethods", value); }
        }
    }
}
