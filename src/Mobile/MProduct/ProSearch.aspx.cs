/*
 * Searches products for the mobile site and renders the results page through an NVelocity
 * template. Page_Load picks the template first, because SearchProduct reads its order setting from
 * TempPath. SearchProduct then sets the query fields on the page base, runs QueryTable, and puts
 * the rows and a PageSplit into the context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;
using NVelocity;
using NVEngine.Tools;
using NVEngine;
using NVTools;

namespace IXTEZO.Web.Mobile.MProduct
{
    /// <summary>
    /// 产品搜索
    /// </summary>
    public partial class ProSearch : MUserPage
    {
        private string _sqlSearchKwd;
        private int _SearchCount;
        protected VelocityContext context = new VelocityContext();
        protected string TempPath = string.Empty;
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }
        /// <summary>
        /// 是否增加STYLE
        /// </summary>
        public override bool AddScripts
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// 样式
        /// </summary>
        public override Dictionary<string, string> Styles
        {
            get
            {
                return new Dictionary<string, string>() 
                { { "skins","/Mobile/css/skins.css"},
                  { "product","/Mobile/Css/product.css" },
                  { "common","/Mobile/css/common.css"}
                };
            }
        }
        private string Type_ = "ProSearch";
        protected void Page_Load(object sender, EventArgs e)
        {
            // The template name comes from the mobile global "ProSearchTemp", with "ProSearch01"
            // as the fallback passed to GetNotNullOrEmpty.
            string tempFileName = NVTools.Tools.GetNotNullOrEmpty(NVEngine.Tools.NewTools.GetMobileGlobal(Type_ + "Temp"), Type_ + "01");
            TempPath = NVTools.NTools.GetMobileOtherTempPath(Type_, tempFileName);
            context.Put("pagetitle", this.SqlSearchKeyword + "搜索");
            context.Put("cache", false);
            SearchProduct();
            NTools.SetColumnSeo(null, string.Empty, context, true);
            Response.Clear();
            Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
        }

        /// <summary>
        /// 搜索变量
        /// </summary>
        public string SqlSearchKeyword
        {
            set
            {
                this._sqlSearchKwd = value;
            }
            get
            {
                if (_sqlSearchKwd == null)
                {
                    // A missing kwd gives an empty keyword; otherwise it is URL-decoded, passed
                    // through FilterSql and cut to 12 characters, so a 20-character kwd keeps its
                    // first 12. The result is cached in _sqlSearchKwd.
                    string kwd = Request.QueryString["kwd"];
                    if (kwd == null)
                    {
                        _sqlSearchKwd = string.Empty;
                        return _sqlSearchKwd;
                    }
                    _sqlSearchKwd = IXTEZO.Mobile.String.FilterSql(HttpUtility.UrlDecode(kwd));
                    if (_sqlSearchKwd.Length > 12)
                    {
                        _sqlSearchKwd = _sqlSearchKwd.Substring(0, 12);
                    }
                }
                return _sqlSearchKwd;
            }
        }

        /// <summary>
        /// 查询结果数
        /// </summary>
        public int SearchCount
        {
            get
            {
                return _SearchCount;
            }
        }
        /// <summary>
        /// Static, so shared by every request in the application: the first SearchProduct call
        /// checks once whether VW_ALL has an OID column, and later calls reuse HashOID.
        /// </summary>
        static bool isInit = false;
        static bool HashOID = false;
        /// <summary>
        /// 搜索产品
        /// </summary>
        protected virtual void SearchProduct()
        {

            if (!isInit)
            {
                int count = BlueCrystal.Data.DbSession.Default.FromSql(@"select count(1) from information_schema.columns where TABLE_NAME='VW_ALL' and COLUMN_NAME in('OID')").ToScalar<int>();
                if (count > 0)
                {
                    HashOID = true;
                }
                isInit = true;
            }
            PageSize = IXTEZO.OConfig.GlobalConfig.SearchingPageSizeDefault;
            TableName = "VW_ALL";
            ShowedFields = "*";
            // A blank SqlKeyword sets no SqlWhere here. By default the keyword is matched with
            // LIKE in title, ShortDesc, Tag and MetaKeyword; a "SearchSqlTemp" setting replaces
            // that filter, with {SqlKeyword} swapped for the trimmed keyword, single quotes
            // doubled.
            if (!string.IsNullOrEmpty(SqlKeyword.Trim()))
            {
                string readValue = NVEngine.Tools.NewTools.GetMobileGlobal("SearchSqlTemp");
                if (string.IsNullOrEmpty(readValue))
                {
                    SqlWhere = " (title like '%" + SqlKeyword.Trim().Replace("'", "''") + "%' or ShortDesc like '%" + SqlKeyword.Trim().Replace("'", "''") + "%'" +
                    "or Tag like '%" + SqlKeyword.Trim().Replace("'", "''") + "%' or MetaKeyword like'%" + SqlKeyword.Replace("'", "''") + "%')";
                }
                else
                {
                    SqlWhere = readValue.Replace("{SqlKeyword}", SqlKeyword.Trim().Replace("'", "''"));
                }
                
            }
            // The template's "orderby" value wins; otherwise OType, newest ShowTime, then OrderID.
            this.SqlOrder = NVTools.Tools.GetNotNull(NVTools.NTools.GetOther("orderby", TempPath, string.Empty),"[OType] ASC,[ShowTime] DESC, [OrderID] ASC ");

            if (HashOID)
            {
                this.PK = "OID";
            }

            DT = QueryTable();
            // Counts the rows QueryTable returned, while PageSplit is given RecordCountVariable
            // for the page links.
            _SearchCount = DT.Rows.Count;
            context.Put("rows", DT.Rows);
            // The paging URL keeps the URL-encoded keyword and leaves {0} for the page number.
            context.Put("pageSplit", new PageSplit(this.RecordCountVariable, this.PageSize, this.PageIndex, "/mobile/mproduct/ProSearch.aspx?kwd=" + Context.Server.UrlEncode(SqlKeyword) + "&page={0}"));

        }

        

        /// <summary>
        /// Marks each character of str that appears anywhere in sqlkey, ignoring case, with a red
        /// font tag: str "Abc" with sqlkey "ca" gives "&lt;font
        /// color='red'&gt;A&lt;/font&gt;b&lt;font color='red'&gt;c&lt;/font&gt;". Characters are
        /// matched one at a time, not as a whole keyword.
        /// </summary>
        public virtual string Setkeys_char(string str, string sqlkey)
        {

            int sqlkeylen = sqlkey.Length;
            int strlen = str.Length;
            string str_html = "";
            string[] strs = new string[strlen];
            for (int i = 0; i <= strlen - 1; i++)
            {
                string strkey = sqlkey;
                string strs0 = str.Substring(i, 1);
                //如果有关键字是字母先将字符串变成小写
                if (strkey.ToLower().IndexOf(strs0.ToLower()) >= 0)
                {
                    strs[i] = "<font color='red'>" + strs0 + "</font>";
                }
                else
                {
                    strs[i] = strs0;
                }
            }
            for (int j = 0; j <= strs.Length - 1; j++)
            {
                str_html = str_html + strs[j];
            }
            return str_html;
        }

    }
}
