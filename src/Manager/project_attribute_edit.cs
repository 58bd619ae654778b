/*
 * Edits one project attribute, meaning a field definition whose control type is one of five (text
 * box, text area, radio list, checkbox list or drop-down), plus, for the list types, its option
 * rows in tbProjectAttributeValue. On first load, SetupObject fills the form through ReadObject
 * and SetValueList, reading the record whose id is OID. On submit, btnSubmit_Click hands
 * SaveObject to the base editor handler. SaveObject saves the column row and then brings the
 * option rows in line with the posted item and itemID form fields. In edit mode it renames,
 * deletes or adds rows by position. In add or copy mode it creates one row per distinct title.
 * Each successful save clears the attribute caches and rebinds the option list.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.Utls;
using System.Collections.Generic;

namespace IXTEZO.Web.Manager
{
    public class project_attribute_edit : AdminPageSet, IRequiresSessionState
    {
        /// <summary>
        /// Optional controls are looked up by id in Page_Load, so either field stays null when the
        /// markup lacks that control; every later use checks for null.
        /// </summary>
        protected DropDownList _ddlRanking;
        protected TextBox _txtInputTime;

        #region 继承AdminPageSet

        /// <summary>
        /// All four permission ids are read from the entries of project_attribute.aspx, so this
        /// editor uses the same rights as the list page; only the key differs.
        /// </summary>
        protected override string PermissionId
        {
            get { return base.InItPermissionIDS("project_attribute.aspx", "permission"); }
        }

        protected override string DelPermissionId
        {
            get { return base.InItPermissionIDS("project_attribute.aspx", "delpermission"); }
        }

        protected override string UpdatePermissionId
        {
            get { return base.InItPermissionIDS("project_attribute.aspx", "updatepermission"); }
        }

        protected override string InsertPermissionId
        {
            get { return base.InItPermissionIDS("project_attribute.aspx", "insertpermission"); }
        }

        #endregion

        /// <summary>
        /// The record being edited. ReadObject loads it, SaveObject rebuilds it from the form, and
        /// SetValueList renders it after a save.
        /// </summary>
        protected tbProjectAttributeColumn OBJ;
        protected HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected TextBox txtTitle;
        protected ManagerUserControl.radio_controls IsTextBox;
        protected ManagerUserControl.radio_controls IsTextarea;
        protected ManagerUserControl.radio_controls IsRadioButtonList;
        protected ManagerUserControl.radio_controls IsCheckBoxList;
        protected ManagerUserControl.radio_controls IsDropDownList;
        protected TextBox txtShortDesc;
        protected Repeater valuesRpt;
        /// <summary>
        /// Placeholder item that SetValueList hides once option rows are bound to valuesRpt.
        /// </summary>
        protected HtmlGenericControl li;
        protected HiddenField hdValue;
        protected TextBox txtPhotoName;
        protected HiddenField hdPhotoPath;
        /// <summary>
        /// Holds the stored comma-wrapped option ids; hdTxtValues holds the matching titles joined
        /// by AdminTools.Separate.
        /// </summary>
        protected TextBox hdValueList;
        protected TextBox hdTxtValues;
        protected Button btnSave;
        protected HtmlForm Form1;

        #region 事件

        /// <summary>
        /// Controls are looked up on every load so that SaveObject can read the ranking and time
        /// on postback; the list is filled and the object set up only on first load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // These lookups run on postbacks too, because SaveObject reads the ranking and the
            // time from the same fields.
            _ddlRanking = FindControl("ddlRanking") as DropDownList;
            _txtInputTime = FindControl("txtInputTime") as TextBox;
            if (!IsPostBack)
            {
                if (_ddlRanking != null)
                {
                    FillRanking();
                }
                if (_txtInputTime != null)
                {
                    _txtInputTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                }
                SetupObject();
            }
            // The hook named Page_Load_After is called through InvokeMethod on every request,
            // postback or not, after the setup above.
            InvokeMethod("Page_Load_After", new object[] { sender, e });
        }
        /// <summary>
        /// 用于在修改状态下，装配要修改的类对象的相关属性值，并呈现到页面相关控件中
        /// </summary>
        virtual protected void SetupObject()
        {
            // An OID below 1 means add mode: the form keeps its defaults and nothing is read.
            if (OID < 1) return;

            ReadObject();
            // Rows with ParentID 0 are refused. SaveObject always writes ParentID 1, so no row
            // saved here can reach this branch.
            if (OBJ.ParentID == 0)
            {
                RedirectErrorPage("禁止对根操作进行操作！");
                return;
            }
            txtTitle.Text = OBJ.Title;
            var txtPhotoName = FindControl("txtPhotoName") as System.Web.UI.WebControls.TextBox;
            var hdPhotoPath = FindControl("hdPhotoPath") as System.Web.UI.WebControls.HiddenField;
            if (txtPhotoName != null && hdPhotoPath != null)
            {
                // ShortDesc can pack description, photo name and photo path joined by "$$", as
                // SaveObject writes it. Parts beyond the first are applied only when present, so a
                // value without "$$" fills just the description box.
                var _ShortDesc = StringUtls.Split(OBJ.ShortDesc, "$$");
                if (_ShortDesc != null)
                {
                    this.txtShortDesc.Text = _ShortDesc[0];
                    if (_ShortDesc.Length > 1)
                    {
                        txtPhotoName.Text = _ShortDesc[1];
                    }
                    if (_ShortDesc.Length > 2)
                    {
                        hdPhotoPath.Value = _ShortDesc[2];
                    }
                }
            }
            else
            {
                txtShortDesc.Text = OBJ.ShortDesc;
            }
            var chkIsCommend = FindControl("chkIsCommend") as CheckBox;
            if (chkIsCommend != null)
            {
                chkIsCommend.Checked = OBJ.isCommend;
            }
            chkIsCommend = FindControl("chkIsTop") as CheckBox;
            if (chkIsCommend != null)
            {
                chkIsCommend.Checked = OBJ.isTop;
            }

            if (_ddlRanking != null)
            {
                _ddlRanking.SelectedValue = OBJ.OrderID.ToString();
            }
            if (_txtInputTime != null)
            {
                _txtInputTime.Text = OBJ.InputTime.ToString("yyyy-MM-dd HH:mm");
            }

            SetValueList(OBJ);
        }

        private void SetValueList(tbProjectAttributeColumn OBJ)
        {
            // ControlType is lowercased here, and GetType returns mixed case that SaveObject
            // lowercases, so the cases below match either way.
            string OBJControlType = OBJ.ControlType.ToLower();
            switch (OBJControlType)
            {
                case "textbox":
                    IsTextBox.Checked = true;
                    break;
                case "textarea":
                    IsTextarea.Checked = true;
                    break;
                case "radiobuttonlist":
                    IsRadioButtonList.Checked = true;
                    break;
                case "checkboxlist":
                    IsCheckBoxList.Checked = true;
                    break;
                case "dropdownlist":
                    IsDropDownList.Checked = true;
                    break;
            }
            // A substring test, so "textbox", "textarea" and also an empty type count as text
            // types that have no option rows; only the other types query their options.
            if (!"|textbox|textarea|".Contains(OBJControlType))
            {
                if (!string.IsNullOrEmpty(OBJ.ValueList))
                {
                    string[] valueivalues = OBJ.ValueList.Split(',');
                    if (valueivalues != null && valueivalues.Length > 0)
                    {
                        // Only enabled options whose ids appear in ValueList are shown, sorted by
                        // OrderID and then by InputTime. Ids listed but disabled or deleted simply
                        // drop out of the display.
                        DataTable dtValueL = DbSession.Default.From<tbProjectAttributeValue>()
                                                    .Where(tbProjectAttributeValue._.ID.In(valueivalues) && tbProjectAttributeValue._.Enable == true)
                                                    .OrderBy(tbProjectAttributeValue._.OrderID.Asc && tbProjectAttributeValue._.InputTime.Asc)
                                                    .ToDataTable();
                        if (dtValueL.Rows.Count > 0)
                        {
                            li.Visible = false;
                            valuesRpt.DataSource = dtValueL;
                            valuesRpt.DataBind();
                        }
                    }
                }
            }
            // ReadOnly is lifted while the stored lists are written and set again afterwards. On
            // postback ASP.NET ignores client input to a read-only TextBox, which is why
            // SaveObject reads the edited lists from the raw item and itemID form fields.
            this.hdValueList.ReadOnly = hdTxtValues.ReadOnly = false;
            this.hdValueList.Text = OBJ.ValueList;
            this.hdTxtValues.Text = OBJ.TxtValues;
            this.hdValueList.ReadOnly = hdTxtValues.ReadOnly = true;
        }

        /// <summary>
        /// 用于在修改状态下，读取将要修改的类对象，并进行存在性的验证
        /// </summary>
        virtual protected void ReadObject()
        {
            // ReadObject redirects to the error page when no row has this id, so SetupObject reads
            // OBJ only after this check.
            this.OBJ = DbSession.Default.Get<tbProjectAttributeColumn>(OID);
            if (this.OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        override protected string ItemName { get { return "方案属性"; } }

        override protected string TableName { get { return "tbProjectAttributeColumn"; } }

        virtual protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // The trimmed title and SaveObject go to the base handler as a delegate; SaveObject
            // runs through that handler, not directly.
            ActionEditorButton_Click(sender, e, this.txtTitle.Text.Trim(), new DeliBindBatch(this.SaveObject));
        }

        /// <summary>
        /// 用于在添加/修改时保存对象
        /// </summary>
        virtual protected void SaveObject()
        {
            // item holds the posted comma-separated option titles and itemID holds their ids in
            // the same order; the two are paired by position below.
            var tempVale = RF("item").Trim();
            var tempId = RF("itemID").Trim();


            // A fresh object is always built. In edit mode, which excludes copy, it takes OID and
            // is attached before saving. In add or copy mode it has no ID, so a copy becomes a new
            // row.
            OBJ = new tbProjectAttributeColumn();
            OBJ.Title = txtTitle.Text.Trim();
            // An empty title stops the method before any save, so SaveObjectNotify is not called
            // either.
            if (string.IsNullOrEmpty(OBJ.Title)) { _Alert("请输入属性名称！"); return; }

            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.Title = txtTitle.Text.Trim();
            var txtPhotoName = FindControl("txtPhotoName") as System.Web.UI.WebControls.TextBox;
            var hdPhotoPath = FindControl("hdPhotoPath") as System.Web.UI.WebControls.HiddenField;
            if (txtPhotoName != null && hdPhotoPath != null)
            {
                // Each "$" typed into the three parts is swapped for a full-width comma, so the
                // "$$" joiner cannot occur inside a part; for example "A$B" is saved as "A，B".
                OBJ.ShortDesc = txtShortDesc.Text.Trim().Replace("$", "，") + "$$" + txtPhotoName.Text.Trim().Replace("$", "，") + "$$" + hdPhotoPath.Value.Trim().Replace("$", "，");
            }
            else
            {
                OBJ.ShortDesc = txtShortDesc.Text.Trim();
            }
            // These are defaults. The recommend and top checkboxes, the ranking list and the time
            // box replace them below when those controls exist.
            OBJ.Enable = true;
            OBJ.InputTime = DateTime.Now;
            // Calls the page's own GetType, which returns the name of the checked type radio, not
            // the runtime type.
            OBJ.ControlType = this.GetType().ToLower();
            OBJ.isCommend = false;
            OBJ.isTop = false;
            OBJ.OrderID = 50;
            OBJ.TxtValues = hdTxtValues.Text;
            OBJ.ValueList = hdValueList.Text;
            OBJ.ParentID = 1;
            OBJ.ShowHelp = false;
            OBJ.ShowMode = 0;
            var chkIsCommend = FindControl("chkIsCommend") as CheckBox;
            if (chkIsCommend != null)
            {
                OBJ.isCommend = chkIsCommend.Checked;
            }
            chkIsCommend = FindControl("chkIsTop") as CheckBox;
            if (chkIsCommend != null)
            {
                OBJ.isTop = chkIsCommend.Checked;
            }
            if (_ddlRanking != null)
            {
                // Unparsable ranking text falls back to 50, and an unparsable time falls back to
                // the current time.
                OBJ.OrderID = ComUtls.ParseInt(_ddlRanking.SelectedValue, 50);
            }
            if (_txtInputTime != null)
            {
                OBJ.InputTime = ComUtls.ParseDateTime(_txtInputTime.Text, DateTime.Now);
            }
            // temp is the result of Save; option rows and cache clearing are handled only when it
            // is positive.
            int temp = DbSession.Default.Save(OBJ);
            if (temp > 0)
            {
                if (!"|textbox|textarea|".Contains(OBJ.ControlType.ToLower()))
                {
                    // The stored title list is turned to comma form to compare with the posted
                    // item value: with the separator written S, "SRedSBlueS" becomes "Red,Blue".
                    string txtValues = hdTxtValues.Text.Replace(AdminTools.Separate, ",").Trim(',');
                    string valueList = hdValueList.Text.Trim(',');
                    // Edit mode with stored option ids: existing option rows are matched to the
                    // posted list by id. The else branch handles everything else.
                    if (OID > 0 && OAction != "copy" && !string.IsNullOrEmpty(valueList))
                    {
                        string[] valueivalues = valueList.Split(',');
                        if (valueivalues != null && valueivalues.Length > 0)
                        {
                            // If the posted titles and ids equal the stored ones, nothing changed,
                            // so the option rows are not touched and control jumps to cache
                            // clearing.
                            if (txtValues.Equals(tempVale) && valueList.Equals(tempId))
                                goto Note;
                            // Stored options are indexed by id string so each posted id can be
                            // found directly. Ids that are disabled or missing are not indexed and
                            // are treated as absent.
                            var objectList = DbSession.Default.From<tbProjectAttributeValue>().Where(tbProjectAttributeValue._.Enable == true && tbProjectAttributeValue._.ID.In(valueivalues)).OrderBy(tbProjectAttributeValue._.OrderID.Asc && tbProjectAttributeValue._.InputTime.Asc).ToList() as List<tbProjectAttributeValue>;
                            Hashtable hashList = new Hashtable();
                            foreach (tbProjectAttributeValue eObject in objectList)
                            {
                                hashList.Add(eObject.ID.ToString(), eObject);
                            }
                            var titles = (tempVale ?? "").Split(',') ?? new string[0];
                            // Both lists are rebuilt with a leading delimiter and gain a trailing
                            // one per entry, e.g. ",3,9," for the ids.
                            string _valueList = ",";
                            string _txtValues = AdminTools.Separate;
                            if (string.IsNullOrEmpty(tempId)) goto Note;
                            var ids = tempId.Split(',');
                            if (ids == null || ids.Length <= 0) goto Note;
                            // Only the positions of the posted ids are walked, and each is paired
                            // with the title at the same index. With itemID "3,7," and item
                            // "Red,," the rows become: 3 kept, or renamed to Red; 7 deleted; the
                            // empty last id skipped. The result is ",3,".
                            for (int i = 0; i < ids.Length; i++)
                            {
                                string title = (i < titles.Length) ? titles[i] : string.Empty;
                                string _id = ids[i];
                                if (!string.IsNullOrEmpty(_id))
                                {
                                    var _TappValue = hashList[_id] as tbProjectAttributeValue;
                                    if (string.IsNullOrEmpty(title))
                                    {
                                        // An id posted with an empty title whose row is absent
                                        // from the index is skipped; one that is present is
                                        // deleted and left out of the rebuilt lists.
                                        if (_TappValue == null)
                                            continue;

                                        DbSession.Default.Delete<tbProjectAttributeValue>(_TappValue);
                                    }
                                    else
                                    {
                                        // A titled id with no stored row produces a new option
                                        // row, and the value that Save returns is used as its id
                                        // in the rebuilt list.
                                        if (_TappValue == null)
                                        {
                                            _TappValue = new tbProjectAttributeValue();

                                            _TappValue.Title = title;
                                            _TappValue.InputTime = DateTime.Now;
                                            _TappValue.OrderID = 50;
                                            _TappValue.ParentID = 1;
                                            _TappValue.Enable = true;
                                            _TappValue.SmallPhotoName = string.Empty;
                                            _TappValue.SmallPhotoPath = string.Empty;
                                            _TappValue.ShortDesc = OBJ.Title;
                                            int _result = DbSession.Default.Save(_TappValue);
                                            _TappValue.ID = _result;
                                        }
                                        else
                                        {
                                            // An existing row is saved only when its title really
                                            // changed.
                                            if (!_TappValue.Title.Equals(title))
                                            {
                                                _TappValue.Attach();
                                                _TappValue.Title = title;
                                                DbSession.Default.Save(_TappValue);
                                            }
                                        }
                                        _txtValues += title + AdminTools.Separate;
                                        _valueList += _TappValue.ID + ",";
                                    }
                                }
                            }
                            // The stored column row is reloaded and only its two lists are
                            // replaced, so the fields saved above stay as written.
                            OBJ = DbSession.Default.Get<tbProjectAttributeColumn>(OID);
                            OBJ.Attach();
                            OBJ.ValueList = _valueList;
                            OBJ.TxtValues = _txtValues;
                            DbSession.Default.Save(OBJ);
                        }
                    }
                    else
                    {
                        // New attribute, a copy, or an edit with no stored option ids: every posted title
                        // creates a new option row.
                        string __txtValues = AdminTools.Separate;

                        string __valueList = ",";
                        // Each distinct, trimmed, non-empty posted title creates one option row.
                        // Duplicates are caught by searching the separator-wrapped title list. "S,
                        // M,S" yields rows for S and M only.
                        if (!string.IsNullOrEmpty(tempVale))
                        {
                            string[] values = tempVale.Split(',');
                            if (values != null && values.Length > 0)
                            {
                                for (int i = 0; i < values.Length; i++)
                                {
                                    string text = values[i].Trim();
                                    if (!string.IsNullOrEmpty(text) && !__txtValues.Contains(AdminTools.Separate + text + AdminTools.Separate))
                                    {
                                        tbProjectAttributeValue _TappValue = new tbProjectAttributeValue();
                                        _TappValue.Title = text;
                                        _TappValue.InputTime = DateTime.Now;
                                        _TappValue.OrderID = 50;
                                        _TappValue.ParentID = 1;
                                        _TappValue.Enable = true;
                                        _TappValue.SmallPhotoName = string.Empty;
                                        _TappValue.SmallPhotoPath = string.Empty;
                                        _TappValue.ShortDesc = OBJ.Title;//添加简介，便于以后查询及调用时的相关处理
                                        int _result = DbSession.Default.Save(_TappValue);

                                        __txtValues += text + AdminTools.Separate;
                                        __valueList += _result + ",";
                                    }
                                }
                            }
                            if (!string.IsNullOrEmpty(__valueList.Trim(',')))
                            {
                                // The target row is OID in edit mode. Otherwise it is the Save
                                // result when that is above 1. Otherwise it is the highest ID in
                                // the table: a temp of 1 makes the code fall back to Max(ID).
                                var id = (OID > 0 && OAction != "copy") ? OID : (temp > 1 ? temp : (int)DbSession.Default.Max<tbProjectAttributeColumn>(tbProjectAttributeColumn._.ID, new WhereClip("1=1")));
                                OBJ = DbSession.Default.Get<tbProjectAttributeColumn>(id);
                                OBJ.Attach();
                                OBJ.ValueList = __valueList;
                                OBJ.TxtValues = __txtValues;
                                DbSession.Default.Save(OBJ);
                            }
                        }
                    }
                }
            // Reached after any successful save, including the unchanged-list jump. The cached
            // attribute data is dropped so readers reload it, and the option list is rebound from
            // OBJ.
            Note:

                AdminTools.RemoveCache<DataTable>("ProjectAttributeColumn");
                OCache.ProjectAttributeValueTree = null;
                NVEngine.Tools.NewTools.ClearCache("ProjectAttributeColumn");
                global::MyTool.Clear();
                SetValueList(OBJ);
            }
            // Called with the save result whether or not the save succeeded.
            SaveObjectNotify(temp, this.txtTitle.Text.Trim());
        }


        /// <summary>
        /// The first checked radio wins, in the order text box, text area, radio list, checkbox
        /// list, drop-down. With none checked the result is "TextBox".
        /// </summary>
        protected string GetType()
        {
            if (IsTextBox.Checked)
            {
                return "TextBox";
            }
            else if (IsTextarea.Checked)
            {
                return "Textarea";
            }
            else if (IsRadioButtonList.Checked)
            {
                return "RadioButtonList";
            }
            else if (IsCheckBoxList.Checked)
            {
                return "CheckBoxList";
            }
            else if (IsDropDownList.Checked)
            {
                return "DropDownList";
            }

            else return "TextBox";
        }

        #endregion
    }
}
