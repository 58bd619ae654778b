/*
 * Editor for one product attribute column in tbProductAttributeColumn, shown in an iframe, with
 * the column's allowed values kept as rows of tbProductAttributeValue. On the first request
 * Page_Load loads the column into the form. Once per site, tracked by two app config flags, it
 * also makes sure row 1 of both tables is a root titled 根 with ParentID 0, moving references if
 * row 1 held other data. On submit SaveObject stores the column under root 1. For list-type
 * controls it then syncs the value rows against the posted item and itemID fields and writes their
 * IDs and titles back into the column's ValueList and TxtValues. A successful save clears the
 * related caches and reloads the page through Callback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using NVEngine.Tools;

namespace IXTEZO.Web.Manager
{
    public class ProductAttributeColumn : IXTEZO.Web.UI.AdminPageSet
    {
        /// <summary>
        /// The row being edited. SaveObject replaces it with fresh entities several times.
        /// </summary>
        protected IXTEZO.Entities.tbProductAttributeColumn OBJ;
        protected TextBox txtTitle;
        protected ManagerUserControl.radio_controls IsTextBox;
        protected ManagerUserControl.radio_controls IsTextarea;
        protected ManagerUserControl.radio_controls IsRadioButtonList;
        protected ManagerUserControl.radio_controls IsCheckBoxList;
        protected ManagerUserControl.radio_controls IsDropDownList;
        protected TextBox txtShortDesc;
        protected Repeater valuesRpt;
        protected HtmlGenericControl li;
        /// <summary>
        /// hdValueList holds value IDs in the form ',3,7,' and hdTxtValues holds their titles
        /// joined by AdminTools.Separate. Both are shown read-only and read back on save.
        /// </summary>
        protected HiddenField hdValue;
        protected TextBox hdValueList;
        protected TextBox hdTxtValues;
        protected Button btnSave;

        /// <summary>
        /// Permission IDs come from the products_edit.aspx entries, not from this page.
        /// </summary>
        protected override string PermissionId
        {
            get { return InItPermissionIDS("products_edit.aspx", "permission"); }
        }
        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("products_edit.aspx", "delpermission"); }
        }
        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("products_edit.aspx", "updatepermission"); }
        }
        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("products_edit.aspx", "insertpermission"); }
        }

        /// <summary>
        /// 是否为编辑状态
        /// </summary>
        public override bool? IsEdit
        {
            // Reports edit mode in every case, including for new columns.
            get { return true; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                SetupObject();
                #region 初始化属性值
                // This block runs until the ProductAttriValueInitialize flag is set, which happens
                // once a pass ends with a non-negative InsertCount.
                if (string.IsNullOrEmpty(NewTools.GetAppWebConfig("ProductAttriValueInitialize")))
                {
                    tbProductAttributeValue vobj = DbSession.Default.Get<tbProductAttributeValue>(1);
                    int InsertCount = -1;
                    // If there is no row 1 yet, the root value row is created.
                    if (vobj == null)
                    {
                        vobj = new tbProductAttributeValue();
                        vobj.Title = "根";
                        vobj.ShortDesc = "";
                        vobj.Enable = true;
                        vobj.InputTime = DateTime.Now;
                        vobj.OrderID = 50;
                        vobj.ParentID = 0;
                        vobj.SmallPhotoName = "";
                        vobj.SmallPhotoPath = "";
                        InsertCount = DbSession.Default.Save(vobj);
                    }
                    else
                    {
                        // If row 1 already has a title containing 根, the step counts as done.
                        InsertCount = 1;
                        // Otherwise row 1 holds an ordinary value. It is saved once more with a
                        // new input time, then attached, renamed to 根 and given ParentID 0, so row
                        // 1 becomes the root.
                        if (!vobj.Title.Contains("根"))
                        {
                            int oldid = vobj.ID;
                            string oldTitle = vobj.Title;
                            vobj.Title = oldTitle;
                            vobj.InputTime = DateTime.Now;
                            InsertCount = DbSession.Default.Save(vobj);
                            if (InsertCount > -1)
                            {
                                vobj.Title = "根";

                                vobj.Attach();
                                vobj.ParentID = 0;
                                InsertCount = DbSession.Default.Save(vobj);
                                if (InsertCount > -1)
                                {
                                    // Every ValueList entry ',oldid,' is rewritten to InsertCount.
                                    // For example, with oldid 1 and InsertCount 57, ',1,4,'
                                    // becomes ',57,4,'. Only IDs enclosed by commas match.
                                    string ss = string.Format("update tbProductAttributeColumn set ValueList = replace(ValueList,',{0},',',{1},') where ValueList like '%,{0},%'"
                                                                   , oldid, InsertCount);
                                    DbSession.Default.FromSql(ss).Execute();
                                }
                            }
                        }
                    }
                    // Any non-negative result marks the step as done. Otherwise it is retried on
                    // the next first load.
                    if (InsertCount > -1)
                        NewTools.SetAppWebConfig("ProductAttriValueInitialize", "true");
                }
                #endregion
                #region 初始化属性列
                // Same check for the attribute column table, tracked by
                // ProductAttriColumnInitialize. The new root uses the TextBox type and empty value
                // lists.
                if (string.IsNullOrEmpty(NewTools.GetAppWebConfig("ProductAttriColumnInitialize")))
                {
                    tbProductAttributeColumn vobj = DbSession.Default.Get<tbProductAttributeColumn>(1);
                    int InsertCount = -1;
                    if (vobj == null)
                    {
                        vobj = new tbProductAttributeColumn();
                        vobj.Title = "根";
                        vobj.ShortDesc = "";
                        vobj.Enable = true;
                        vobj.InputTime = DateTime.Now;
                        vobj.OrderID = 50;
                        vobj.ControlType = "TextBox";
                        vobj.ValueList = "";
                        vobj.TxtValues = "";
                        vobj.ShowMode = 0;
                        vobj.ShowHelp = false;
                        vobj.isTop = false;
                        vobj.isCommend = false;
                        vobj.ParentID = 0;
                        InsertCount = DbSession.Default.Save(vobj);
                    }
                    else
                    {
                        InsertCount = 1;
                        if (!vobj.Title.Contains("根"))
                        {
                            int oldid = vobj.ID;
                            string oldTitle = vobj.Title;
                            vobj.Title = oldTitle;
                            vobj.InputTime = DateTime.Now;
                            InsertCount = DbSession.Default.Save(vobj);
                            if (InsertCount > -1)
                            {
                                // Row 1 is turned into the root the same way as for values above.
                                vobj.Attach();
                                vobj.Title = "根";
                                vobj.ParentID = 0;
                                InsertCount = DbSession.Default.Save(vobj);
                                if (InsertCount > -1)
                                {
                                    // Attribute in tbProductColumn is a comma list of column IDs.
                                    // Commas become spaces and the string is padded so ' oldid '
                                    // matches whole entries only, then spaces turn back into
                                    // commas. For example, with oldid 1 and InsertCount 57:
                                    // '3,1,5' -> ' 3 1 5 ' -> ' 3 57 5 ' -> '3,57,5'. The WHERE
                                    // clause pads with commas, so '%,1,%' matches '3,1,5' but not
                                    // '3,11,5'.
                                    string ss =
                                        string.Format(
                                            "update tbProductColumn set Attribute = replace(rtrim(ltrim(replace(' ' + replace(Attribute,',',' ') + ' ',' {0} ',' {1} '))),' ',',') where ',' + Attribute + ',' like '%,{0},%'"
                                            , oldid, InsertCount);
                                    DbSession.Default.FromSql(ss).Execute();
                                }
                            }
                        }
                    }
                    if (InsertCount > -1)
                        NewTools.SetAppWebConfig("ProductAttriColumnInitialize", "true");
                }
                #endregion
            }
        }
        protected virtual void SetupObject()
        {
            // A new column has nothing to load.
            if (OID < 1)
                return;
            ReadObject();
            txtTitle.Text = OBJ.Title;
            txtShortDesc.Text = OBJ.ShortDesc;
            // The stored type is compared in lower case; an unknown type leaves every radio
            // unchecked.
            string conlType = OBJ.ControlType.ToLower();
            switch (conlType)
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
            // Only list types load stored values. The check is a substring test, so 'checkboxlist'
            // falls outside '|textbox|textarea|' and its values are loaded.
            if (!"|textbox|textarea|".Contains(conlType))
            {
                string[] ids = null;
                if (!string.IsNullOrEmpty(OBJ.ValueList))
                {
                    // ValueList has the form ',3,7,', so the split also yields empty entries. Only
                    // enabled value rows whose IDs are listed are read, sorted by OrderID then
                    // InputTime.
                    ids = OBJ.ValueList.Split(',');
                    if (ids != null && ids.Length > 0)
                    {
                        DataTable dt = DbSession.Default.From<tbProductAttributeValue>()
                             .Where(tbProductAttributeValue._.ID.In(ids) && tbProductAttributeValue._.Enable == true)
                             .OrderBy(tbProductAttributeValue._.OrderID.Asc && tbProductAttributeValue._.InputTime.Asc)
                             .ToDataTable();
                        if (dt.Rows.Count > 0)
                        {
                            // When at least one value row is found, the repeater takes the place
                            // of the li element.
                            li.Visible = false;
                            valuesRpt.DataSource = dt;
                            valuesRpt.DataBind();
                        }
                    }
                }
            }
            // The raw lists go into the fields that SaveObject reads back, and are made read-only
            // in the browser.
            hdValueList.Text = OBJ.ValueList;
            hdTxtValues.Text = OBJ.TxtValues;
            hdValueList.ReadOnly = hdTxtValues.ReadOnly = true;
        }

        protected virtual void ReadObject()
        {
            // A missing row sends the user to the error page with the ID.
            OBJ = DbSession.Default.Get<tbProductAttributeColumn>(OID);
            if (OBJ == null)
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }

        protected override string ItemName
        {
            get { return "产品属性"; }
        }

        protected override string TableName
        {
            get { return "tbProductAttributeColumn"; }
        }

        protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
        {
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
        }
        protected virtual void SaveObject()
        {
            // The posted item field holds value titles and itemID holds their IDs, both
            // comma-separated and matched by position. Below they are compared against the hidden
            // fields to detect edits.
            string oldValuelist = RF("item").Trim();
            string oldValueIDs = RF("itemID").Trim();
            OBJ = new tbProductAttributeColumn();
            OBJ.Title = txtTitle.Text.Trim();
            // An empty title stops the method before anything is written; no notification or
            // callback follows.
            if (string.IsNullOrEmpty(OBJ.Title))
            {
                _Alert("请输入属性名称！");
                return;
            }
            // Only a real edit attaches OID; new and copied columns are saved without an ID.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            OBJ.Enable = true;
            OBJ.InputTime = DateTime.Now;
            // GetType here is this page's own method and returns the checked control type name.
            OBJ.ControlType = GetType();
            OBJ.isCommend = false;
            OBJ.isTop = false;
            OBJ.OrderID = 50;
            OBJ.TxtValues = hdTxtValues.Text;
            OBJ.ValueList = hdValueList.Text;
            // ParentID 1 is the root column that Page_Load ensures.
            OBJ.ParentID = 1;
            OBJ.ShowHelp = false;
            OBJ.ShowMode = 0;
            int rowsAffected = DbSession.Default.Save(OBJ);
            // Values and caches are touched only when the column save reported rows.
            if (rowsAffected > 0)
            {
                // Text types carry no value list, so value syncing is skipped for them.
                if (!"|textbox|textarea|".Contains(OBJ.ControlType.ToLower()))
                {
                    // values turns the separator-joined titles into a comma list that can be
                    // compared with the posted item field. For example, with separator S,
                    // 'SRedSBlueS' becomes 'Red,Blue'.
                    string values = hdTxtValues.Text.Replace(AdminTools.Separate, ",").Trim(',');
                    string ids = hdValueList.Text.Trim(',');
                    bool isUpdated = false;
                    // Editing an existing column with listed IDs sets isUpdated even when nothing
                    // changed. The second branch is therefore left for new columns, copied columns
                    // and empty ID lists.
                    if ((OID > 0) && OAction != "copy" && !string.IsNullOrEmpty(ids))
                    {
                        string[] idsArr = ids.Split(',');
                        if (idsArr != null && idsArr.Length > 0)
                        {
                            isUpdated = true;
                            // Nothing is rewritten when both posted lists equal the hidden ones.
                            if (!(values.Equals(oldValuelist) && ids.Equals(oldValueIDs)))
                            {
                                // Loads the column's current enabled value rows and keys them by
                                // ID string in ht, so each posted ID can be looked up.
                                List<tbProductAttributeValue> pbs = DbSession.Default.From<tbProductAttributeValue>()
                                    .Where(tbProductAttributeValue._.Enable == true && tbProductAttributeValue._.ID.In(idsArr))
                                    .OrderBy(tbProductAttributeValue._.OrderID.Asc && tbProductAttributeValue._.InputTime.Asc)
                                    .ToList() as List<tbProductAttributeValue>;
                                Hashtable ht = new Hashtable();
                                foreach (tbProductAttributeValue pb in pbs)
                                {
                                    ht.Add(pb.ID.ToString(), pb);
                                }
                                string[] oldValuesArr = oldValuelist.Split(',') ?? new string[] { };
                                string id = ",";
                                string av = AdminTools.Separate;
                                // The rebuild walks the posted IDs in order and pairs each with
                                // the title at the same position. The title is empty when item is
                                // shorter.
                                if (!string.IsNullOrEmpty(oldValueIDs))
                                {
                                    string[] id_ArrOld = oldValueIDs.Split(',');
                                    for (int i = 0; i < id_ArrOld.Length; i++)
                                    {
                                        string _value = i < oldValuesArr.Length ? oldValuesArr[i] : string.Empty;
                                        string _id = id_ArrOld[i];
                                        // Blank ID slots are skipped, so trailing commas do no
                                        // harm.
                                        if (string.IsNullOrEmpty(_id))
                                            continue;
                                        tbProductAttributeValue pb = ht[_id] as tbProductAttributeValue;
                                        // A blank title deletes the value row if it exists and
                                        // leaves it out of the rebuilt lists.
                                        if (string.IsNullOrEmpty(_value))
                                        {
                                            if (pb != null)
                                                DbSession.Default.Delete(pb);
                                            continue;
                                        }
                                        // An ID not found among the current enabled rows gets a
                                        // new row; the code uses Save's return as that row's new
                                        // ID.
                                        if (pb == null)
                                        {
                                            pb = new tbProductAttributeValue();
                                            pb.Title = _value;
                                            pb.InputTime = DateTime.Now;
                                            pb.OrderID = 50;
                                            pb.ParentID = 1;
                                            pb.Enable = true;
                                            pb.SmallPhotoName = string.Empty;
                                            pb.SmallPhotoPath = string.Empty;
                                            pb.ShortDesc = OBJ.Title;
                                            int jsonid = DbSession.Default.Save(pb);
                                            pb.ID = jsonid;
                                        }
                                        else if (!pb.Title.Equals(_value))
                                        {
                                            // An existing row is updated only when its title
                                            // changed.
                                            pb.Attach();
                                            pb.Title = _value;
                                            DbSession.Default.Save(pb);
                                        }
                                        // Example: itemID '3,4' with item 'Red,' and rows 3 and 4
                                        // present. Row 3 keeps or takes the title Red and row 4 is
                                        // deleted, leaving id ',3,' and av as separator + Red +
                                        // separator.
                                        av += _value + AdminTools.Separate;
                                        id += pb.ID + ",";
                                    }
                                    // The column is reloaded and attached so only the two list
                                    // fields are written back to row OID.
                                    OBJ = DbSession.Default.Get<tbProductAttributeColumn>(OID);
                                    OBJ.Attach();
                                    OBJ.ValueList = id;
                                    OBJ.TxtValues = av;
                                    DbSession.Default.Save(OBJ);
                                }
                            }
                        }
                    }
                    // New columns, copied columns and columns with no IDs build their values only
                    // from the posted item titles.
                    if (!isUpdated)
                    {
                        string av = AdminTools.Separate;
                        string id = ",";
                        if (!string.IsNullOrEmpty(oldValuelist))
                        {
                            string[] id_ArrOld = oldValuelist.Split(',');
                            if (id_ArrOld != null && id_ArrOld.Length > 0)
                            {
                                foreach (string _id in id_ArrOld)
                                {
                                    // Titles are trimmed and blank ones skipped.
                                    string _value = _id.Trim();
                                    if (!string.IsNullOrEmpty(_value))
                                    {
                                        // Each duplicate title is created only once: if av already
                                        // has the title wrapped in separators, it was added
                                        // before. For example, ' Red,Blue,Red' adds only Red and
                                        // Blue.
                                        if (!av.Contains(AdminTools.Separate + _value + AdminTools.Separate))
                                        {
                                            var pb = new tbProductAttributeValue();
                                            pb.Title = _value;
                                            pb.InputTime = DateTime.Now;
                                            pb.OrderID = 50;
                                            pb.ParentID = 1;
                                            pb.Enable = true;
                                            pb.SmallPhotoName = string.Empty;
                                            pb.SmallPhotoPath = string.Empty;
                                            pb.ShortDesc = OBJ.Title;
                                            // Each new row's Save return is used as its ID in the
                                            // list.
                                            int jsonid = DbSession.Default.Save(pb);
                                            av += _value + AdminTools.Separate;
                                            id += jsonid + ",";
                                        }
                                    }
                                }
                                // The column is updated only when at least one value row was
                                // created.
                                if (!string.IsNullOrEmpty(id.Trim(',')))
                                {
                                    // Target column ID: OID for a real edit. Otherwise it is the
                                    // column save result when that is above 1, else the highest ID
                                    // in the table.
                                    int _objid = (OID > 0 && OAction != "copy")
                                                     ? OID
                                                     : (rowsAffected > 1
                                                            ? rowsAffected
                                                            : (int)
                                                              DbSession.Default.Max<tbProductAttributeColumn>(
                                                                  tbProductAttributeColumn._.ID, new WhereClip("1=1")));
                                    OBJ = DbSession.Default.Get<tbProductAttributeColumn>(_objid);
                                    OBJ.Attach();
                                    OBJ.ValueList = id;
                                    OBJ.TxtValues = av;
                                    DbSession.Default.Save(OBJ);
                                }
                            }
                        }
                    }
                }
                // Attribute caches are cleared after any successful column save, list type or not.
                AdminTools.RemoveCache<DataTable>("ProductAttributeColumn");
                OCache.ProductAttributeValueTree = null;
                NewTools.ClearCache("ProductAttributeColumn");
                MyTool.Clear();
            }
            SaveObjectNotify(rowsAffected, txtTitle.Text.Trim());
            // On success the iframe reloads itself. The message reports a change when OID is set
            // and an addition otherwise.
            if (rowsAffected > 0)
                Callback(OID > 0 ? "修改成功" : "添加成功", "window.self.location=window.self.location;", OBJ, OID > 0);
        }

        public override bool IsIFrame
        {
            get { return true; }
        }

        #region Private 添加属性-------------------------------------------  
        /// <summary>
        /// Returns the first checked type in the listed order and defaults to TextBox. The casing
        /// matches the names SetupObject compares in lower case.
        /// </summary>
        protected string GetType()
        {
            if (IsTextBox.Checked)
            {
                return "TextBox";
            }
            if (IsTextarea.Checked)
            {
                return "Textarea";
            }
            if (IsRadioButtonList.Checked)
            {
                return "RadioButtonList";
            }
            if (IsCheckBoxList.Checked)
            {
                return "CheckBoxList";
            }
            if (IsDropDownList.Checked)
            {
                return "DropDownList";
            }
            return "TextBox";
        }

        #endregion
    }
}
