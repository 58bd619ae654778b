/*
 * Admin edit page for one project attribute column (tbProjectAttributeColumn) and its option
 * values (tbProjectAttributeValue). On a first, non-postback request, Page_Load runs a one-time
 * seeding step for each table, guarded by an app config flag, so that row 1 of each table is a
 * root record titled 根. SetupObject then loads the column with ID OID into the form and binds its
 * enabled option values to a repeater. On submit, btnSubmit_Click passes SaveObject to the
 * inherited ActionEditorButton_Click. SaveObject saves the column; for list-type controls it also
 * creates, renames or deletes value rows, rewrites the column's ValueList and TxtValues, and
 * clears the attribute caches.
 */
using IXTEZO.Entities;
using BlueCrystal.Data;
using System;
using System.Data;
using System.Security.Cryptography;
using System.Web;
namespace IXTEZO.Web.Manager
{
    public class ProjectAttributeColumn : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Column being edited. ReadObject fills it on first load. SaveObject replaces it with a
        /// fresh entity and reloads it from the database when it rewrites the value lists.
        /// </summary>
        protected tbProjectAttributeColumn OBJ;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected ManagerUserControl.radio_controls IsTextBox;
        protected ManagerUserControl.radio_controls IsTextarea;
        protected ManagerUserControl.radio_controls IsRadioButtonList;
        protected ManagerUserControl.radio_controls IsCheckBoxList;
        protected ManagerUserControl.radio_controls IsDropDownList;
        protected System.Web.UI.WebControls.TextBox txtShortDesc;
        protected System.Web.UI.WebControls.Repeater valuesRpt;
        protected System.Web.UI.HtmlControls.HtmlGenericControl li;
        protected System.Web.UI.WebControls.HiddenField hdValue;
        /// <summary>
        /// Holds the column's stored ValueList (IDs wrapped in commas). SetupObject makes it
        /// read-only, and SaveObject saves its text back unchanged as the column's ValueList.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox hdValueList;
        /// <summary>
        /// Holds the column's stored TxtValues, the value titles joined by AdminTools.Separate.
        /// SaveObject compares its comma form with the posted item field to detect unchanged
        /// values.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox hdTxtValues;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
    
        #region IDs
        /// <summary>
        /// InItPermissionIDS looks up each of the four permission ids under the page key
        /// projects_edit.aspx, each with its own entry name, rather than under this page's own key.
        /// </summary>
        protected override string PermissionId
        {
            get { return InItPermissionIDS("projects_edit.aspx", "permission"); }
        }
        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("projects_edit.aspx", "delpermission"); }
        }
        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("projects_edit.aspx", "updatepermission"); }
        }
        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("projects_edit.aspx", "insertpermission"); }
        }
        #endregion
    
        /// <summary>
        /// Reports this page to the base class as an edit page on every request.
        /// </summary>
        public override bool? IsEdit { get { return true; } }

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Seeding and form filling run only on the first GET; on postback the controls keep
            // their posted state, which SaveObject reads.
            if (!this.IsPostBack)
            {
                SetupObject();
                //初始化方案属性值默认数据
                if (string.IsNullOrEmpty(NVEngine.Tools.NewTools.GetAppWebConfig("ProjectAttriValueInitialize")))
                {
                    // Row ID 1 is treated as the root of the value tree. result starts at -1, so
                    // if nothing succeeds the flag stays unset.
                    tbProjectAttributeValue val = DbSession.Default.Get<tbProjectAttributeValue>(1);
                    int result = -1;
                    if (val == null)
                    {
                        // With no row 1, a root value with ParentID 0 is inserted.
                        val = new tbProjectAttributeValue();
                        val.Title = "根";
                        val.ShortDesc = "";
                        val.Enable = true;
                        val.InputTime = DateTime.Now;
                        val.OrderID = 50;
                        val.ParentID = 0;
                        val.SmallPhotoName = "";
                        val.SmallPhotoPath = "";
                        result = DbSession.Default.Save(val);
                    }
                    else
                    {
                        // An existing row 1 whose title already contains 根 counts as done, and
                        // result 1 lets the flag be set.
                        result = 1;
                        if (!val.Title.Contains("根"))
                        {
                            #region 数据移栽
                            // The code treats the result of this first save as the ID of a new row
                            // holding row 1's old content. Row 1 is then turned into the root, and
                            // references to 1 are moved to that ID. Example: row 1 titled Red,
                            // save returns 37, so ValueList ",5,1,9," becomes ",5,37,9,".
                            val.Title = val.Title;
                            val.InputTime = DateTime.Now;
                            result = DbSession.Default.Save(val);
                            if (result > -1)
                            {
                                val.Title = "根";
                                val.Attach();
                                val.ParentID = 0;
                                result = DbSession.Default.Save(val);
                                if (result > -1)
                                {
                                    // Both the LIKE and the replace match the comma-bounded token
                                    // ",1,", so IDs such as 11 or 21 are untouched. This depends
                                    // on ValueList being stored wrapped in commas, as SaveObject
                                    // writes it.
                                    DbSession.Default.FromSql(string.Format("update tbProjectAttributeColumn set ValueList = replace(ValueList,',{0},',',{1},') where ValueList like '%,{0},%'", 1, result)).Execute();
                                }
                            }
                            #endregion
                        }
                    }
                    if (result > -1)
                    {
                        NVEngine.Tools.NewTools.SetAppWebConfig("ProjectAttriValueInitialize", "true");
                    }
                }
                //初始化方案属性默认数据
                if (string.IsNullOrEmpty(NVEngine.Tools.NewTools.GetAppWebConfig("ProjectAttriColumnInitialize")))
                {
                    // Same seeding for the column table under its own flag. A new root column gets
                    // ControlType TextBox, empty lists and ParentID 0, so SaveObject's ParentID 1
                    // places every other column under it.
                    tbProjectAttributeColumn val = DbSession.Default.Get<tbProjectAttributeColumn>(1);
                    int result = -1;
                    if (val == null)
                    {
                        val = new tbProjectAttributeColumn();
                        val.Title = "根";
                        val.ShortDesc = "";
                        val.Enable = true;
                        val.InputTime = DateTime.Now;
                        val.OrderID = 50;
                        val.ControlType = "TextBox";
                        val.ValueList = "";
                        val.TxtValues = "";
                        val.ShowMode = 0;
                        val.ShowHelp = false;
                        val.isTop = false;
                        val.isCommend = false;
                        val.ParentID = 0;
                        result = DbSession.Default.Save(val);
                    }
                    else
                    {
                        result = 1;
                        if (!val.Title.Contains("根"))
                        {
                            #region 数据移栽
                            // Mirrors the value-table step: the result of this save is taken as
                            // the ID that replaces 1 in tbProjectColumn.Attribute once row 1
                            // becomes the root.
                            val.Title = val.Title;
                            val.InputTime = DateTime.Now;
                            result = DbSession.Default.Save(val);
                            if (result > -1)
                            {
                                val.Attach();
                                val.Title = "根";
                                val.ParentID = 0;
                                result = DbSession.Default.Save(val);
                                if (result > -1)
                                {
                                    // Attribute has no outer commas, so it is turned into a
                                    // space-padded word list, the whole word is replaced, and
                                    // commas are restored. Example with result 40: "1,12" becomes
                                    // " 1 12 ", then " 40 12 ", then "40,12". The WHERE clause
                                    // adds commas around Attribute so that only a whole-token 1
                                    // matches.
                                    DbSession.Default.FromSql(string.Format("update tbProjectColumn set Attribute = replace(rtrim(ltrim(replace(' ' + replace(Attribute,',',' ') + ' ',' {0} ',' {1} '))),' ',',') where ',' + Attribute + ',' like '%,{0},%'", 1, result)).Execute();
                                }
                            }
                            #endregion
                        }
                    }
                    if (result > -1)
                    {
                        NVEngine.Tools.NewTools.SetAppWebConfig("ProjectAttriColumnInitialize", "true");
                    }
                }
            }
        }
    
        /// <summary>
        /// 对象的初始化
        /// </summary>
        protected virtual void SetupObject()
        {
            // A new item (OID below 1) leaves the form blank, with no radio checked and no values
            // bound.
            if (OID < 1) return;
            ReadObject();
            txtTitle.Text = OBJ.Title;
            txtShortDesc.Text = OBJ.ShortDesc;
            // ControlType is lowercased so matching ignores case. A type outside the five cases
            // leaves every radio unchecked.
            string type = OBJ.ControlType.ToLower();
            #region 表单类型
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
            }
            #endregion
    
            // Only the three list-type controls carry option values. The test is a substring check
            // against the pipe-delimited names.
            if (!"|textbox|textarea|".Contains(type))
            {
                string[] arrID = null;
                if (!string.IsNullOrEmpty(OBJ.ValueList))
                {
                    arrID = OBJ.ValueList.Split(',');
                    if ((null != arrID) && (arrID.Length > 0))
                    {
                        // Only enabled values whose IDs appear in ValueList are shown, ordered by
                        // OrderID then InputTime. Empty tokens from the outer commas match no ID.
                        DataTable dt = DbSession.Default.From<tbProjectAttributeValue>().Where(tbProjectAttributeValue._.ID.In(arrID) && tbProjectAttributeValue._.Enable == true).OrderBy(tbProjectAttributeValue._.OrderID.Asc && tbProjectAttributeValue._.InputTime.Asc).ToDataTable();
                        if (dt.Rows.Count > 0)
                        {
                            // The li element stays visible unless at least one value row is bound.
                            li.Visible = false;
                            valuesRpt.DataSource = dt;
                            valuesRpt.DataBind();
                        }
                    }
                }
            }
            // The raw stored lists go into the read-only boxes, and SaveObject later saves them
            // back from there.
            hdValueList.Text = OBJ.ValueList;
            hdTxtValues.Text = OBJ.TxtValues;
            hdValueList.ReadOnly = hdTxtValues.ReadOnly = true;
        }
    
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbProjectAttributeColumn>(OID);
            // An OID that matches no row sends the user to the error page, with the OID in the
            // message.
            if (OBJ == null) RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }
    
        #region 基本属性
        protected override string ItemName
        {
            get { return "方案属性"; }
        }
        protected override string TableName
        {
            get { return "tbProjectAttributeColumn"; }
        }
        #endregion
    
        /// <summary>
        /// 保存对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            #region 保存修改项目单元数据
            // The trimmed title and SaveObject are handed to the inherited handler, which decides
            // when SaveObject runs.
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
            #endregion
        }
        /// <summary>
        /// 文档内容是否启用编辑器
        /// </summary>
        public override bool IsIFrame
        {
            get
            {
                // Reported to the base class as true on every request.
                return true;
            }
        }
        protected virtual void SaveObject()
        {
            // The item and itemID form fields carry value titles and their IDs, comma separated.
            // The edit loop below pairs them by position.
            string currItem = RF("item").Trim();
            string currItemID = RF("itemID").Trim();
    
            // A new entity is built on each save. It is attached with the existing ID only when
            // editing without copy; a copy or a new item is inserted as a new row.
            OBJ = new tbProjectAttributeColumn();
            OBJ.Title = txtTitle.Text.Trim();
            if (string.IsNullOrEmpty(OBJ.Title))
            {
                _Alert("请输入属性名称！");
                return;
            }
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            OBJ.Enable = true;
            OBJ.InputTime = System.DateTime.Now;
            // GetType turns the checked radio into the stored control name.
            OBJ.ControlType = GetType();
            OBJ.isCommend = false;
            OBJ.isTop = false;
            OBJ.OrderID = 50;
            OBJ.TxtValues = hdTxtValues.Text;
            OBJ.ValueList = hdValueList.Text;
            // ParentID 1 places each saved column under the seeded root row 1.
            OBJ.ParentID = 1;
            OBJ.ShowHelp = false;
            OBJ.ShowMode = 0;
            // Only a positive result triggers value handling, cache clearing and the success
            // callback.
            int result = DbSession.Default.Save(OBJ);
            if (result > 0)
            {
                #region 二级属性
                if (!"|textbox|textarea|".Contains(OBJ.ControlType.ToLower()))
                {
                    // TxtValues stores titles between Separate markers. Replacing the markers with
                    // commas and trimming gives the same shape as the posted item field, so the
                    // two can be compared at the label check below.
                    string txtValues = hdTxtValues.Text.Replace(IXTEZO.Admin.Tools.AdminTools.Separate, ",").Trim(',');
                    string valueList = hdValueList.Text.Trim(',');
                    // The edit branch runs when an existing column (not a copy) already has stored
                    // IDs. Every other case, including a copy, takes the add branch.
                    if (OID > 0 && OAction != "copy" && !string.IsNullOrEmpty(valueList))
                    {
                        string[] arrVal = valueList.Split(',');
                        if ((null != arrVal) && (arrVal.Length > 0))
                        {
                            #region 属性值为修改
                            // If both the titles and the IDs are unchanged, all value work is
                            // skipped and execution jumps to cache clearing.
                            if (txtValues.Equals(currItem) && valueList.Equals(currItemID)) goto LebEnd;
                            // Stored enabled values are loaded and keyed by their ID string in
                            // hashold, so that posted IDs can be matched to existing rows.
                            var oldVals = DbSession.Default.From<tbProjectAttributeValue>().Where(tbProjectAttributeValue._.Enable == true && tbProjectAttributeValue._.ID.In(arrVal)).OrderBy(tbProjectAttributeValue._.OrderID.Asc && tbProjectAttributeValue._.InputTime.Asc).ToList() as System.Collections.Generic.List<tbProjectAttributeValue>;
                            System.Collections.Hashtable hashold = new System.Collections.Hashtable();
                            foreach (var oldVal in oldVals)
                            {
                                hashold.Add(oldVal.ID.ToString(), oldVal);
                            }
                            string[] arrTitle = currItem.Split(',');
                            if (null == arrTitle) arrTitle = new string[0];
                            string newValueList = ",";
                            string newTxtValues = IXTEZO.Admin.Tools.AdminTools.Separate;
                            // With no posted IDs, the value lists stay as the column save wrote
                            // them.
                            if (string.IsNullOrEmpty(currItemID)) goto LebEnd;
                            string[] arrID = currItemID.Split(',');
                            if ((null != arrID) && (arrID.Length > 0))
                            {
                                for (int i = 0; i < arrID.Length; i++)
                                {
                                    // A posted ID with no title at its position gets an empty
                                    // title, which the next branch treats as a deletion.
                                    string title = i < arrTitle.Length ? arrTitle[i] : string.Empty;
                                    string val = arrID[i];
                                    if (string.IsNullOrEmpty(val)) continue;
                                    tbProjectAttributeValue attrValue = hashold[val] as tbProjectAttributeValue;
                                    // A blank title deletes the matching stored value, if there is
                                    // one, and leaves it out of the rebuilt lists.
                                    if (string.IsNullOrEmpty(title))
                                    {
                                        if (attrValue != null) DbSession.Default.Delete(attrValue);
                                        continue;
                                    }
                                    // A posted ID not found among the stored enabled values gets a
                                    // new value row. The ID returned by Save is used in the
                                    // rebuilt list, and ShortDesc records the column title.
                                    if (attrValue == null)
                                    {
                                        attrValue = new tbProjectAttributeValue();
                                        attrValue.Title = title;
                                        attrValue.InputTime = System.DateTime.Now;
                                        attrValue.OrderID = 50;
                                        attrValue.ParentID = 1;
                                        attrValue.Enable = true;
                                        attrValue.SmallPhotoName = string.Empty;
                                        attrValue.SmallPhotoPath = string.Empty;
                                        attrValue.ShortDesc = OBJ.Title;
                                        int iradd = DbSession.Default.Save(attrValue);
                                        attrValue.ID = iradd;
                                    }
                                    else if (!attrValue.Title.Equals(title))
                                    {
                                        attrValue.Attach();
                                        attrValue.Title = title;
                                        DbSession.Default.Save(attrValue);
                                    }
                                    // The rebuilt lists keep the posted order. Example: IDs "5,8"
                                    // with titles "Red," keep 5 as Red and delete 8, giving
                                    // ValueList ",5," and TxtValues of Separate, Red, Separate.
                                    newTxtValues += title + IXTEZO.Admin.Tools.AdminTools.Separate;
                                    newValueList += attrValue.ID + ",";
                                }
                                // The column is reloaded by OID, and only its two lists are
                                // updated.
                                OBJ = DbSession.Default.Get<tbProjectAttributeColumn>(OID);
                                OBJ.Attach();
                                OBJ.ValueList = newValueList;
                                OBJ.TxtValues = newTxtValues;
                                DbSession.Default.Save(OBJ);
                            }
                            #endregion
                        }
                    }
                    else
                    {
                        #region 添加属性值
                        // The add branch builds values from the posted titles only. Both strings
                        // start with their delimiter so each entry ends up wrapped.
                        string txtvalues = IXTEZO.Admin.Tools.AdminTools.Separate;
                        string valuelist = ",";
                        if (!string.IsNullOrEmpty(currItem))
                        {
                            string[] arrVal = currItem.Split(',');
                            if ((null != arrVal) && (arrVal.Length > 0))
                            {
                                for (int i = 0; i < arrVal.Length; i++)
                                {
                                    string val = arrVal[i].Trim();
                                    // A title already collected in this request is skipped.
                                    // Example: "Red, Blue,Red" creates Red and Blue once each.
                                    if (!string.IsNullOrEmpty(val) && !txtvalues.Contains(string.Format("{0}{1}{0}", IXTEZO.Admin.Tools.AdminTools.Separate, val)))
                                    {
                                        tbProjectAttributeValue projectValue = new tbProjectAttributeValue();
                                        projectValue.Title = val;
                                        projectValue.InputTime = System.DateTime.Now;
                                        projectValue.OrderID = 50;
                                        projectValue.ParentID = 1;
                                        projectValue.Enable = true;
                                        projectValue.SmallPhotoName = string.Empty;
                                        projectValue.SmallPhotoPath = string.Empty;
                                        projectValue.ShortDesc = OBJ.Title;
                                        int ir = DbSession.Default.Save(projectValue);
                                        txtvalues += val + IXTEZO.Admin.Tools.AdminTools.Separate;
                                        valuelist += ir + ",";
                                    }
                                }
                                // The column is updated only if at least one value was created.
                                if (!string.IsNullOrEmpty(valuelist.Trim(',')))
                                {
                                    // The target column is OID when editing. Otherwise it is
                                    // result when that is above 1, or else the highest column ID
                                    // in the table.
                                    int id = (OID > 0 && OAction != "copy") ? OID : result > 1 ? result : (int)DbSession.Default.Max(tbProjectAttributeColumn._.ID, new WhereClip("1=1"));
                                    OBJ = DbSession.Default.Get<tbProjectAttributeColumn>(id);
                                    OBJ.Attach();
                                    OBJ.ValueList = valuelist;
                                    OBJ.TxtValues = txtvalues;
                                    DbSession.Default.Save(OBJ);
                                }
                            }
                        }
                        #endregion
                    }
                }
                #endregion
    
            // Reached both by normal completion and by the goto exits above. The
            // ProjectAttributeColumn cache entries and the value tree are cleared after every
            // successful column save.
            LebEnd:
                IXTEZO.Admin.Tools.AdminTools.RemoveCache<DataTable>("ProjectAttributeColumn");
                NVEngine.Tools.NewTools.ClearCache("ProjectAttributeColumn");
                IXTEZO.OCache.ProjectAttributeValueTree = null;
                global::MyTool.Clear();
            }
            
            // SaveObjectNotify receives every result, including failures; the callback runs only
            // on success.
            SaveObjectNotify(result, txtTitle.Text.Trim());
            if (result > 0)
            {
                // Success reloads the current window. The message and the last argument both
                // depend only on OID being positive.
                Callback(OID > 0 ? "修改成功" : "添加成功","window.self.location=window.self.location;", OBJ,OID>0);
            }
        }
    
        /// <summary>
        /// Radios are tested in a fixed order and the first checked one wins. With none checked it
        /// falls back to TextBox. The returned casing is what SetupObject lowercases before
        /// matching.
        /// </summary>
        protected string GetType()
        {
            if (IsTextBox.Checked) return "TextBox";
            else if (IsTextarea.Checked) return "Textarea";
            else if (IsRadioButtonList.Checked) return "RadioButtonList"; 
            else if (IsCheckBoxList.Checked) return "CheckBoxList";
            else if (IsDropDownList.Checked) return "DropDownList";
            else return "TextBox";  
        }
        /// <summary>
        /// Typed accessor over Context.Profile; ApplicationInstance below does the same for the
        /// application object.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }
    }
}
