/*
 * Generic admin edit page that maps one database row onto an Entity subclass and onto the page's
 * form controls by reflection, and back again on submit. A derived page must call one of the
 * Initialize<T> overloads from an initialize method, which Page_PreLoad invokes, so that ObjType,
 * ItemName and TableName are set before anything else runs. On the first request Page_Load binds
 * lists and calls SetupObject, which reads the row through ReadObject and pushes each property
 * value into every control matched to it. On submit, SaveObject calls FillObject, which builds a
 * fresh entity from the control values. Both directions share two lazily built, cached tables:
 * property infos keyed by lowercased property name, and lists of control descriptors keyed by
 * lowercased field name.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Reflection;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;

namespace IXTEZO.OSite.UI
{
    public class AdminPageEdit : IXTEZO.Web.UI.AdminPageSet
    {
        /// <summary>
        /// Property names probed in this order on controls that are none of the handled WebForms
        /// types; the first one the control's type exposes is used to read or write its value.
        /// </summary>
        private string[] AttrKeys = new string[] { "Value", "Checked", "SelectedValue", "Text" };
        private string _ItemName;
        private string _TableName;
        /// <summary>
        /// Entity being edited; ReadObject sets it when loading, and FillObject replaces it with a
        /// new instance when saving.
        /// </summary>
        protected Entity OBJ;
        protected Type ObjType;

        /// <summary>
        /// Lazily filled caches, built once per page instance and never reset, so ObjType must
        /// already be set before PropertyInfoHashTable is first read.
        /// </summary>
        private Hashtable _PropertyInfoHashTable;
        private Hashtable _ControlsHashTable;

        private Type _ThisType;

        protected override string DelPermissionId
        {
            get { return "ixtezo"; }
        }

        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }

        protected override string PermissionId
        {
            get { return "ixtezo"; }
        }

        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; }
        }

        protected override string ItemName
        {
            get { return _ItemName; }
        }

        protected override string TableName
        {
            get { return _TableName; }
        }

        public override bool? IsEdit
        {
            get { return true; }
        }

        public override bool? IsList
        {
            get { return false; }
        }

        protected string TxtTitle
        {
            get
            {
                // Returns an empty string when the page has no TextBox with ID txtTitle; in that
                // case the setter does nothing.
                if (FindControl("txtTitle") is TextBox)
                {
                    return ((TextBox)FindControl("txtTitle")).Text.Trim();
                }
                return string.Empty;
            }
            set
            {
                if (FindControl("txtTitle") is TextBox)
                {
                    ((TextBox)FindControl("txtTitle")).Text = value;
                }
            }
        }

        #region 构建对象
        /// <summary>
        /// 得到新的对象
        /// </summary>
        private Entity GetNewObject()
        {
            // Creates the entity through its parameterless constructor, then lets a derived page
            // fill in defaults through an optional SetDefaultValues(obj) method called by name. If
            // ObjType is not an Entity, the as-cast yields null and the defaults step is skipped.
            Entity obj = Activator.CreateInstance(ObjType) as Entity;

            if (obj != null)
            {
                InvokeMethod("SetDefaultValues", new object[] { obj });
            }

            return obj;
        }
        /// <summary>
        /// 读取对象
        /// </summary>
        protected virtual void ReadObject()
        {
            // Loads the row whose ID equals OID from TableName; if several rows match, only the
            // first is used.
            DataTable dt = DbSession.Default.FromSql(string.Format("select * from {0} where ID={1}", TableName, OID)).ToDataTable();

            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                #region 对象赋值
                OBJ = GetNewObject();

                // Copies each non-null column into the property with the same lowercased name. The
                // lookup needs a column for every public property of ObjType, and the column's
                // runtime type must be assignable to the property, or SetValue throws.
                foreach (string key in PropertyInfoHashTable.Keys)
                {
                    if (!row.IsNull(key))
                    {
                        PropertyInfo p = (PropertyInfo)PropertyInfoHashTable[key];

                        p.SetValue(OBJ, row[key], null);
                    }
                }
                #endregion
            }
            
            // OBJ is only assigned when a row was found, so an unknown OID sends the user to the
            // error page.
            if (OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // Hands SaveObject to the base class as the save step, together with the trimmed
            // title.
            ActionEditorButton_Click(sender, e, TxtTitle, SaveObject);
        }
        /// <summary>
        /// 类型的所有属性
        /// </summary>
        public Hashtable PropertyInfoHashTable
        {
            get
            {
                if (_PropertyInfoHashTable == null)
                {
                    _PropertyInfoHashTable = new Hashtable();
                    // Keys are lowercased so they match DataRow column names and control field
                    // names regardless of case; two properties differing only in case would make
                    // Hashtable.Add throw.
                    PropertyInfo[] fs = ObjType.GetProperties();
                    foreach (PropertyInfo f in fs)
                    {
                        _PropertyInfoHashTable.Add(f.Name.ToLower(), f);
                    }
                }
                return _PropertyInfoHashTable;
            }
        }
        /// <summary>
        /// 查询页面内所有的控件
        /// </summary>
        public Hashtable ControlsHashTable
        {
            get
            {
                if (_ControlsHashTable == null)
                {
                    _ControlsHashTable = new Hashtable();
                    if (Form != null)
                    {
                        // Only direct children of the form are scanned, so controls nested inside
                        // panels or other containers are not matched. Controls without an ID are
                        // skipped.
                        foreach (Control c in Form.Controls)
                        {
                            string id = c.ID;

                            if (!string.IsNullOrEmpty(id))
                            {
                                Type t = c.GetType();
                                PropertyInfo p_attr = t.GetProperty("Attributes");
                                AttributeCollection a = null;
                                string format = string.Empty;//日期格式化

                                // Default field name: the control ID with whatever
                                // AdminPageSet.OtherFieldRegex matches removed, then lowercased.
                                // Controls without an Attributes property keep this name and an
                                // empty format.
                                string fieldName = AdminPageSet.OtherFieldRegex.Replace(id, string.Empty).ToLower();

                                if (p_attr != null)
                                {
                                    if(c is HiddenField)
                                    {
                                        TextBox atr = FindControl(c.ID + "_Attribute") as TextBox;

                                        if (atr != null)
                                        {
                                            a = atr.Attributes;
                                        }
                                    }
                                    else
                                    {
                                        a = p_attr.GetValue(c, null) as AttributeCollection;
                                    }

                                    if (a != null && a.Count > 0)
                                    {
                                        string fn = a["FieldName"];

                                        if (!string.IsNullOrEmpty(fn))
                                        {
                                            // A FieldName attribute replaces the ID-derived name.
                                            // It is lowercased to match the property keys.
                                            fieldName = fn.ToLower();
                                        }

                                        // When present, this attribute is later used as a .NET
                                        // format string when the value is written into the
                                        // control.
                                        format = a["format"];
                                    }
                                }

                                // Several controls may map to the same field. Each gets its own
                                // descriptor holding its type, attributes, control and format, and
                                // these descriptors are appended to a shared list. The existing
                                // list is removed and re-added because Hashtable.Add throws on a
                                // duplicate key.
                                bool hasKey = true;

                                List<Hashtable> l = _ControlsHashTable[fieldName] as List<Hashtable>;

                                if (l == null)
                                {
                                    l = new List<Hashtable>();
                                    hasKey = false;
                                }

                                Hashtable info = new Hashtable();
                                info.Add("type", t);
                                info.Add("attribute", a);
                                info.Add("control", c);
                                info.Add("format", format);

                                l.Add(info);

                                if (hasKey)
                                {
                                    _ControlsHashTable.Remove(fieldName);
                                }

                                _ControlsHashTable.Add(fieldName, l);
                            }
                        }
                    }
                }
                return _ControlsHashTable;
            }
        }

        public void SetValue(string name, object val)
        {
            // Sets a property of OBJ by name, ignoring case; unknown names are ignored.
            PropertyInfo p = (PropertyInfo)PropertyInfoHashTable[name.ToLower()];

            if (p != null)
            {
                p.SetValue(OBJ, val, null);
            }
        }

        #endregion

        public AdminPageEdit()
        {
        }
        #region Properites

        public Type ThisType
        {
            get
            {
                if (_ThisType == null)
                {
                    // Caches the runtime type of the page, which is the derived page class rather
                    // than AdminPageEdit.
                    _ThisType = GetType();
                }
                return _ThisType;
            }
        }

        #endregion

        #region Page事件

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding and loading happen only on the first request; on postback the controls keep
            // their posted values, which FillObject later reads.
            if (!IsPostBack)
            {
                // An OID below 1 means a new record, so InputTime starts at the current time.
                if (OID < 1)
                {
                    InputTime = DateTime.Now;
                }

                if (FindControl("ddlRanking") != null)
                {
                    FillRanking();
                }

                // A derived page may supply BindColumns; when InvokeMethod returns false, a
                // DropDownList named ddlColumnID is bound from the cached column view instead.
                bool isDefined = InvokeMethod("BindColumns", null);

                if (!isDefined)
                {
                    DropDownList ddlc = FindControl("ddlColumnID") as DropDownList;

                    if (ddlc != null)
                    {
                        // The view name is derived from the table name, so tbNews becomes
                        // VW_NewsColumn. The first item is then relabelled as the root entry, so
                        // the list must not be empty after binding.
                        DT = AdminTools.GetColumsByCacheByOrderBySID(TableName.Replace("tb", "VW_") + "Column");
                        ComUtls.BindDataToDropDownList(ddlc, DT.DefaultView, "ReName", "ID");
                        ddlc.Items[0].Text = "根目录";
                    }
                }

                SetupObject();
            }
            // Runs on every request, postbacks included, after the first-request setup.
            InvokeMethod("Page_Load_After", new object[] { sender, e });
        }

        protected void Page_PreLoad(object sender, EventArgs e)
        {
            // PreLoad runs before Page_Load, so the derived page's initialize method sets the type
            // and table before any binding or loading. A missing initialize method leads to the
            // error page, and so does one that leaves ItemName, TableName or ObjType unset.
            bool isDefined = InvokeMethod("initialize", null);

            if (!isDefined)
            {
                RedirectErrorPage("请实现initialize()方法");
            }
            else
            {
                if (string.IsNullOrEmpty(_ItemName) || string.IsNullOrEmpty(_TableName) || ObjType == null)
                {
                    RedirectErrorPage("请在initialize()方法里面调用Initialize<T>(_ItemName,_TableName)方法");
                }
            }
        }
        #endregion
        #region Public Methods
        public void Initialize<T>(string _ItemName) where T : Entity
        {
            this._ItemName = _ItemName;
            this.ObjType = typeof(T);
            // The table name defaults to the entity's simple type name: for a type
            // Site.Model.tbNews, the text after the last dot gives tbNews. A name with no dot is
            // used whole.
            string _TableName = ObjType.ToString();

            int idx = _TableName.LastIndexOf('.');

            if (idx > 0)
            {
                _TableName = _TableName.Substring(idx + 1);
            }

            this._TableName = _TableName;
        }

        public void Initialize<T>(string _ItemName, string _TableName) where T : Entity
        {
            this._ItemName = _ItemName;
            this._TableName = _TableName;
            this.ObjType = typeof(T);
        }

        private void SetupObject()
        {
            // New records have nothing to load, so the controls keep their defaults.
            if (OID < 1) return;

            ReadObject();

            // Only properties that have at least one matched control and a non-null value are
            // written to the page.
            foreach (string fieldName in PropertyInfoHashTable.Keys)
            {
                List<Hashtable> l = ControlsHashTable[fieldName] as List<Hashtable>;

                if (l != null)
                {
                    PropertyInfo p = (PropertyInfo)PropertyInfoHashTable[fieldName];

                    object val = p.GetValue(OBJ, null);

                    if (val != null)
                    {
                        foreach (Hashtable info in l)
                        {
                            AttributeCollection ac = info["attribute"] as AttributeCollection;
                            string format = info["format"] as string;
                            Control c = info["control"] as Control;
                            Type t = info["type"] as Type;
                            string key = c.ID;

                            string typeName = val.GetType().ToString().ToLower();

                            // DateTime values without a format attribute get a fixed
                            // year-month-day hour-minute-second pattern; other types without one
                            // fall back to ToString. With format 0.00, a decimal 3.5 becomes 3.50.
                            if (string.IsNullOrEmpty(format))
                            {
                                switch (typeName)
                                {
                                    case "system.datetime":
                                        format = "yyyy-MM-dd HH:mm:ss";
                                        break;
                                    default:
                                        break;
                                }
                            }

                            string strVal = val.ToString();

                            if (!string.IsNullOrEmpty(format))
                            {
                                strVal = string.Format("{0:" + format + "}", val);
                            }

                            if (c is TextBox)
                            {
                                TextBox cc = c as TextBox;
                                cc.Text = strVal;
                            }
                            else if (c is HiddenField)
                            {
                                HiddenField cc = c as HiddenField;
                                cc.Value = strVal;
                            }
                            else if (c is DropDownList)
                            {
                                // Selection by value is delegated to the shared DropdownList
                                // helper.
                                IXTEZO.Utls.UserControls.DropdownList.SetSelectIndex(c as DropDownList, strVal);
                            }
                            else if (c is CheckBox)
                            {
                                CheckBox cb = c as CheckBox;
                                // If the stored text cannot be parsed as a boolean, the checkbox
                                // keeps its current state.
                                cb.Checked = ComUtls.ParseBool(strVal, cb.Checked);
                            }
                            else if (c is CheckBoxList)
                            {
                                CheckBoxList cbl = c as CheckBoxList;
                                // Multi-select values are stored as comma-separated text. Leading
                                // and trailing commas are trimmed first, so ,2,5, is split into 2
                                // and 5 before being passed to SetValues.
                                IXTEZO.Utls.UserControls.CheckBoxList.SetValues(cbl, IXTEZO.Utls.StringUtls.Split(strVal.Trim().Trim(','), ","));
                            }
                            else
                            {
                                // Other control types are handled through the first AttrKeys name
                                // they expose; only string and bool properties are written, and
                                // any other property type is ignored.
                                int i = 0;
                                PropertyInfo pInfo = null;
                                while (i < AttrKeys.Length && (pInfo = t.GetProperty(AttrKeys[i])) == null)
                                {
                                    i++;
                                }

                                if (pInfo != null)
                                {
                                    string propertyType = pInfo.PropertyType.ToString().ToLower();

                                    switch (propertyType)
                                    {
                                        case "system.string":
                                            pInfo.SetValue(c, strVal, null);
                                            break;
                                        case "system.boolean":
                                            bool isBool;
                                            // Text that bool.TryParse rejects, such as 1 or 0,
                                            // leaves the control unchanged.
                                            if (bool.TryParse(strVal, out isBool))
                                            {
                                                // Yes/No pairs share one boolean field. The control
                                                // whose ID ends in Yes gets the value, and its
                                                // partner, found by replacing Yes with No in the ID,
                                                // gets the opposite. For rbOpenYes with true,
                                                // rbOpenYes is set true and rbOpenNo false. A
                                                // control ending in No is left to its Yes partner.
                                                if (key.EndsWith("Yes") || key.EndsWith("No"))
                                                {
                                                    if (key.EndsWith("Yes"))
                                                    {
                                                        pInfo.SetValue(c, isBool, null);

                                                        string oKey = key.Replace("Yes", "No");
                                                        Control oCtrl = FindControl(oKey);

                                                        if (oCtrl != null)
                                                        {
                                                            pInfo.SetValue(oCtrl, !isBool, null);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    pInfo.SetValue(c, isBool, null);
                                                }
                                            }

                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Called last, after every mapped control has been filled.
            SetOtherFieldValue(OBJ);
        }
        /// <summary>
        /// 保存对象
        /// </summary>
        protected virtual void SaveObject()
        {
            // As written, this only fills OBJ from the form; since the method is virtual,
            // overrides can add further steps.
            FillObject();
        }
        /// <summary>
        /// 读取数据填充对象
        /// </summary>
        protected void FillObject()
        {
            // Starts from a fresh entity with defaults. For an existing record, the ID is set and
            // Attach is called before the form values are copied in.
            OBJ = GetNewObject();
            if (OID > 0)
            {
                SetValue("ID", this.OID);
                OBJ.Attach();
            }

            foreach (string fieldName in PropertyInfoHashTable.Keys)
            {
                List<Hashtable> l = ControlsHashTable[fieldName] as List<Hashtable>;

                if (l != null)
                {
                    PropertyInfo p = (PropertyInfo)PropertyInfoHashTable[fieldName];

                    // Nullable properties are matched by their underlying type, so int? is
                    // converted like Int32.
                    string propertyType = (Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType).ToString().ToLower();
                    foreach (Hashtable info in l)
                    {
                        object obj = null;
                        AttributeCollection ac = info["attribute"] as AttributeCollection;
                        string format = info["format"] as string;
                        Control c = info["control"] as Control;
                        Type t = info["type"] as Type;
                        string key = c.ID;
                        string val = null;

                        if (c is TextBox)
                        {
                            TextBox cc = c as TextBox;
                            val = cc.Text.Trim();
                        }
                        else if (c is HiddenField)
                        {
                            HiddenField cc = c as HiddenField;
                            val = cc.Value.Trim();
                        }
                        else if (c is DropDownList)
                        {
                            DropDownList cc = c as DropDownList;
                            val = cc.SelectedValue;
                        }
                        else if (c is CheckBox)
                        {
                            CheckBox cc = c as CheckBox;
                            // Checkboxes yield 1 or 0, which the boolean case below turns into
                            // True or False.
                            val = cc.Checked ? "1" : "0";
                        }
                        else if (c is CheckBoxList)
                        {
                            CheckBoxList cc = c as CheckBoxList;
                            val = IXTEZO.Utls.UserControls.CheckBoxList.GetSelectValue(cc);
                        }
                        else
                        {
                            int i = 0;
                            PropertyInfo pInfo = null;
                            while (i < AttrKeys.Length && (pInfo = t.GetProperty(AttrKeys[i])) == null)
                            {
                                i++;
                            }

                            if (pInfo != null)
                            {
                                string pType = pInfo.PropertyType.ToString().ToLower();

                                switch (pType)
                                {
                                    case "system.string":
                                        val = pInfo.GetValue(c, null) as string;
                                        break;
                                    case "system.boolean":
                                        // In a Yes/No pair only the Yes control produces a value;
                                        // the No control leaves val null, so it never overwrites
                                        // the field.
                                        if (key.EndsWith("Yes") || key.EndsWith("No"))
                                        {
                                            if (key.EndsWith("Yes"))
                                            {
                                                val = (pInfo.GetValue(c, null).ToString().ToLower().Equals("true")) ? "1" : "0";
                                            }
                                        }
                                        else
                                        {
                                            val = (pInfo.GetValue(c, null).ToString().ToLower().Equals("true")) ? "1" : "0";
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }

                        // Input that cannot be parsed falls back by type: DateTime to the current
                        // time, bool to false, numbers to 0. Other property types receive the raw
                        // string. For a bool field, 1 first becomes True and then parses to true.
                        if (val != null)
                        {
                            switch (propertyType)
                            {
                                case "system.datetime":
                                    obj = ComUtls.ParseDateTime(val, DateTime.Now);
                                    break;
                                case "system.boolean":
                                    if (val.Equals("0") || val.Equals("1"))
                                    {
                                        val = val.Equals("1").ToString();
                                    }
                                    obj = ComUtls.ParseBool(val, false);
                                    break;
                                case "system.int":
                                case "system.int32":
                                case "system.int64":
                                    obj = ComUtls.ParseInt(val, 0);
                                    break;
                                case "system.decimal":
                                    obj = ComUtls.ParseDecimal(val, 0);
                                    break;
                                case "system.double":
                                    obj = ComUtls.ParseDouble(val, 0);
                                    break;
                                case "system.single":
                                case "system.float":
                                    obj = ComUtls.ParseFloat(val, 0);
                                    break;
                                default:
                                    obj = val;
                                    break;
                            }
                        }

                        // A null value skips the write, leaving the default from SetDefaultValues
                        // in place. When several controls share a field, the last one in the list
                        // with a value wins.
                        if (obj != null)
                        {
                            p.SetValue(OBJ, obj, null);
                        }
                    }
                }
            }
            // Runs after all mapped fields have been copied into OBJ.
            GetOtherFieldValue(OBJ);
        }

        #endregion
    }
}
