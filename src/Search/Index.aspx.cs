/*
 * Renders the site-wide search page. Page_Load resolves the template first, because SearchProduct
 * reads its "orderby" setting from it. SearchProduct then builds a SQL filter over the VW_All view
 * from a cleaned keyword and optional type list, runs a paged query, highlights matches and adds
 * related tags. The static flags record once per application domain whether the view has OID and
 * Attribute columns, and every request shares them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data;
using NVEngine;
using NVEngine.Tools;
using IXTEZO.Web.API;
using NVelocity;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Text;
using IXTEZO.OConfig;
using NVTools;

namespace IXTEZO.Web.Search
{
    public partial class Search_Index : UserPage, System.Web.SessionState.IRequiresSessionState
    {
        #region
        protected NVelocity.VelocityContext context = new NVelocity.VelocityContext();
        protected string TempPath = string.Empty;
        /// <summary>
        /// Names the template folder and preview key for this page.
        /// </summary>
        private string Type_ = "Search";
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        #endregion

        /// <summary>
        /// 获取 ObjectType
        /// </summary>
        public string ObjectType
        {
            // The value is lowercased and anything other than "news" or "product" becomes "tages".
            // The result is cached for the rest of the request.
            get
            {
                if (_objectType == null)
                {
                    _objectType = this.QS("objtype").ToLower();
                    if (_objectType != "news" && _objectType != "product")
                    { _objectType = "tages"; }
                }
                return _objectType;
            }
        }
        private string _objectType;

        private string SiteDomain_;
        public string SiteDomain
        {
            get { return SiteDomain_; }
        }

        private string _SqlKeyword = "";
        /// <summary>
        /// gets the sql_Keyword
        /// </summary>
        public string SqlKeyword { get {
            // While the backing field is empty, the keyword is recomputed from kwd on every read.
            // It is lowercased, listed words and characters are removed as plain substrings, and
            // quotes are doubled. For example "O'Brien<b>" becomes "o''brienb", and "selection"
            // becomes "ion". Assigning a non-empty value replaces the computation, and assigning
            // "" restores it.
            if (_SqlKeyword == "")
            {
                return this.QS("kwd").ToLower().Replace("<title>", "").Replace("</title>", "").Replace("<body>", "").Replace("</body>", "").Replace("<", "").Replace(">", "").Replace("script", "").Replace("insert", "").Replace("update", "").Replace("delete", "").Replace("select", "").Replace("'", "''").Replace("drop", "").Replace("exec", "").Replace("declare", "").Replace(";", "");
            }
            else
            {
                return _SqlKeyword;
            }
            
        }
            set
            {
                _SqlKeyword = value;
            }
        }

        /// <summary>
        /// 加入关键词高光
        /// </summary>
        protected virtual void Hightlight()
        {
            // Adds a ReTitle column holding the original title before any markup is added. Title
            // and ShortDesc must exist, while Attribute is optional. The column add throws if it
            // runs twice on the same table, so this is called once per result set.
            string strTitle, strShortDesc, strAttribute=string.Empty;
            DataColumn dtcolumn = new DataColumn();
            dtcolumn.AllowDBNull = true;
            dtcolumn.ColumnName = "ReTitle";
            dtcolumn.DataType = System.Type.GetType("System.String");
            dtcolumn.DefaultValue = "";
            DT.Columns.Add(dtcolumn);
            var isAttribute = DT.Columns.Contains("Attribute");
            foreach (DataRow r in DT.Rows)
            {
                strTitle = r["Title"].ToString();
                r["ReTitle"] = strTitle;
                strShortDesc = r["ShortDesc"].ToString();
                if (this.SqlKeyword.Trim() != "")
                {
                    // string.Replace is case-sensitive and the keyword is lowercase, so only
                    // lowercase occurrences get the red font tag. A keyword with a doubled quote
                    // never matches text that has a single quote.
                    strTitle = strTitle.Replace(SqlKeyword, string.Format("<font color='red'>{0}</font>", SqlKeyword));
                    strShortDesc = strShortDesc.Replace(SqlKeyword, string.Format("<font color='red'>{0}</font>", SqlKeyword));
                    if (isAttribute)
                    {
                        strAttribute = r["Attribute"].ToString();
                        strAttribute = strAttribute.Replace(SqlKeyword, string.Format("<font color='red'>{0}</font>", SqlKeyword));
                        r["Attribute"] = strAttribute;
                    }
                    
                }

                r["Title"] = strTitle;
                r["ShortDesc"] = strShortDesc;
            }
        }

        /// <summary>
        /// 相关搜索
        /// </summary>
        protected virtual void BindRelevantSerach()
        {
            // Fetches up to 20 enabled tags whose title contains the keyword. DT is reassigned
            // here, and the search rows already put in the context keep pointing at the earlier
            // table.
            this.NWhere = tbTag._.Enable == true && tbTag._.Title.Like("%" + this.SqlKeyword + "%");
            this.NOrder = tbTag._.OrderID.Asc && tbTag._.InputTime.Desc;
            this.NField = new Field[] { tbTag._.Title };
            DT = GetDataTableByFull<tbTag>(20);
            if (DT.Rows.Count > 0)
            {
                context.Put("rsrows", DT.Rows);
            }
        }

        #region 搜索产品
        // 是否判断视图中的字段是否存在
        private static bool isInit = false;
        /// <summary>
        /// 视图中是否存在OID字段
        /// </summary>
        private static bool HashOID = false;

        /// <summary>
        /// 视图中是否存在Attribute字段
        /// </summary>
        private static bool HashAttribute = false;

        /// <summary>
        /// 查询产品(现在可以查询资讯和产品)
        /// </summary>
        protected virtual void SearchProduct()
        {
            if (!isInit)
            {
                try
                {
                    // Counts matching entries in information_schema.columns to see whether the
                    // view exposes OID, and then Attribute. Attribute decides whether that field
                    // is searched and highlighted.
                    int count = DbSession.Default.FromSql("select count(1) from information_schema.columns where TABLE_NAME='VW_ALL' and COLUMN_NAME in('OID')").ToScalar<int>();
                    if (count > 0) { HashOID = true; }

                    count = DbSession.Default.FromSql("select count(1) from information_schema.columns where TABLE_NAME='VW_ALL' and COLUMN_NAME in('Attribute')").ToScalar<int>();
                    if (count > 0) { HashAttribute = true; }
                }
                catch {
                    // 出现该异常是视图没有严格按照数据库创建
                }

                isInit = true;
            }

            

            PageSize = GlobalConfig.SearchingPageSizeDefault;
            // The template's "orderby" setting wins. The built-in order is used when it is empty,
            // which is why TempPath must be set before this call.
            SqlOrder = NVTools.Tools.GetNotNull(NTools.GetOther("orderby", TempPath, string.Empty), "[OType] ASC,[ShowTime] DESC, [OrderID] ASC ");
            ShowedFields = "*";
            TableName = "[VW_All]";
            // The type filter applies only when the SearchEnableObjType app setting is exactly
            // "true". In any other case it is skipped.
            string strObjectType = NewTools.GetAppWebConfig("SearchEnableObjType").Equals("true") ? this.QS("objtype", "").Trim().ToLower() : "";

            if (!string.IsNullOrEmpty(this.SqlKeyword.Trim()))
            {
                // Temp
                string tempWhere = NewTools.GetAppWebConfig("SearchSqlTemp");
                // With a configured SearchSqlTemp, every "{SqlKeyword}" is replaced with the
                // trimmed keyword. The built-in filter instead inserts the untrimmed keyword into
                // each LIKE.
                if (string.IsNullOrEmpty(tempWhere))
                {
                    SqlWhere = string.Format(" (title like '%{0}%' or ShortDesc like '%{0}%'" + "or Tag like '%{0}%' or MetaKeyword like'%{0}%'" + (HashAttribute ? " or Attribute like'%{0}%'" : "") + ")", this.SqlKeyword);
                }
                else
                {
                    SqlWhere = tempWhere.Replace("{SqlKeyword}", this.SqlKeyword.Trim());
                }

            }



            if (!string.IsNullOrEmpty(strObjectType))
            {
                string[] array = strObjectType.Trim().Split(",".ToCharArray());
                StringBuilder stb = new StringBuilder();
                List<string> list = new List<string>();
                list.AddRange(Enum.GetNames(typeof(ColumnType)));
                foreach (string s in array)
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        // The first letter is capitalised and the name is kept only if it exactly
                        // matches a ColumnType enum name. So "news,foo" gives "'News'", while
                        // "nEWS" becomes "NEWS" and is dropped.
                        string tStrType = s.Substring(0, 1).ToUpper() + s.Substring(1);
                        if (list.Contains(tStrType))
                        {
                            stb.Append("'" + tStrType + "',");
                        }
                    }
                }

                if (stb.Length > 0)
                {
                    // " and" is added even when no keyword filter came before it. The cleanup step
                    // below removes the resulting leading "and".
                    SqlWhere += string.Format(" and Type in({0})", stb.ToString().Trim(','));
                }
            }

            // 最后一步处理一下条件语句
            SqlWhere = new Regex("(#####|and)(\\s*and)", RegexOptions.IgnoreCase).Replace("##### " + SqlWhere, "$1").Trim("#".ToCharArray()).Trim();

            // The view's OID column is used as key only when the probe found it.
            if (HashOID) { PK = "OID"; }
            DT = QueryTable();

            if (DT.Rows.Count > 0)
            {
                Hightlight();
            }
            // "rows" is always put, even when empty, so the template gets a collection every time.
            context.Put("rows", DT.Rows);
            context.Put("pagesize", PageSize);
            // The pager URL URL-encodes the raw kwd and objtype values, not the cleaned keyword.
            // {0} is left in place for the page number.
            context.Put("pageSplit", new PageSplit(RecordCountVariable, PageSize, PageIndex, "/search/?kwd=" + Context.Server.UrlEncode(this.QS("kwd")) + "&objtype=" + Context.Server.UrlEncode(this.QS("objtype", "")) + "&page={0}"));
            BindRelevantSerach();
        }
        
        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            SiteDomain_ = "http://" + Request.ServerVariables["Http_Host"];
            TempPath = NTools.GetOtherTempPath(Type_, NTools.GetOtherTempPathByIxtezoPreview(QS("ixtezo_preview"), Type_));
            // The title uses the cleaned keyword, so stripped characters never appear in it.
            context.Put("pagetitle", "全站搜索 - " + SqlKeyword);
            context.Put("cache", false);
            NTools.SetColumnSeo(null, string.Empty, context);
            SearchProduct();
            Response.Clear();
            Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
        }
    }
}
