/*
 * Edits a product attribute: its title, packed short description, flags, order, input time and
 * input control type. For list control types it also manages the choice values, which are stored
 * as tbProductAttributeValue rows. The column records those values twice: ValueList holds
 * comma-wrapped ids and TxtValues holds titles wrapped in AdminTools.Separate. At load,
 * SetValueList copies both into hidden text boxes. On submit, SaveObject saves the column,
 * compares the posted "item" and "itemID" lists with the hidden copies, inserts, renames or
 * deletes value rows, and rewrites both lists on the column. It then clears the attribute caches
 * and refills the form from the saved record.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Linq;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;
using IXTEZO.Web.API;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using BlueCrystal.Data;

namespace IXTEZO.Web.Manager
{
    public partial class product_attribute_edit : AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Optional controls, looked up by id on every request so SaveObject can read them on
        /// postback. They are null when the markup lacks them.
        /// </summary>
        protected DropDownList _ddlRanking;
        protected TextBox _txtInputTime;
        protected tbProductAttributeColumn OBJ;

        /// <summary>
        /// The permission ids come from the settings of products_edit.aspx, so attribute editing
        /// follows product editing rights.
        /// </summary>
        protected override string PermissionId
        {
            get
            { return InItPermissionIDS("products_edit.aspx", "permission"); }
        }
        protected override string DelPermissionId
        {
            get
            { return InItPermissionIDS("products_edit.aspx", "delpermission"); }
        }
        protected override string UpdatePermissionId
        {
            get
            { return InItPermissionIDS("products_edit.aspx", "updatepermission"); }
        }
        protected override string InsertPermissionId
        {
            get
            { return InItPermissionIDS("products_edit.aspx", "insertpermission"); }
        }

        #region 页面事件
        protected void Page_Load(object sender, EventArgs e)
        {
            _ddlRanking = FindControl("ddlRanking") as DropDownList;
            _txtInputTime = FindControl("txtInputTime") as TextBox;
            if (!Page.IsPostBack)
            {
                if (_ddlRanking != null)
                {
                    FillRanking();
                }

                _txtInputTime = FindControl("txtInputTime") as TextBox;
                if (_txtInputTime != null)
                {
                    // Defaults the time to now for a new attribute. SetupObject overwrites it when
                    // an existing record is loaded.
                    _txtInputTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                }

                SetupObject();
            }
            // Runs on every request, after any first-load setup.
            InvokeMethod("Page_Load_After", sender, e);
        }

        protected virtual void SetupObject()
        {
            if (OID < 1)
            {
                return;
            }
            ReadObject();
            // ParentID 0 marks the root attribute, which this page refuses to edit.
            if (OBJ.ParentID == 0)
            {
                RedirectErrorPage("禁止对根操作进行操作！");
                return;
            }
            ReadObject();
            txtTitle.Text = OBJ.Title;

            TextBox _txtPhotoName = FindControl("txtPhotoName") as TextBox;
            HiddenField _hdPhotoPath = FindControl("hdPhotoPath") as HiddenField;

            if (_txtPhotoName != null && _hdPhotoPath != null)
            {
                // When both photo controls exist, ShortDesc holds up to three parts separated by
                // "$$": description, photo name and photo path. "Soft$$s.jpg$$/up/s.jpg" fills all
                // three fields, while "Soft" fills only the description.
                string[] list = IXTEZO.Utls.StringUtls.Split(OBJ.ShortDesc, "$$");
                if (list != null)
                {
                    txtShortDesc.Text = list[0];
                    if (list.Length > 1)
                    {
                        _txtPhotoName.Text = list[1];
                    }
                    if (list.Length > 2)
                    {
                        _hdPhotoPath.Value = list[2];
                    }
                }

            }
            else
            {
                txtShortDesc.Text = OBJ.ShortDesc;
            }

            CheckBox _chkIsCommend = FindControl("chkIsCommend") as CheckBox;
            if (_chkIsCommend != null)
            {
                _chkIsCommend.Checked = OBJ.isCommend;
            }

            _chkIsCommend = FindControl("chkIsTop") as CheckBox;
            if (_chkIsCommend != null)
            {
                _chkIsCommend.Checked = OBJ.isTop;
            }
            if (_ddlRanking != null)
            {
                // Setting a DropDownList value that is not among its items throws. The stored
                // OrderID must therefore be one of the options added by FillRanking.
                _ddlRanking.SelectedValue = OBJ.OrderID.ToString();
            }
            if (_txtInputTime != null)
            {

                _txtInputTime.Text = OBJ.InputTime.ToString("yyyy-MM-dd HH:mm");
            }

            SetValueList(OBJ);
        }

        private void SetValueList(tbProductAttributeColumn OBJ)
        {
            // SaveObject stores the type in lowercase. A type matching none of the cases leaves
            // every type option unchecked.
            string type = OBJ.ControlType.ToLower();
            switch (type)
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
                default: break;
            }


            // Free-text types carry no predefined values. Only types not found in
            // "|textbox|textarea|" load their value rows.
            if (!"|textbox|textarea|".Contains(type))
            {
                string[] ids = null;
                if (!string.IsNullOrEmpty(OBJ.ValueList))
                {
                    ids = OBJ.ValueList.Split(',');
                    if (ids != null && ids.Length > 0)
                    {
                        // Shows only enabled values listed in ValueList, ordered by OrderID and
                        // then InputTime. When any exist, the placeholder li is hidden and the
                        // repeater lists them.
                        DataTable dt = DbSession.Default.From<tbProductAttributeValue>().Where(tbProductAttributeValue._.ID.In(ids) && tbProductAttributeValue._.Enable == true).OrderBy(tbProductAttributeValue._.OrderID.Asc && tbProductAttributeValue._.InputTime.Asc).ToDataTable();
                        if (dt.Rows.Count > 0)
                        {
                            li.Visible = false;
                            valuesRpt.DataSource = dt;
                            valuesRpt.DataBind();
                        }
                    }
                }
            }

            // The hidden boxes receive the lists as stored, and SaveObject later compares them
            // with the posted lists to detect changes. The boxes are writable only while being
            // filled.
            hdValueList.ReadOnly = hdTxtValues.ReadOnly = false;
            hdValueList.Text = OBJ.ValueList;
            hdTxtValues.Text = OBJ.TxtValues;
            hdValueList.ReadOnly = hdTxtValues.ReadOnly = true;
        }

        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbProductAttributeColumn>(OID);
            if (OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        #region "需重载的字段方法"
        protected override string ItemName
        {
            get
            {
                return "产品属性";
            }
        }
        protected override string TableName
        {
            get
            {
                return "tbProductAttributeColumn";
            }
        }
        #endregion

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
        }
        protected virtual void SaveObject()
        {
            // "item" and "itemID", read through RF, are parallel comma-separated lists. The first
            // holds value titles. The second holds, at the same position, the id of each existing
            // value, or an empty entry for a new one.
            string
                value_str_list = RF("item").Trim(),
                value_id_list = RF("itemID").Trim();

            OBJ = new tbProductAttributeColumn();

            OBJ.Title = txtTitle.Text.Trim();
            // A blank title stops the save with an alert. Nothing is written and SaveObjectNotify
            // is not called.
            if (string.IsNullOrEmpty(OBJ.Title))
            {
                _Alert("请输入属性名称！");

                return;
            }


            // With an id and no copy action, Attach makes Save update the row. A copy leaves the
            // id unset, so a new attribute is inserted.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.Title = txtTitle.Text.Trim();

            TextBox _txtPhotoName = FindControl("txtPhotoName") as TextBox;
            HiddenField _hdPhotoPath = FindControl("hdPhotoPath") as HiddenField;

            if (_txtPhotoName != null && _hdPhotoPath != null)
            {
                // In each part, '$' is replaced with a full-width comma so the "$$" separator that
                // SetupObject splits on stays unambiguous. For example, "a$b" is stored as "a，b".
                OBJ.ShortDesc = txtShortDesc.Text.Trim().Replace("$", "，") + "$$" + _txtPhotoName.Text.Trim().Replace("$", "，") + "$$" + _hdPhotoPath.Value.Trim().Replace("$", "，");
            }
            else
            {
                OBJ.ShortDesc = txtShortDesc.Text.Trim();
            }



            // These are the defaults for every save; the optional checkboxes, ranking and time
            // controls override them when present. ParentID is always 1.
            OBJ.Enable = true;
            OBJ.InputTime = DateTime.Now;

            OBJ.ControlType = GetType().ToLower();

            OBJ.isCommend = false;
            OBJ.isTop = false;
            OBJ.OrderID = 50;
            // Starts from the lists as loaded into the hidden boxes. The value sync below rewrites
            // them on the saved row when the values change.
            OBJ.TxtValues = hdTxtValues.Text;
            OBJ.ValueList = hdValueList.Text;
            OBJ.ParentID = 1;
            OBJ.ShowHelp = false;
            OBJ.ShowMode = 0;
            CheckBox _chkIsCommend = FindControl("chkIsCommend") as CheckBox;
            if (_chkIsCommend != null)
            {
                OBJ.isCommend = _chkIsCommend.Checked;
            }

            _chkIsCommend = FindControl("chkIsTop") as CheckBox;
            if (_chkIsCommend != null)
            {
                OBJ.isTop = _chkIsCommend.Checked;
            }
            if (_ddlRanking != null)
            {
                OBJ.OrderID = ComUtls.ParseInt(_ddlRanking.SelectedValue, 50);
            }
            if (_txtInputTime != null)
            {

                OBJ.InputTime = ComUtls.ParseDateTime(_txtInputTime.Text, DateTime.Now);
            }


            int OBJID = DbSession.Default.Save(OBJ);

            if (OBJID > 0)
            {
                // Value rows are kept only for list control types.
                if (!"|textbox|textarea|".Contains(OBJ.ControlType.ToLower()))
                {
                    // Converts the stored lists into the posted format so they can be compared.
                    // Commas inside titles become full-width commas, separators become commas, and
                    // outer commas are dropped. Example: Separate+"Red"+Separate+"Blue"+Separate
                    // becomes "Red,Blue", and ",12,15," becomes "12,15".
                    string
                        ids = hdTxtValues.Text.Replace(",", "，").Replace(AdminTools.Separate, ",").Trim(new char[] { ',' }),
                        value_ids = hdValueList.Text.Trim(new char[] { ',' });

                    // Editing an attribute that already has values takes this update path. A new
                    // attribute, or one with no stored values, takes the create path in the else
                    // branch.
                    if (OID > 0 && !string.IsNullOrEmpty(value_ids))
                    {
                        string[] id = value_ids.Split(',');
                        if (id != null && id.Length > 0)
                        {
                            // Runs when copying, or when either posted list differs from its
                            // stored form. An unchanged form leaves the value rows alone.
                            if (OAction == "copy" || !(ids.Equals(value_str_list) && value_ids.Equals(value_id_list)))
                            {
                                List<tbProductAttributeValue> values = DbSession.Default.From<tbProductAttributeValue>().Where(tbProductAttributeValue._.Enable == true && tbProductAttributeValue._.ID.In(id)).OrderBy(tbProductAttributeValue._.OrderID.Asc && tbProductAttributeValue._.InputTime.Asc).ToList() as List<tbProductAttributeValue>;
                                // Indexes the existing enabled values by id string so each posted
                                // id can be matched.
                                Hashtable hs = new Hashtable();
                                foreach (tbProductAttributeValue value in values)
                                {
                                    hs.Add(value.ID.ToString(), value);
                                }
                                string[] valuestr = value_str_list.Split(',');
                                if (valuestr == null) valuestr = new string[] { };

                                string
                                    newValueID = ",",
                                    newStr = AdminTools.Separate;

                                if (!string.IsNullOrEmpty(value_id_list))
                                {
                                    string[] valueid = value_id_list.Split(',');
                                    if (valueid != null && valueid.Length > 0)
                                    {
                                        // The loop walks the id list and pairs each id with the
                                        // title at the same index. When the title list is shorter,
                                        // the title is empty.
                                        for (int i = 0; i < valueid.Length; i++)
                                        {
                                            string
                                                str = i < valuestr.Length ? valuestr[i] : string.Empty,
                                                vid = valueid[i];

                                            if (!string.IsNullOrEmpty(vid) || !string.IsNullOrEmpty(str))
                                            {
                                                // When copying, no existing row is reused. Every
                                                // title becomes a new value row, and the source
                                                // attribute's rows stay untouched.
                                                tbProductAttributeValue attItem = OAction != "copy" ? hs[vid] as tbProductAttributeValue : null;

                                                // A blank title paired with a known id deletes that
                                                // value row and leaves it out of both lists.
                                                if (string.IsNullOrEmpty(str))
                                                {
                                                    if (attItem != null)
                                                    {
                                                        DbSession.Default.Delete(attItem);
                                                    }
                                                    continue;
                                                }

                                                // A title with an unknown or empty id inserts a new
                                                // value row, with order 50 and the attribute title
                                                // as its description. A known id is saved again only
                                                // when its title changed.
                                                if (attItem == null)
                                                {
                                                    attItem = new tbProductAttributeValue();
                                                    attItem.Title = str;
                                                    attItem.InputTime = DateTime.Now;
                                                    attItem.OrderID = 50;
                                                    attItem.ParentID = 1;
                                                    attItem.Enable = true;
                                                    attItem.SmallPhotoName = string.Empty;
                                                    attItem.SmallPhotoPath = string.Empty;
                                                    attItem.ShortDesc = OBJ.Title;

                                                    int tvID = DbSession.Default.Save(attItem);
                                                    attItem.ID = tvID;
                                                }
                                                else
                                                {
                                                    if (!attItem.Title.Equals(str))
                                                    {
                                                        attItem.Attach();
                                                        attItem.Title = str;
                                                        DbSession.Default.Save(attItem);
                                                    }
                                                }

                                                // Example: itemID "12,15," and item "Red,,Green"
                                                // keep or rename 12 as Red, delete 15, and insert
                                                // Green (say as id 20). This gives ValueList
                                                // ",12,20," and TxtValues
                                                // Separate+"Red"+Separate+"Green"+Separate.
                                                newStr += str + AdminTools.Separate;
                                                newValueID += attItem.ID + ",";
                                            }
                                        }
                                        // When editing, the row to rewrite is OID. For a copy it
                                        // is the id Save returned if that is above 1, otherwise
                                        // the highest id in the table.
                                        OBJ = DbSession.Default.Get<tbProductAttributeColumn>(OAction != "copy" ? OID : (OBJID > 1 ? OBJID : (int)DbSession.Default.Max<tbProductAttributeColumn>(tbProductAttributeColumn._.ID, new WhereClip("1=1"))));
                                        OBJ.Attach();
                                        OBJ.ValueList = newValueID;
                                        OBJ.TxtValues = newStr;
                                        DbSession.Default.Save(OBJ);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // newCotn also works as a duplicate check, since a title is added only if
                        // Separate+title+Separate is not already in it. So "Red,Blue,Red" creates
                        // just two rows, Red and Blue.
                        string
                            newCotn = AdminTools.Separate;

                        if (!string.IsNullOrEmpty(value_str_list))
                        {
                            string[] tIds = value_str_list.Split(',');
                            if (tIds != null && tIds.Length > 0)
                            {
                                string newValueID = ",";

                                for (int i = 0; i < tIds.Length; i++)
                                {
                                    string str = tIds[i].Trim();
                                    if (!string.IsNullOrEmpty(str) && !newCotn.Contains(AdminTools.Separate + str + AdminTools.Separate))
                                    {
                                        tbProductAttributeValue attItem = new tbProductAttributeValue();
                                        attItem.Title = str;
                                        attItem.InputTime = DateTime.Now;
                                        attItem.OrderID = 50;
                                        attItem.ParentID = 1;
                                        attItem.Enable = true;
                                        attItem.SmallPhotoName = string.Empty;
                                        attItem.SmallPhotoPath = string.Empty;
                                        attItem.ShortDesc = OBJ.Title;
                                        int tvID = DbSession.Default.Save(attItem);
                                        newCotn += (str + AdminTools.Separate);
                                        newValueID += (tvID + ",");
                                    }
                                }
                                // The column is rewritten only when at least one value was
                                // created; otherwise it keeps the lists saved from the hidden
                                // boxes. The target id is chosen as in the update path.
                                if (!string.IsNullOrEmpty(newValueID.Trim(new char[] { ',' })))
                                {
                                    int objIdNew = OID > 0 && OAction != "copy" ? OID : (OBJID > 1 ? OBJID : (int)DbSession.Default.Max<tbProductAttributeColumn>(tbProductAttributeColumn._.ID, new WhereClip("1=1")));
                                    OBJ = DbSession.Default.Get<tbProductAttributeColumn>(objIdNew);
                                    OBJ.Attach();
                                    OBJ.ValueList = newValueID;
                                    OBJ.TxtValues = newCotn;
                                    DbSession.Default.Save(OBJ);
                                }

                            }
                        }
                    }
                }

                // Clears the attribute column caches and the value tree so later pages read the
                // saved data.
                AdminTools.RemoveCache<DataTable>("ProductAttributeColumn");
                IXTEZO.OCache.ProductAttributeValueTree = null;
                NVEngine.Tools.NewTools.ClearCache("ProductAttributeColumn");
                MyTool.Clear();

                // Refills the type option and hidden lists from OBJ, which is the reloaded row if
                // its lists were rewritten. A following submit then compares against the saved
                // state.
                SetValueList(OBJ);
            }
            SaveObjectNotify(OBJID, txtTitle.Text.Trim());
        }

        /// <summary>
        /// Returns the first checked type option in the order TextBox, Textarea, RadioButtonList,
        /// CheckBoxList, DropDownList, or "TextBox" when none is checked. It shares its name with
        /// object.GetType, and the parameterless call in SaveObject resolves to this method.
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
