/*
 * Edits one tbSiteMap row and then regenerates the PC and mobile site map files. On the first
 * request Page_Load prepares a new record (no delete button, current time) or loads an existing
 * one into the controls, after the ranking and column drop-downs are filled. On submit,
 * ActionEditorButton_Click calls SaveObject, which builds the entity from the controls through
 * FillObject and saves it. SiteMapColumnTree supplies the column list and runs its query on every
 * read.
 */
using System;
using System.Data;
using IXTEZO;
using BlueCrystal.Data;
using IXTEZO.BLL;
using IXTEZO.Entities;
using BlueCrystal.Data;
using Newtonsoft.Json.Linq;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
	public class SiteMaps_edit : IXTEZO.Web.UI.AdminPageSet
	{
        protected override string ItemName
        {
            get { return "网站地图"; }
        }

        protected override string TableName
        {
            get
            {
                return "tbSiteMap";
            }
        }

        protected tbSiteMap OBJ;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.DropDownList ddlColumns;
        protected System.Web.UI.WebControls.TextBox txtURL;
        protected System.Web.UI.WebControls.TextBox txtMURL;
        protected System.Web.UI.WebControls.DropDownList ddlPriority;
        protected System.Web.UI.WebControls.DropDownList ddlChangeFreq;
        protected System.Web.UI.WebControls.DropDownList ddlRanking;
        protected System.Web.UI.WebControls.CheckBox chkEnable;
        protected System.Web.UI.WebControls.TextBox txtInputTime;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // An OID below 1 means a new record, so there is nothing to delete and the input
                // time defaults to now.
                if (OID < 1)
                {
                    btnDel.Visible = false;
                    InputTime = DateTime.Now;
                }
                // The drop-downs are filled before SetupObject so that SetSelectedItemByValue can
                // find the stored values.
                FillRanking();
                BindColumns();
                SetupObject();
            }
            // This runs on every request, postbacks included, after the first-load setup. It is
            // called by name through InvokeMethod.
            InvokeMethod("Page_Load_After", new object[] { sender,e });
        }


        protected virtual void SetupObject()
        {
            if (OID < 1)
            {
                return;
            }
            ReadObject();
            Enable = OBJ.Enable;
            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;
            txtTitle.Text = OBJ.Title.ToString();
            txtURL.Text = OBJ.URL;
            ComUtls.SetSelectedItemByValue(ddlPriority, OBJ.Priority);
            ComUtls.SetSelectedItemByValue(ddlChangeFreq, OBJ.ChangeFreq);
            // ColumnID is matched against the drop-down values, which BindColumns fills from the
            // ID field.
            ComUtls.SetSelectedItemByValue(ddlColumns, OBJ.ColumnID);
            txtMURL.Text = OBJ.MURL;

            #region 更新自定义扩展字段 20130828
            // SetOtherFieldValue here pairs with GetOtherFieldValue in FillObject, so extension
            // fields make the same round trip as the fixed ones.
            SetOtherFieldValue(OBJ);
            #endregion
        }

        protected virtual void FillObject()
        {
            OBJ = new tbSiteMap();
            // Only an existing id outside the "copy" action gets its ID and Attach. With "copy",
            // the entity carries no ID, so the edited row's values are saved as a separate entity.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }
            OBJ.OrderID = Ranking;
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;

            // An empty or non-numeric selection becomes column id 0.
            OBJ.ColumnID = ComUtls.ParseInt(ddlColumns.SelectedValue, 0);
            OBJ.Title = txtTitle.Text.Trim();
            OBJ.URL = txtURL.Text.Trim();
            OBJ.Priority = ddlPriority.SelectedValue;
            OBJ.ChangeFreq = ddlChangeFreq.SelectedValue;
            OBJ.MURL = txtMURL.Text.Trim();

            #region 更新自定义扩展字段 20130828
            GetOtherFieldValue(OBJ);
            #endregion
        }

        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbSiteMap>(OID);
            if (OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
                return;
            }
        }
        public static DataTable SiteMapColumnTree
        {
            get
            {
                // Only enabled columns are returned, sorted by sid and then ID; a fresh query runs
                // on each get.
                return DbSession.Default.From<VW_SiteMapColumn>().Select(Field.All)
                               .Where(VW_SiteMapColumn._.Enable==true)
                               .OrderBy(VW_SiteMapColumn._.sid.Asc && VW_SiteMapColumn._.ID.Asc).ToDataTable();
            }
            set
            {
                if(value==null)
                { }
            }
        }
        protected virtual void BindColumns()
        {
            DT = SiteMapColumnTree;
            // This binds ID as the value, whereas the list page's filter binds SID from
            // OCache.SiteMapColumnTree.
            ComUtls.BindDataToDropDownList(ddlColumns, DT.DefaultView, "ReName", "ID");
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The title is passed along with SaveObject as the save callback. The file
            // regeneration below runs after that call returns.
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), new DeliBindBatch(SaveObject));

            try
            {
                // The PC files are rebuilt first, then the mobile ones. Any exception is logged
                // and shows the error page.
                Tools.CreateHTML.CreateSiteMapHtml();
                Tools.CreateHTML.CreateSiteMapXML();
                Mobile.CreateHTML.CreateSiteMapHtml();
                Mobile.CreateHTML.CreateSiteMapXML();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                RedirectErrorPage("页面修改失败，请检查是否有权限进行文件的修改。");
            }
        }

        protected virtual void SaveObject()
        {
            FillObject();
            int result = DbSession.Default.Save(OBJ);

            // SaveObjectNotify receives the row count from Save together with the title, to report
            // the outcome.
            SaveObjectNotify(result, txtTitle.Text.Trim());
        }
	}
}
