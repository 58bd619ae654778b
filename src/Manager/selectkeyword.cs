/*
 * Admin iframe page that renders enabled keyword columns as a row of tabs, each followed by a
 * panel of that column's enabled keywords. Columns come from a shared cache under
 * "tbKeywordColumn" or from the database. GetHtml filters out columns 1 and 4. It writes the tabs
 * in groups of seven and places each group's panels directly after that group.
 */
using IXTEZO.Admin.Tools;
using BlueCrystal.Data;
using System;
using System.Collections;
using System.Data;
using System.Text;
using IXTEZO.Entities;
using IXTEZO.Web;
using IXTEZO.Web.UI;


namespace IXTEZO.Web.Manager
{  
    public  class selectkeyword : AdminPageSet
    {        
        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        protected override string PermissionId
        {
            get { return InItPermissionIDS("keywords.aspx", "permission"); }
        }

        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("keywords.aspx", "delpermission"); }
        }

        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("keywords.aspx", "updatepermission"); }
        }

        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("keywords.aspx", "insertpermission"); }
        }

        public override bool? IsEdit
        {
            get { return true; }
        }

        public override bool IsIFrame
        {
            get { return true; }
        }

        private DataTable _tbKeywordColumnDT;
        /// <summary>
        /// Looks in this instance first, then in the shared cache, and only then queries enabled
        /// columns ordered by OrderID and ID and caches the result. The setter changes only this
        /// instance.
        /// </summary>
        protected DataTable tbKeywordColumnDT
        {            
            get
            {
                #region cache
                if (_tbKeywordColumnDT == null)
                {
                    _tbKeywordColumnDT = AdminTools.GetCache<DataTable>("tbKeywordColumn");
                    if (_tbKeywordColumnDT == null)
                    {
                        _tbKeywordColumnDT = DbSession.Default.From<IXTEZO.Entities.tbKeywordColumn>()
                                .Where(tbKeywordColumn._.Enable == true)
                                .OrderBy(tbKeywordColumn._.OrderID.Asc && tbKeywordColumn._.ID.Asc)
                                .ToDataTable();
                        AdminTools.AddCache("tbKeywordColumn", _tbKeywordColumnDT);
                    }
                }
                #endregion
                return _tbKeywordColumnDT;              
            }
            set { _tbKeywordColumnDT = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected string GetHtml()
        {
            var sb = new StringBuilder();
            var dataView = AdminTools.GetColumnDataView(tbKeywordColumnDT, "ID <> 4 and ID <> 1");
            var i = 1;
            var length = dataView.Count;
            var sbPanel = new StringBuilder();
            // Tabs and panels are grouped in sevens. Every seventh tab gets the class "nomg".
            var nspanelnum = 7;
            foreach (System.Data.DataRowView dr in dataView)
            {
                sb.Append(@"
                <li oid=""{oid}"" title=""{title}""{cur}>{title}</li>"
                 .Replace("{oid}", dr["id"].ToString())
                 .Replace("{title}", dr["title"].ToString())
                 .Replace("{cur}", i % nspanelnum == 0 ? " class=\"nomg\"" : ""));
                #region value

                Hashtable ht = AdminTools.GetCache<Hashtable>("tbKeyword");
                if (ht == null)
                {
                    ht = new Hashtable();
                }

                DataTable dt = null;
                // Keywords for a column are fetched once: enabled ones ordered by OrderID, then
                // ID, stored in the Hashtable under the column ID.
                if (ht.ContainsKey(dr["id"].ToString()))
                {
                    dt = ht[dr["id"].ToString()] as DataTable;
                }
                else
                {
                    dt = DbSession.Default.From<IXTEZO.Entities.tbKeyword>()
                                .Where(tbKeyword._.Enable == true && tbKeyword._.ColumnID == dr["ID"])
                                .OrderBy(tbKeyword._.OrderID.Asc && tbKeyword._.ID.Asc)
                                .ToDataTable();
                    ht.Add(dr["id"].ToString(), dt);
                    AdminTools.AddCache("_ tbKeyword _", ht);
                }
                #endregion value

                // tri{n} holds the tab's position 1–7 within its group: i=9 gives 2, and i=7 gives
                // 0, which is written as 7.
                var _curspane = i % nspanelnum;
                sbPanel.AppendFormat(@"
            <div class=""mark_content f_fl dn"" oid=""{0}"">
                <em class=""tri{1}""></em>
                <div class=""mk_ul f_cb"">
                    ", dr["ID"], _curspane == 0 ? nspanelnum : _curspane);



                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow drChild in dt.Rows)
                    {
                        sbPanel.AppendFormat(@"
                    <span oid=""{0}"" title=""{1}""><em>{1}<i></i></em></span>
                ", drChild["id"], drChild["title"]);
                    }
                }

                sbPanel.Append(@"
                </div>
            </div>");

                #region 按父节点生成HTML


                // Panels are held back and appended after every seventh tab and after the last
                // one. With ten columns the output is tabs 1–7, panels 1–7, tabs 8–10, panels
                // 8–10.
                if (i % nspanelnum == 0 || i == length)
                {
                    sb.Append(sbPanel);
                    if (sbPanel.Length - 1 > 0)
                    {
                        // The panel buffer is cleared so the next group starts empty.
                        sbPanel.Remove(0, sbPanel.Length);
                    }
                }

                #endregion
                i++;
            }
            return sb.ToString();
        }

        #region IXTEZOPage继承实现

        protected override string ItemName
        {
            get
            {
                return "关键词";
            }
        }

        protected override string TableName
        {
            get
            {
                throw new NotImplementedException();
            }
        }
        #endregion
    }
}
