/*
 * Edits one tbJob job posting identified by OID. The first request either fills in defaults or
 * loads the record into the controls. Submit rebuilds a tbJob from the controls and saves it.
 * SetupObject and FillObject mirror each other field by field, including how the three gender
 * radio controls map to the Gender text. With OAction "copy", an existing record is loaded but
 * saved as a new one with a fresh input time.
 */
using System;
using System.Web.UI;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.BLL;
using IXTEZO.Admin.Tools;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager {
    public class jobs_edit : AdminPageSet
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.DropDownList ddlColumns;
        protected System.Web.UI.WebControls.TextBox txtEndingTime;
        protected System.Web.UI.WebControls.TextBox txtJobDesp;
        protected System.Web.UI.WebControls.TextBox txtRqt;
        protected System.Web.UI.WebControls.TextBox txtNeeds;
        protected ManagerUserControl.radio_controls radioUnlimited;
        protected ManagerUserControl.radio_controls radioUrlMale;
        protected ManagerUserControl.radio_controls radioUrlFemale;
        protected System.Web.UI.WebControls.TextBox txtEducational;
        protected System.Web.UI.WebControls.TextBox txtArea;
        protected System.Web.UI.WebControls.TextBox txtSalary;
        protected System.Web.UI.WebControls.DropDownList ddlRanking;
        protected System.Web.UI.WebControls.CheckBox chkEnable;
        protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm form2;

        protected tbJob OBJ;

        #region 属性

        protected new System.Web.Profile.DefaultProfile Profile
        { get { return (System.Web.Profile.DefaultProfile)(Context.Profile); } }

        protected new ASP.global_asax ApplicationInstance
        { get { return (ASP.global_asax)(Context.ApplicationInstance); } }

        /// <summary>
        /// Permission ids are read from the jobs.aspx settings, so this editor uses the same rights
        /// as the job list page.
        /// </summary>
        protected override string PermissionId
        { get { return InItPermissionIDS("jobs.aspx", "permission"); } }

        protected override string DelPermissionId
        { get { return InItPermissionIDS("jobs.aspx", "delpermission"); } }

        protected override string UpdatePermissionId
        { get { return InItPermissionIDS("jobs.aspx", "updatepermission"); } }

        protected override string InsertPermissionId
        { get { return InItPermissionIDS("jobs.aspx", "insertpermission"); } }

        protected override string ItemName
        {
            get
            {
                return "企业招聘";
            }
        }

        protected override string TableName
        {
            get
            {
                return "tbJob";
            }
        }
        #endregion
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // For a new record the delete button is hidden and the input time is now. The
                // ending time defaults to three months after that, formatted as yyyy-MM-dd
                // HH:mm:ss.
                if (OID < 1)
                {
                    this.btnDel.Visible = false;
                    InputTime = System.DateTime.Now;
                    this.txtEndingTime.Text = InputTime.AddMonths(3).ToString("yyyy-MM-dd HH:mm:ss");
                }
                FillRanking();
                //js限制
                this.txtEndingTime.Attributes.Add("readonly", "readonly");
                // Columns must be bound before SetupObject, because SetupObject selects the
                // record's column in ddlColumns and needs the items to be present.
                BindColumns();
                SetupObject();
            }
            // Runs on every request, postback or not.
            InvokeMethod("Page_Load_After", new object[] { sender, e });
        }


        protected virtual void SetupObject()
        {
            // A new record has nothing to load, so the controls keep the defaults set in
            // Page_Load.
            if (OID < 1)
            {
                return;
            }
            ReadObject();
            if (OAction == "copy")
            {
                // A copy gets the current time instead of the source record's input time.
                OBJ.InputTime = System.DateTime.Now;
            }
            Enable = OBJ.Enable;
            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;
            txtEndingTime.Text = ComUtls.FormatDateTime(OBJ.EndingTime);
            txtTitle.Text = OBJ.Title;
            txtArea.Text = OBJ.Area;
            txtEducational.Text = OBJ.Educational;
            txtJobDesp.Text = OBJ.JobDescription;
            txtNeeds.Text = OBJ.Needs;
            txtRqt.Text = OBJ.Requirements;
            txtSalary.Text = OBJ.Salary;
            // A radio is checked when its Text equals the stored Gender. If no label matches, none
            // is checked.
            if (this.radioUnlimited.Text == OBJ.Gender)
            {
                this.radioUnlimited.Checked = true;
            }
            else if (this.radioUrlMale.Text == OBJ.Gender)
            {
                this.radioUrlMale.Checked = true;
            }
            if (this.radioUrlFemale.Text == OBJ.Gender)
            {
                this.radioUrlFemale.Checked = true;
            }
            ComUtls.SetSelectedItemByValue(ddlColumns, OBJ.ColumnID.ToString());
        }

        protected virtual void FillObject()
        {
            OBJ = new tbJob();
            // Only a real edit, not a copy, carries OID into the object and attaches it. New
            // records and copies leave ID unset.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.OrderID = Ranking;
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;
            // An unparsable column value becomes 0.
            OBJ.ColumnID = ComUtls.ParseInt(ddlColumns.SelectedValue, 0);
            OBJ.Title = txtTitle.Text.Trim();
            // If the ending time cannot be parsed it becomes one month from now, which differs
            // from the three-month default shown on a new form.
            OBJ.EndingTime = ComUtls.ParseDateTime(txtEndingTime.Text.Trim(), System.DateTime.Now.AddMonths(1));
            OBJ.Area = txtArea.Text.Trim();
            OBJ.Educational = txtEducational.Text.Trim();
            string sex = string.Empty;
            // Gender is taken from the checked radio's Text. Because the female check is a
            // separate if, it wins when checked. With no radio checked, Gender is the empty
            // string.
            if (radioUnlimited.Checked)
            {
                sex = radioUnlimited.Text;
            }
            else if (radioUrlMale.Checked)
            {
                sex = radioUrlMale.Text;
            }
            if (radioUrlFemale.Checked)
            {
                sex = radioUrlFemale.Text;
            }
            OBJ.Gender = sex;
            OBJ.JobDescription = txtJobDesp.Text.Trim();
            OBJ.Needs = txtNeeds.Text.Trim();
            OBJ.Requirements = txtRqt.Text.Trim();
            OBJ.Salary = txtSalary.Text.Trim();
            // Custom fields are always cleared on save.
            OBJ.CustomeFields = string.Empty;
        }

        protected virtual void ReadObject()
        {
            // If no row has this OID, the user is redirected to the error page with the id in the
            // message.
            OBJ = DbSession.Default.Get<tbJob>(OID);
            if (OBJ == null)
            {
                RedirectErrorPage(String.Format("对象({0})不存在。", OID));
            }
        }

        protected virtual void BindColumns()
        {
            DT = OCache.JobColumn;
            ComUtls.BindDataToDropDownList(ddlColumns, DT.DefaultView, "Title", "ID");
        }

        protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
        {
            // The trimmed title and SaveObject as the delegate are handed to the shared editor
            // button handler.
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), new AdminPage.DeliBindBatch(SaveObject));
        }

        protected virtual void SaveObject()
        {
            FillObject();
            int r = DbSession.Default.Save<tbJob>(OBJ);
            // The save result r and the title are passed to SaveObjectNotify.
            SaveObjectNotify(r, txtTitle.Text.Trim());
        }
    }
}
