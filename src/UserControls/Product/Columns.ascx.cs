/*
 * Renders the product column navigation into _sbSlider on page load. BindObjects loads the enabled
 * columns and writes an h4 link for each column whose ParentID is 1. For the top-level column
 * matching the request sid, or for every one when there is none, AppendSubColumns adds a ul of its
 * direct children. Children are found by sid prefix and length, not by ParentID.
 */
namespace IXTEZO.Web.UserControls.Product
{
    using BlueCrystal.Data;
    using IXTEZO.Entities;
    using IXTEZO.OConfig;
    using IXTEZO.Web;
    using IXTEZO.Web.API;
    using IXTEZO.Web.UI;
    using System;
    using System.Data;
    using System.Text;

    public class UserControls_Product_Columns : RichBaseUserControl
    {
        private StringBuilder _sbHtml = new StringBuilder();
        protected StringBuilder _sbSlider = new StringBuilder();

        /// <summary>
        /// The title fills both the link text and its title attribute through the repeated {2}
        /// placeholder.
        /// </summary>
        private static readonly string Pro_Body1 =
            "<h4 sid=\"{0}\"><a href=\"{1}\" title=\"{2}\">{2}</a></h4>";

        private static readonly string Pro_Head2 = "<ul>";
        private static readonly string Pro_Body2 =
            "<li sid=\"{0}\"><a href=\"{1}\" title=\"{2}\">{2}</a></li>";
        private static readonly string Pro_End2 = "</ul>";

        private const string START_HTML = @"<tr>
<td class='top_column'><img onclick=""contractExtendProdColumn(this,'{$Skin$}')"" src='{$Skin$}img/ico13.gif' class='p' alt='收缩' title='单击收缩'><a href='product-{sid}{url_ext}'>{title}</a></td>
</tr>
<tr>
<td class='sub_columns'>
";

        private const string A_HTML = "<a href='product-{sid}{url_ext}'>{title}</a>";

        private const string END_HTML = @"</td>
</tr>
";
        private static readonly string Domain = Common.SiteDomain;


        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        protected string OHtml
        {
            get { return _sbHtml.ToString(); }
        }

        public static DataTable ProductColumnTreea
        {
            get
            {
                // Queried afresh on every get, with only enabled columns, ordered by OrderID then
                // ID; the setter stores nothing.
                DataTable f_dtSource = DbSession.Default.From<VW_ProductColumn>()
                    .Select(VW_ProductColumn._.Title, VW_ProductColumn._.sid,
                    VW_ProductColumn._.ExpandURL, VW_ProductColumn._.URL,
                    VW_ProductColumn._.ParentID, VW_ProductColumn._.Directory)
                .Where(VW_ProductColumn._.Enable == true)
                .OrderBy(VW_ProductColumn._.OrderID.Asc & VW_ProductColumn._.ID.Asc).ToDataTable();

                return f_dtSource;
            }
            set
            {
                if (value == null)
                {

                }
            }
        }

        private void AppendSubColumns(string reSid)
        {
            // A direct child's sid starts with the parent sid and is exactly five characters
            // longer; the like filter also returns the parent and deeper descendants, which the
            // length test drops, so a 5-character parent keeps only 10-character matches.
            int iLength = reSid.Length + 5;

            DataRow[] _drs = DT.Select(" [SID] like '" + reSid + "%'");
            if (_drs.Length == 0)
                return;

            // The ul opens before the first child and closes after the loop only if one was
            // written, so a column without direct children adds no empty list.
            bool cFirst = false;
            for (int i = 0; i < _drs.Length; i++)
            {
                DataRow dr = _drs[i];

                string title = dr["Title"].ToString();
                string sid = dr["SID"].ToString();
                string URL = dr["URL"].ToString();
                string ExpandURL = dr["ExpandURL"].ToString();
                string directory = dr["directory"].ToString();

                if (sid.Length == iLength)
                {
                    if (cFirst == false)
                    {
                        _sbSlider.Append(Pro_Head2);
                        cFirst = true;
                    }
                    _sbSlider.AppendFormat(Pro_Body2,
                        sid, SysCommon.GetColumnURL(directory, URL, sid, ExpandURL, ColumnType.Product), title);
                }
            }

            if (cFirst)
            {
                _sbSlider.Append(Pro_End2);
            }
        }

        private string _sid;

        protected string SID
        {
            get
            {
                // The value QS returns for sid is cached once it is non-null.
                if (_sid == null)
                {
                    _sid = (string)(QS("sid"));
                }
                return _sid;
            }
        }

        private void BindObjects()
        {
            // AppendSubColumns filters this same table for each expanded column.
            DT = ProductColumnTreea;

            DataRow[] drs = DT.Select(" [ParentID]=1");
            foreach (DataRow dr in drs)
            {
                #region
                string currSid = dr["SID"].ToString();
                string title = dr["Title"].ToString();
                string URL = dr["URL"].ToString();
                string ExpandURL = dr["ExpandURL"].ToString();
                string directory = dr["directory"].ToString();

                _sbSlider.AppendFormat(Pro_Body1, currSid,
                    SysCommon.GetColumnURL(directory, URL, currSid, ExpandURL, ColumnType.Product), title);
                // A request sid such as 0000100002 starts with its top-level column's sid, so only
                // that branch expands; with no sid every branch expands.
                if (string.IsNullOrEmpty(SID) || SID.StartsWith(currSid))
                {
                    AppendSubColumns(currSid);
                }
                #endregion
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            BindObjects();
        }
    }
}
