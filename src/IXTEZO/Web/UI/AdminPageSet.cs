using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.Utls;

namespace IXTEZO.Web.UI
{
    /// <summary>
    /// 后台列表与编辑页: what the back end's list and edit pages share.
    /// Lists: the condition (SqlWhere, SqlOrder), the page of rows (query string page, PageSize)
    /// bound to the repeater rptMain, the row noItemYet shown when there are none, the pager
    /// pagerMain, and batch actions on the ticked rows (form field chkItem; link commands "del",
    /// "enable", "disable"). Edit pages: the fields every editor has (ddlRanking, chkEnable or
    /// rdoEnableYes/rdoEnableNo, txtInputTime), the save step with its right check, and extra
    /// columns edited through controls named OtherField_{Column}.
    /// </summary>
    public partial class AdminPageSet : AdminPage
    {
        /// <summary>
        /// What a control's ID has beside the name of the column it edits: the kind of control
        /// before it (txtTitle, ddlColumnID, chkEnable, hdPhoto, OtherField_Hits) and, for a pair of
        /// radio buttons, Yes or No after it (rdoEnableYes).
        /// </summary>
        public static readonly Regex OtherFieldRegex = new Regex(@"^(OtherField_|txt|ddl|chk|cbl|hid|hd|rdo|rad)|(?<=^(rdo|rad)\w+)(Yes|No)$");

        /// <summary>The prefix of the controls that edit a further column of the record (OtherField_{Column}).</summary>
        private static readonly Regex OtherFieldPrefix = new Regex("^OtherField_", RegexOptions.IgnoreCase);

        /// <summary>The prefix of the controls that edit an app setting (OtherConfig_{key}).</summary>
        public static readonly Regex OtherConfigRegex = new Regex("^OtherConfig_", RegexOptions.IgnoreCase);

        protected DataTable DT;
        protected int RecordCountVariable;
        private int? pageSize;
        private string sqlWhere;
        private string sqlOrder;

        protected bool _IsEdit;

        /// <summary>Whether the page edits one record (null: not said).</summary>
        public virtual bool? IsEdit { get { return null; } }

        /// <summary>Whether the page lists records (null: not said).</summary>
        public virtual bool? IsList { get { return null; } }

        protected DbSession db
        {
            get { return DbSession.Default; }
        }

        #region 列表
        /// <summary>The key column of TableName.</summary>
        protected virtual string PK
        {
            get { return "ID"; }
        }

        protected int RecordCount
        {
            get { return RecordCountVariable; }
            set { RecordCountVariable = value; }
        }

        /// <summary>Rows per page (app setting DefaultPageSize unless the page sets it).</summary>
        protected int PageSize
        {
            get { return pageSize ?? OConfig.Admin.DefaultPageSize; }
            set { pageSize = value; }
        }

        /// <summary>The page of the list shown (query string page, from 1).</summary>
        protected int PageIndex
        {
            get { return Math.Max(1, ComUtls.ParseInt(QS("page"), 1)); }
        }

        /// <summary>
        /// The list's condition (may begin with "and"; empty lists every row). Unless the page sets
        /// it: the rows of the category chosen by its SID (query string cid) and below, and those
        /// whose column field holds the keyword.
        /// </summary>
        protected string SqlWhere
        {
            get
            {
                if (sqlWhere == null)
                {
                    sqlWhere = GetWhere<string>("cid", " and [sid] like '{0}%'");
                    if (Regex.IsMatch(SqlField, "^[A-Za-z_]\\w*$")) sqlWhere += GetWhere<string>("keyword", " and [" + SqlField + "] like '%{0}%'");
                }
                return sqlWhere;
            }
            set { sqlWhere = value; }
        }

        /// <summary>The list's order (newest first unless the page sets it).</summary>
        protected string SqlOrder
        {
            get { return sqlOrder ?? "[" + PK + "] DESC"; }
            set { sqlOrder = value; }
        }

        /// <summary>The search word (query string keyword).</summary>
        protected string SqlKeyword
        {
            get { return QS("keyword"); }
        }

        /// <summary>The column searched (query string field).</summary>
        protected string SqlField
        {
            get { return QS("field"); }
        }

        /// <summary>Conditions by "Column,type,unsetValue,operator" (see ComUtls.GetSQLWhere).</summary>
        protected SortedList<string, object> SLSQLWhere = new SortedList<string, object>();

        protected WhereClip NWhere;
        protected OrderByClip NOrder;
        protected Field[] NField;

        /// <summary>At most top rows of T: the fields NField (all when null) matching NWhere, in NOrder.</summary>
        protected DataTable GetDataTableByFull<T>(int top) where T : Entity, new()
        {
            FromSection<T> query = DbSession.Default.From<T>();
            if (NField != null) query = query.Select(NField);
            if (NWhere != null) query = query.Where(NWhere);
            if (NOrder != null) query = query.OrderBy(NOrder);
            return query.ToDataTable(top);
        }

        /// <summary>The condition made fit to stand after WHERE.</summary>
        protected string AdjustmentSqlWhere(string where)
        {
            return MQuery.AdjustWhere(where);
        }

        /// <summary>
        /// The condition part for a query-string filter: format with the value of key, when it
        /// reads as T ("" otherwise). GetWhere&lt;int&gt;("enable", " and Enable={0}").
        /// </summary>
        protected string GetWhere<T>(string key, string format)
        {
            string s = QS(key).Trim();
            if (s.Length == 0) return string.Empty;
            try
            {
                object v = Convert.ChangeType(s, typeof(T), CultureInfo.InvariantCulture);
                if (v is string) v = ((string)v).Replace("'", "''");
                if (v is DateTime) v = ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                return string.Format(format, v);
            }
            catch (FormatException)
            {
                return string.Empty;
            }
            catch (OverflowException)
            {
                return string.Empty;
            }
        }

        /// <summary>Binds DT as it is to the list and the pager.</summary>
        protected void BindRepeatAndPager()
        {
            Repeater rpt = FindControl("rptMain") as Repeater;
            if (rpt != null && DT != null)
            {
                rpt.DataSource = DT.DefaultView;
                rpt.DataBind();
            }
            Control noItemYet = FindControl("noItemYet");
            if (noItemYet != null) noItemYet.Visible = DT == null || DT.Rows.Count == 0;
            Oran.WebControl.IndexNavigator pager = FindControl("pagerMain") as Oran.WebControl.IndexNavigator;
            if (pager != null)
            {
                pager.RecordCount = RecordCountVariable;
                pager.PageSize = PageSize;
                pager.PageIndex = PageIndex;
            }
        }

        protected void BindRepeatAndPager(string fields)
        {
            BindRepeatAndPager(TableName, fields);
        }

        protected void BindRepeatAndPager(string table, string fields)
        {
            BindRepeatAndPager(table, fields, SqlWhere, SqlOrder);
        }

        /// <summary>Reads the page of rows of the table into DT and binds it.</summary>
        protected void BindRepeatAndPager(string table, string fields, string where, string order)
        {
            DT = MQuery.GetBatch(table, PK, fields, order, where, PageSize, PageIndex, ref RecordCountVariable);
            BindRepeatAndPager();
        }

        /// <summary>The ids of the ticked rows, "3,5,8".</summary>
        protected string CheckedItemIDs
        {
            get { return RF("chkItem").Trim(','); }
        }

        /// <summary>
        /// A batch action of the list's links on the ticked rows of TableName: "del" deletes them
        /// (delete right), "enable"/"disable" switch Enable (update right); the action is logged,
        /// its result shown, and the list bound again.
        /// </summary>
        protected void ActionLinkButton_Click(object sender, EventArgs e, DeliBindBatch bindBatch)
        {
            IButtonControl button = sender as IButtonControl;
            string command = button == null ? string.Empty : (button.CommandName ?? string.Empty).ToLower();
            string ids = CheckedItemIDs;
            if (!ComUtls.CheckIDsFormat(ids))
            {
                RedirectErrorPage("未有选中项。");
                return;
            }
            int rows = -1;
            RequestActions action = RequestActions.Edit;
            switch (command)
            {
                case "del":
                case "delete":
                    if (!BLL.Admin.CheckPermission(DelPermissionId))
                    {
                        RedirectErrorPage("您无权限删除项目。");
                        return;
                    }
                    rows = DbSession.Default.Excute(string.Format("DELETE FROM [{0}] WHERE [{1}] IN ({2})", TableName, PK, ids));
                    action = RequestActions.Delete;
                    break;
                case "enable":
                case "disable":
                    if (!BLL.Admin.CheckPermission(UpdatePermissionId))
                    {
                        RedirectErrorPage("您无权限修改项目。");
                        return;
                    }
                    rows = DbSession.Default.Excute(string.Format("UPDATE [{0}] SET [Enable]={1} WHERE [{2}] IN ({3})", TableName, command == "enable" ? 1 : 0, PK, ids));
                    break;
            }
            if (rows >= 0)
            {
                string what = command.StartsWith("del") ? "删除" : command == "enable" ? "启用" : "禁用";
                InsertLog(ItemName, "ID:" + ids, true, rows, action);
                ShowTopMessage(what + ItemName + (rows > 0 ? "成功" : "失败") + "，共" + rows + "项。");
            }
            if (bindBatch != null) bindBatch();
        }
        #endregion

        #region 编辑
        /// <summary>
        /// Saves through the page's save step, after checking the right: to add for a new record
        /// or a copy, to change otherwise.
        /// </summary>
        protected void ActionEditorButton_Click(object sender, EventArgs e, string title, DeliBindBatch save)
        {
            bool isNew = OID < 1 || OAction == "copy";
            if (!BLL.Admin.CheckPermission(isNew ? InsertPermissionId : UpdatePermissionId))
            {
                RedirectErrorPage(isNew ? "您无权限添加项目。" : "您无权限修改项目。");
                return;
            }
            if (save != null) save();
        }

        /// <summary>The order of the record (ddlRanking).</summary>
        protected int Ranking
        {
            get
            {
                DropDownList ddl = FindControl("ddlRanking") as DropDownList;
                return ddl == null ? 0 : ComUtls.ParseInt(ddl.SelectedValue, 0);
            }
            set
            {
                DropDownList ddl = FindControl("ddlRanking") as DropDownList;
                if (ddl == null) return;
                string v = value.ToString();
                if (ddl.Items.FindByValue(v) == null) ddl.Items.Add(v);
                ddl.SetSelectedItemByValue(v);
            }
        }

        /// <summary>Fills ddlRanking with the orders 0 to 100, 50 chosen.</summary>
        protected void FillRanking()
        {
            DropDownList ddl = FindControl("ddlRanking") as DropDownList;
            if (ddl == null) return;
            ddl.Items.Clear();
            for (int i = 0; i <= 100; i++) ddl.Items.Add(i.ToString());
            ddl.SetSelectedItemByValue("50");
        }

        /// <summary>Whether the record is enabled (chkEnable, or rdoEnableYes/rdoEnableNo).</summary>
        protected bool Enable
        {
            get
            {
                CheckBox chk = FindControl("chkEnable") as CheckBox;
                if (chk != null) return chk.Checked;
                ManagerUserControl.radio_controls yes = FindControl("rdoEnableYes") as ManagerUserControl.radio_controls;
                return yes == null || yes.Checked;
            }
            set
            {
                CheckBox chk = FindControl("chkEnable") as CheckBox;
                if (chk != null) chk.Checked = value;
                ManagerUserControl.radio_controls yes = FindControl("rdoEnableYes") as ManagerUserControl.radio_controls;
                ManagerUserControl.radio_controls no = FindControl("rdoEnableNo") as ManagerUserControl.radio_controls;
                if (yes != null) yes.Checked = value;
                if (no != null) no.Checked = !value;
            }
        }

        /// <summary>When the record was entered (txtInputTime; now when it is empty or not a time).</summary>
        protected DateTime InputTime
        {
            get
            {
                TextBox txt = FindControl("txtInputTime") as TextBox;
                return txt == null ? DateTime.Now : ComUtls.ParseDateTime(txt.Text, DateTime.Now);
            }
            set
            {
                TextBox txt = FindControl("txtInputTime") as TextBox;
                if (txt != null) txt.Text = value.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        /// <summary>Shows the record's further columns in their OtherField_{Column} controls.</summary>
        protected void SetOtherFieldValue(Entity obj)
        {
            if (obj == null) return;
            foreach (KeyValuePair<Control, PropertyInfo> field in NamedControls(OtherFieldPrefix, obj.GetType()))
            {
                object v = field.Value.GetValue(obj, null);
                SetControlValue(field.Key, v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(v, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>Reads the record's further columns from their OtherField_{Column} controls.</summary>
        protected void GetOtherFieldValue(Entity obj)
        {
            if (obj == null) return;
            foreach (KeyValuePair<Control, PropertyInfo> field in NamedControls(OtherFieldPrefix, obj.GetType()))
            {
                field.Value.SetValue(obj, ChangeType(GetControlValue(field.Key), field.Value.PropertyType), null);
            }
        }

        /// <summary>Shows the app settings in their OtherConfig_{key} controls.</summary>
        protected void GetOtherConfig()
        {
            foreach (Control c in AllControls(this))
            {
                if (!string.IsNullOrEmpty(c.ID) && OtherConfigRegex.IsMatch(c.ID))
                    SetControlValue(c, NVEngine.Tools.NewTools.GetAppWebConfig(OtherConfigRegex.Replace(c.ID, string.Empty)));
            }
        }

        /// <summary>Writes the OtherConfig_{key} controls into the app settings.</summary>
        protected void SaveOtherConfig()
        {
            foreach (Control c in AllControls(this))
            {
                if (!string.IsNullOrEmpty(c.ID) && OtherConfigRegex.IsMatch(c.ID))
                    NVEngine.Tools.NewTools.SetAppWebConfig(OtherConfigRegex.Replace(c.ID, string.Empty), GetControlValue(c));
            }
        }

        /// <summary>The value of the control with the id as T, or the default.</summary>
        protected T GetValue<T>(string controlId, T defaultValue)
        {
            Control c = FindControl(controlId);
            if (c == null) return defaultValue;
            object v = ChangeType(GetControlValue(c), typeof(T));
            return v == null ? defaultValue : (T)v;
        }

        /// <summary>Puts the value into the control with the id.</summary>
        protected void SetValue(string controlId, object value)
        {
            Control c = FindControl(controlId);
            if (c != null) SetControlValue(c, Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        private IEnumerable<KeyValuePair<Control, PropertyInfo>> NamedControls(Regex prefix, Type type)
        {
            foreach (Control c in AllControls(this))
            {
                if (string.IsNullOrEmpty(c.ID) || !prefix.IsMatch(c.ID)) continue;
                PropertyInfo p = type.GetProperty(prefix.Replace(c.ID, string.Empty), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (p != null && p.CanWrite) yield return new KeyValuePair<Control, PropertyInfo>(c, p);
            }
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in AllControls(c)) yield return child;
            }
        }

        private static string GetControlValue(Control c)
        {
            if (c is CheckBox) return ((CheckBox)c).Checked ? "true" : "false";
            if (c is ListControl) return ((ListControl)c).SelectedValue;
            if (c is ITextControl) return ((ITextControl)c).Text;
            if (c is HiddenField) return ((HiddenField)c).Value;
            if (c is HtmlInputControl) return ((HtmlInputControl)c).Value;
            return null;
        }

        private static void SetControlValue(Control c, string value)
        {
            if (c is CheckBox) ((CheckBox)c).Checked = ComUtls.ParseBool(value, false);
            else if (c is ListControl) ((ListControl)c).SetSelectedItemByValue(value);
            else if (c is ITextControl) ((ITextControl)c).Text = value;
            else if (c is HiddenField) ((HiddenField)c).Value = value;
            else if (c is HtmlInputControl) ((HtmlInputControl)c).Value = value;
        }

        /// <summary>The text as a value of the type (null for text that does not read as it).</summary>
        private static object ChangeType(string s, Type type)
        {
            if (s == null) return null;
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t == typeof(string)) return s;
            if (t == typeof(bool)) return ComUtls.ParseBool(s, false);
            if (t == typeof(DateTime)) return ComUtls.ParseDateTime(s, DateTime.Now);
            try
            {
                return Convert.ChangeType(s.Trim(), t, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return null;
            }
        }
        #endregion

        #region 调用
        /// <summary>Calls the page's method of that name (any visibility) with the arguments; false when the page has none.</summary>
        protected bool InvokeMethod(string name, object[] args)
        {
            int count = args == null ? 0 : args.Length;
            foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (m.Name == name && m.GetParameters().Length == count)
                {
                    m.Invoke(this, args);
                    return true;
                }
            }
            return false;
        }

        protected bool InvokeMethod(string name, object sender, EventArgs e)
        {
            return InvokeMethod(name, new object[] { sender, e });
        }

        /// <summary>The result of the page's method of that name without arguments, or the default when it has none.</summary>
        protected bool Invoke(string name, bool defaultValue)
        {
            MethodInfo m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return defaultValue;
            object result = m.Invoke(this, null);
            return result is bool ? (bool)result : defaultValue;
        }
        #endregion

        /// <summary>The pattern that drops the "and" standing first in a condition (NVControlsTools.AndRegex).</summary>
        protected static readonly Regex AndRegex = NVEngine.Tools.NVControlsTools.AndRegex;
    }
}
