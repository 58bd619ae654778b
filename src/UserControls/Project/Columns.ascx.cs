/*
 * Builds the project column navigation as HTML fragments for the control's markup. Page_Load calls
 * BindObjects, which writes one list item into _sbSlider for each top-level column of a copy of
 * the cached column tree. For the branch selected by the sid query value, it inserts that branch's
 * direct children through AppendSubColumns right after the parent's item. BindAllColumns fills
 * _sbHtml, exposed as OHtml, with a table layout: one block per top column with its child links.
 */
using System;
using System.Linq;
using System.Text;
using IXTEZO.OConfig;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using IXTEZO.Entities;
using IXTEZO.BLL;

namespace IXTEZO.Web.UserControls.Project
{
    public class UserControls_Project_Columns : IXTEZO.Web.UI.RichBaseUserControl
    {
        #region 变量
        /// <summary>
        /// Placeholders {sid}, {title} and {$Skin$} are filled for each row; {url_ext} is filled
        /// once for the whole builder at the end of BindAllColumns.
        /// </summary>
        private const string START_HTML = "<tr>\r\n<td class='top_column'><img onclick=\"contractExtendProdColumn(this,'{$Skin$}')\" src='{$Skin$}img/ico13.gif' class='p' alt='收缩' title='单击收缩'><a href='Project-{sid}{url_ext}'>{title}</a></td>\r\n</tr>\r\n<tr>\r\n<td class='sub_columns'>\r\n";
        private const string A_HTML = "<a href='/Project/Project-{sid}{url_ext}'>{title}</a>";
        private const string END_HTML = "</td>\r\n</tr>\r\n";
        private StringBuilder _sbHtml = new StringBuilder();
        protected StringBuilder _sbSlider = new StringBuilder();
        private string _sid;
        #endregion
        #region 属性
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }
        protected string OHtml
        {
            get
            {
                return _sbHtml.ToString();
            }
        }
        #endregion
        private void BindAllColumns()
        {
            // The cached table is used directly here because no RowFilter is set on it.
            DT = IXTEZO.OCache.ProjectColumnTree;
            DataRow[] rows = BLL.Site.GetTopColumns(DT);
            foreach (DataRow row in rows)
            {
                string sid = row[VW_ProjectColumn._.sid.Name].ToString();
                string title = row[VW_ProjectColumn._.Title.Name].ToString();
                // Each top column opens a block, its children follow as anchors, and END_HTML
                // closes it, so the blocks never nest.
                _sbHtml.Append(START_HTML.Replace("{sid}", sid).Replace("{title}", title).Replace("{$Skin$}", IXTEZO.OConfig.Common.Skin));
                int id = (int)row["ID"];
                DataRow[] child = BLL.Site.GetColumns(DT, id);
                foreach (DataRow row0 in child)
                {
                    sid = row0[VW_ProjectColumn._.sid.Name].ToString();
                    title = row0[VW_ProjectColumn._.Title.Name].ToString();
                    _sbHtml.Append(A_HTML.Replace("{sid}", sid).Replace("{title}", title));
                }
                _sbHtml.Append(END_HTML);
            }
            // Done once after the loop because every block contains the {url_ext} placeholder.
            _sbHtml.Replace("{url_ext}", base.UrlExt);
        }
        /// <summary>
        /// reSid为频道编号必须是2级栏目
        /// </summary>
        private void AppendSubColumns(string reSid)
        {
            // Only rows whose SID is exactly five characters longer than the parent's count as
            // direct children, e.g. a 7-character reSid accepts only 12-character SIDs; deeper
            // rows are skipped.
            int length = reSid.Length + 5;
            DataRow[] rows = BLL.Project.GetSubColumnsBySID(reSid);
            if (rows.Length == 0)
            {
                return;
            }
            // The wrapper list opens on the first direct child and closes only if it was opened,
            // so a parent with no direct children adds no empty list.
            bool hasChild = false;
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = rows[i];
                string title = row["Title"].ToString();
                string sid = row["SID"].ToString();
                string url = row["URL"].ToString();
                string expandUrl = row["ExpandURL"].ToString();
                string directory = row["directory"].ToString();
                if (sid.Length == length)
                {
                    if (!hasChild)
                    {
                        _sbSlider.Append("<li class=\"sub_column\"><ul>");
                        hasChild = true;
                    }
                    _sbSlider.AppendFormat("<li sid='{0}'><a href='{1}'>{2}</a></li>", sid, API.SysCommon.GetColumnURL(directory, url, sid, expandUrl, API.ColumnType.ProjectColumn), title);
                }
            }
            if (hasChild)
                _sbSlider.Append("</ul></li>");
        }
        /// <summary>
        /// Read from the query string on first access and kept for the control's lifetime; a
        /// missing parameter yields whatever QS returns for it.
        /// </summary>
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
            // Copied because setting RowFilter below changes the table's DefaultView, which would
            // otherwise alter the shared cached tree.
            DT = IXTEZO.OCache.ProjectColumnTree.Copy();
            //不支持四级
            string subKey = null;
            // The number of comma-separated parts chooses the branch to expand: two parts use the
            // SID itself, three drop the trailing ",digits" (e.g. "a,b,12" becomes "a,b"), and any
            // other count, including an empty SID, expands nothing.
            int dotN = SID.Split(',').Length;
            if (dotN == 2)
            {
                subKey = SID;
            }
            else if (dotN == 3)
            {
                subKey = Regex.Replace(SID, ",\\d+$", string.Empty);
            }
            // Top-level items are rows with ParentID 1; if none exist, every enabled row is listed
            // instead.
            string filter = string.Format("{0}=1", VW_ProjectColumn._.ParentID.Name);
            DT.DefaultView.RowFilter = filter;
            if (DT.DefaultView.Count == 0)
            {
                filter = "[Enable]=1";
                DT.DefaultView.RowFilter = filter;
            }
            for (int i = 0; i < DT.DefaultView.Count; i++)
            {
                DataRowView row = DT.DefaultView[i];
                string sid = row["SID"].ToString();
                string title = row["Title"].ToString();
                string url = row["URL"].ToString();
                string expandUrl = row["ExpandURL"].ToString();
                string directory = row["directory"].ToString();
                _sbSlider.AppendFormat("<li sid='{0}'><a href=\"{1}\">{2}</a></li>", sid, API.SysCommon.GetColumnURL(directory, url, sid, expandUrl, API.ColumnType.ProjectColumn), title);
                // Children are appended immediately after their parent's item, so the nested list
                // follows the matching entry in _sbSlider.
                if (subKey != null && sid == subKey)
                {
                    AppendSubColumns(subKey);
                }
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            BindObjects();
        }
    }
}
