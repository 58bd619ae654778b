using System.Data;
using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO
{
    /// <summary>
    /// 缓存 (ads, friend links, keywords, tags, videos, online service): the category trees
    /// (all rows of their view, with SID and ReName, in SID order) and the service groups.
    /// </summary>
    public static partial class OCache
    {
        private static DataTable Tree(string view)
        {
            return DbSession.Default.FromSql("SELECT * FROM " + view + " ORDER BY [SID] ASC").ToDataTable();
        }

        /// <summary>标签分类.</summary>
        public static DataTable TagColumn
        {
            get { return Get("TagColumn", () => Tree("VW_TagColumn")); }
            set { Set("TagColumn", value); }
        }

        /// <summary>关键字分类.</summary>
        public static DataTable KeywordColumn
        {
            get { return Get("KeywordColumn", () => Tree("VW_KeywordColumn")); }
            set { Set("KeywordColumn", value); }
        }

        /// <summary>关键字分类树.</summary>
        public static DataTable KeywordColumnTree
        {
            get { return Get("KeywordColumnTree", () => Tree("VW_KeywordColumn")); }
            set { Set("KeywordColumnTree", value); }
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

        /// <summary>视频分类树.</summary>
        public static DataTable VideoColumnTree
        {
            get { return Get("VideoColumnTree", () => Tree("VW_VideoColumn")); }
            set { Set("VideoColumnTree", value); }
        }

        /// <summary>在线客服分组: enabled groups in OrderID order.</summary>
        public static DataTable IMGroups
        {
            get { return Get("IMGroups", () => DbSession.Default.From<tbIMGroup>().Where(tbIMGroup._.Enable == true).OrderBy(tbIMGroup._.OrderID.Asc & tbIMGroup._.ID.Asc).ToDataTable()); }
            set { Set("IMGroups", value); }
        }
    }
}
