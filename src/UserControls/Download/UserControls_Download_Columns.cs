/*
 * Builds the HTML list items of the download column menu into _sbSlider. Page_Load calls
 * BindObjects, which copies the cached column tree, keeps the top-level rows and writes one link
 * per column. When sid has two or three comma-separated parts, the column named by its first two
 * parts is followed by a nested list of its direct subcolumns from AppendSubColumns.
 */
using System;
using System.Text;
using IXTEZO.BLL;
using IXTEZO.Web.UI;
using IXTEZO.OConfig;
using IXTEZO.Utls;
using IXTEZO.Entities;
using System.Data;
using System.Text.RegularExpressions;
using IXTEZO.Web.API;

namespace IXTEZO.Web.UserControls.Download
{

    public partial class UserControls_Download_Columns : IXTEZO.Web.UI.RichBaseUserControl
    {
        //已经获取好的html输出变量
        StringBuilder _sbHtml = new StringBuilder();
        /// <summary>
        /// 组装对象后输出的HTML
        /// </summary>
        protected string OHtml
        {
            get { return _sbHtml.ToString(); }
        }

        private void BindAllColumns()
        {

        }


        protected StringBuilder _sbSlider = new StringBuilder();
        private void AppendSubColumns(string reSid)
        {
            // Direct children are the rows whose SID is exactly five characters longer than reSid:
            // for a reSid of length 4, only SIDs of length 9 are kept.
            int len = reSid.Length + 5;
            DataRow[] subRows = IXTEZO.BLL.Download.GetSubColumnsBySID(reSid);
            if (subRows.Length == 0)
                return;
            bool isBegin = false;
            for (int j = 0; j < subRows.Length; j++)
            {
                DataRow subRow = subRows[j];
                string title = subRow["Title"].ToString();
                string subSid = subRow["SID"].ToString();
                if (subSid.Length == len)
                {

                    // The wrapping ul is opened lazily, so nothing is written when no row has the
                    // child length.
                    if (!isBegin)
                    {
                        _sbSlider.Append("<li class=\"sub_column\"><ul>");
                        isBegin = true;
                    }
                    _sbSlider.AppendFormat("<li sid='{0}'><a href=\"" + IXTEZO.OConfig.Common.SiteDomain + "/download/list-{0}-1{1}\">{2}</a></li>", subSid, UrlExt, title);
                }
            }
            if (isBegin)
            {
                _sbSlider.Append("</ul></li>");
            }
        }

        string _sid;//栏目SID
        protected string SID
        {
            get
            {
                if (_sid == null)
                {
                    _sid = QS("sid");
                }
                return _sid;
            }
        }

        private void BindObjects()
        {
            // Copy gives a separate table, so setting RowFilter below does not touch the cached
            // tree's view.
            DT = IXTEZO.OCache.DownloadColumnOrderIDTree.Copy();

            string mid = null;
            // A sid of "5,12" has two parts and is used as is, while "5,12,30" has three and loses
            // its last part to become "5,12". Any other count leaves mid null, and no submenu is
            // shown.
            int len = SID.Split(',').Length;
            if (len == 2)
            {
                mid = SID;
            }
            else if (len == 3)
            {
                mid = Regex.Replace(SID, @",\d+$", string.Empty);
            }

            string reStr = string.Format("{0}=1", VW_DownloadColumn._.ParentID.Name);
            DT.DefaultView.RowFilter = reStr;
            // If no row has ParentID 1, the filter falls back to all enabled rows.
            if (DT.DefaultView.Count == 0)
            {
                reStr = "[Enable]=1";
                DT.DefaultView.RowFilter = reStr;
            }

            for (int j = 0; j < DT.DefaultView.Count; j++)
            {
                DataRowView row = DT.DefaultView[j];
                string subSid = row["SID"].ToString();
                string title = row["Title"].ToString();
                _sbSlider.AppendFormat("<li sid='{0}'><a href=\"" + IXTEZO.OConfig.Common.SiteDomain + "/download/list-{0}-1{1}\">{2}</a></li>", subSid, UrlExt, title);
                // The submenu is appended right after its parent's item, inside the same list.
                if (mid != null && subSid == mid)
                {
                    AppendSubColumns(mid);
                }
            }
           
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            BindObjects();
        }
    }
}
