using System;
using System.Data;
using System.Web;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.API;
using NVEngine.Tools;

namespace NVTools
{
    /// <summary>
    /// 手机版列表: the items the mobile templates list ($mobilelisttools in every template): a page
    /// of a category's items, a section's categories and the recommended products.
    /// </summary>
    public partial class MobileListTools
    {
        /// <summary>The pager of the last GetRows: its links keep the request's sid.</summary>
        public PageSplit PageSplit { get; private set; }

        /// <summary>
        /// One page (the request's page) of the section's enabled, published items (VW_{Section}) in the
        /// request's category sid and its sub-categories, by [OrderID] ASC, [InputTime] DESC; the
        /// page holds the global {Section}PageSizeDefault items (20 when unset).
        /// </summary>
        public DataRowCollection GetRows(string type)
        {
            switch (Tools.GetColumnType(type))
            {
                case ColumnType.News: return Rows<VW_News>(ColumnType.News);
                case ColumnType.Product: return Rows<VW_Product>(ColumnType.Product);
                case ColumnType.Project: return Rows<VW_Project>(ColumnType.Project);
                case ColumnType.Help: return Rows<VW_Help>(ColumnType.Help);
                case ColumnType.Download: return Rows<VW_Download>(ColumnType.Download);
                default: return Rows<VW_Agent>(ColumnType.Agent);
            }
        }

        private DataRowCollection Rows<T>(ColumnType section) where T : Entity, new()
        {
            HttpRequest request = HttpContext.Current.Request;
            string sid = request.QueryString["sid"] ?? string.Empty;
            WhereClip where = new Field("Enable", null) == true && new Field("ShowTime", null) < DateTime.Now && new Field("sid", null).Like(sid + "%");
            PageSplit = new PageSplit(DbSession.Default.Count<T>(where), IXTEZO.ComUtls.ParseInt(NewTools.GetGlobal(section + "PageSizeDefault"), 20),
                IXTEZO.ComUtls.ParseInt(request.QueryString["page"], 1), request.Path + "?sid=" + HttpUtility.UrlEncode(sid) + "&page={0}");
            DataTable rows = DbSession.Default.From<T>().Where(where).OrderBy(new Field("OrderID", null).Asc && new Field("InputTime", null).Desc)
                .ToDataTable(PageSplit.PageSize * PageSplit.PageIndex);
            // The rows of the pages before this one are dropped.
            for (int i = Math.Min(rows.Rows.Count, PageSplit.PageSize * (PageSplit.PageIndex - 1)); i > 0; i--)
            {
                rows.Rows.RemoveAt(0);
            }
            return rows.Rows;
        }

        /// <summary>
        /// 移动列表导航: the enabled categories (VW_{Section}Column, in sid order) of the section the
        /// ListNav page shows, each with MobileURL, its mobile list.
        /// </summary>
        public DataRowCollection GetColumns()
        {
            ColumnType section = Tools.GetSection(((IXTEZO.Web.Mobile.ListNav)HttpContext.Current.Handler).columnType.Value);
            DataTable columns = DbSession.Default.FromSql(string.Format("SELECT * FROM [VW_{0}Column] WHERE [Enable] = 1 ORDER BY [sid] ASC", section)).ToDataTable();
            columns.Columns.Add("MobileURL", typeof(string), "'" + MobileTools.GetColumnListURL(section) + "?sid=' + sid");
            return columns.Rows;
        }

        /// <summary>推荐产品: a few enabled, published products picked at random, as the product pages' Commend control picks them.</summary>
        public DataRowCollection GetCommendProducts()
        {
            return DbSession.Default.FromSql("select top 3 id,columnid,sid,title,photopath,pageurl from vw_product where enable=1 and showtime<getdate() order by newid()").ToDataTable().Rows;
        }
    }
}
