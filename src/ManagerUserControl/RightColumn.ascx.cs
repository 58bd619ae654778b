/*
 * User control that lists the rows of a side column in a Repeater. Page_Load either calls a
 * caller-supplied GetDataTable delegate or builds a SELECT from the TabName, Field, Where and
 * OrderBy properties, so those must be set before the load event runs. When PostSum names a
 * column, it is appended to the field list so the markup helper GetPostSum can format it for each
 * row, and GetEval reads any column from the bound row. IsShrink depends on the field list
 * mentioning parentid, and EditSort is cleared after loading when it is ID or a column the results
 * already hold.
 */
namespace ManagerUserControl
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using IXTEZO.Web.UI;

    public class RightColumn : System.Web.UI.UserControl
    {
        /// <summary>
        /// The defaults query the view VW_PRODUCTCOLUMN for enabled rows other than ID 1, ordered
        /// by SID; each can be overridden through its property.
        /// </summary>
        private string _ColumnTitle = "网页所在频道";
        private string _TabName = "VW_PRODUCTCOLUMN";
        private string _Where = "Enable=1 AND ID<>1";
        private string _PostSum = "PostSum";
        private string _Field = "[ReName],[Title],[ID]";
        private string _OrderBy = "SID ASC";
        private bool _IsShowAdd = true;
        private bool _IsDel = true;
        private string _EditSort = "";
        /// <summary>
        /// When set, this replaces the built query: Page_Load calls it with an empty string and
        /// binds the table it returns.
        /// </summary>
        private Func_<string, DataTable> _GetDataTable;
        private bool _IsShrink = false;
        protected Repeater rpt;
        protected ASP.global_asax ApplicationInstance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (ASP.global_asax)(this.Context.ApplicationInstance);
            }
        }
        protected DefaultProfile Profile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (DefaultProfile)(this.Context.Profile);
            }
        }

        #region Public property
        /// <summary>
        /// 标题
        /// </summary>
        public string ColumnTitle
        {
            get
            {
                return _ColumnTitle;
            }
            set
            {
                _ColumnTitle = value;
            }
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string TabName
        {
            get
            {
                return _TabName;
            }
            set
            {
                _TabName = value;
            }
        }
        /// <summary>
        /// 条件
        /// </summary>
        public string Where
        {
            get
            {
                return _Where;
            }
            set
            {
                _Where = value;
            }
        }

        /// <summary>
        /// 预览时间总值
        /// </summary>
        public string PostSum
        {
            get
            {
                return _PostSum;
            }
            set
            {
                _PostSum = value;
            }
        }
        /// <summary>
        /// 字段
        /// </summary>
        public string Field
        {
            get
            {
                return _Field;
            }
            set
            {
                _Field = value;
            }
        }


        /// <summary>
        /// 排序
        /// </summary>
        public string OrderBy
        {
            get
            {
                return _OrderBy;
            }
            set
            {
                _OrderBy = value;
            }
        }

        /// <summary>
        /// 是否显示增加按钮
        /// </summary>
        public bool IsShowAdd
        {
            get
            {
                return _IsShowAdd;
            }
            set
            {
                _IsShowAdd = value;
            }
        }
        /// <summary>
        /// 是否允许删除
        /// </summary>
        public bool IsDel
        {
            get
            {
                return _IsDel;
            }
            set
            {
                _IsDel = value;
            }
        }

        #endregion

        /// <summary>
        /// temp is a format string using {0}; for example temp "({0})" and a PostSum column value
        /// of 12 give "(12)". It returns empty when PostSum is empty, so markup can call it on
        /// every row. The column must be in the bound row; for the built query Page_Load appends it
        /// to Field.
        /// </summary>
        protected string GetPostSum(RepeaterItem Container, string temp)
        {
            DataRowView drv = (DataRowView)Container.DataItem;
            if (!string.IsNullOrEmpty(PostSum))
            {
                return string.Format(temp, drv[PostSum]);
            }
            return string.Empty;
        }
        public Func_<string, DataTable> GetDataTable
        {
            get
            {
                return this._GetDataTable;
            }
            set
            {
                this._GetDataTable = value;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // A hidden control runs no query and binds nothing.
            if (!this.Visible)
            {
                return;
            }
            if (!string.IsNullOrEmpty(PostSum))
            {
                // With the default Field this yields "[ReName],[Title],[ID],PostSum"; only a field
                // list holding the name followed by a space skips the append.
                if (!Field.Contains(PostSum + " "))
                {
                    Field += "," + PostSum;
                }
            }
            DataTable dt = null;
            if (GetDataTable != null)
            {
                dt = GetDataTable("");
            }
            else
            {
                // {0} is the table, {1} the fields, {2} the condition and {3} the ordering. With
                // the defaults this gives SELECT [ReName],[Title],[ID],PostSum FROM
                // VW_PRODUCTCOLUMN WHERE Enable=1 AND ID<>1 ORDER BY SID ASC; the property values
                // go into the text as given.
                dt = BlueCrystal.Data.DbSession.Default.FromSql(
                    string.Format("SELECT {1} FROM {0} WHERE {2}"
                    + " ORDER BY {3}", TabName, Field, Where,OrderBy)).ToDataTable();
            }

            // With no rows DataBind is skipped and the Repeater gets no freshly bound items.
            if (dt.Rows.Count > 0)
            {
                this.rpt.DataSource = dt.DefaultView;
                this.rpt.DataBind();
            }
            if (!string.IsNullOrEmpty(EditSort))
            {
                // EditSort survives only when it names a column missing from the results; "ID" or
                // any column already loaded clears it. Example: EditSort "Title" with the default
                // fields becomes empty.
                if (this.EditSort.Equals("ID") || dt.Columns.Contains(this.EditSort))
                {
                    this.EditSort = "";
                }
            }
        }


        /// <summary>
        /// The column is looked up on the row's table first, so a key missing from the query gives
        /// an empty string rather than an exception; a DBNull value also gives an empty string.
        /// </summary>
        public string GetEval(RepeaterItem item, string key)
        {
            DataRowView drv = (DataRowView)item.DataItem;
            if (drv.Row.Table.Columns.Contains(key))
            {
                return drv[key].ToString();
            }
            return "";
        }
        public bool IsShrink
        {
            get
            {
                // Both conditions must hold: the flag set and "parentid" in the field list in any
                // letter case. Field "[Title],[ParentID]" with the flag set gives true; the
                // default field list always gives false.
                return this._IsShrink && Field.ToLower().Contains("parentid");
            }
            set
            {
                this._IsShrink = value;
            }
        }
        public string EditSort
        {
            get
            {
                return _EditSort;
            }
            set
            {
                _EditSort = value;
            }
        }



    }
}
