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
        private static DataTable Get(string name, Func<DataTable> load)
        {
            string key = "OCache." + name;
            DataTable table = HttpRuntime.Cache[key] as DataTable;
            if (table == null)
            {
                table = load();
                HttpRuntime.Cache.Insert(key, table);
            }
            return table;
        }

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
            get { return Get("JobColumn", () => DbSession.Default.From<tbJobColumn>().Where(tbJobColumn._.Enable == true).OrderBy(tbJobColumn._.OrderID.Asc & tbJobColumn._.ID.Asc).ToDataTable()); }
            set { Set("JobColumn", value); }
        }

        /// <summary>行业: the industries an applicant chooses from.</summary>
        public static DataTable IndustryColumn
        {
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
            get { return Get("DownloadColumnOrderIDTree", () => DbSession.Default.From<VW_DownloadColumn>().Where(VW_DownloadColumn._.Enable == true).OrderBy(VW_DownloadColumn._.OrderID.Asc & VW_DownloadColumn._.ID.Asc).ToDataTable()); }
            set { Set("DownloadColumnOrderIDTree", value); }
        }
    }
}
