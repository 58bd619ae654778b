/*
 * Edits one navigation entry stored in Config/Mune.xml under the site root, not in a database
 * table. On the first request Page_Load hides the delete control when SID is empty, fills the
 * ranking list, copies the stored entry into the form through SetupObject and ReadObject, and
 * binds two indented parent lists through BindColumns and the recursive GetSubClasses. On submit,
 * btnSubmit_Click hands SaveObject to the base class. SaveObject rebuilds OBJ from the form with
 * FillObject, then updates the matching entry in the file or writes the whole list back, and the
 * page then blanks two cached menu entries.
 */
using System;
using System.Data;
using IXTEZO.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using System.Collections.Generic;
using IXTEZO.Entities;
using IXTEZO.Web.API;
using IXTEZO.Web.UserControls;

namespace IXTEZO.Web.Manager
{
    public partial class Mune_config_edit : IXTEZO.Web.UI.AdminPageSet
    {
        protected HtmlHead Head1;
        protected ManagerUserControl.CurrentPosition currentPosition;
        protected TextBox txtTitle;
        protected TextBox txtReTitle;
        protected DropDownList ddltype;
        protected Repeater rpt;
        protected Repeater rpt01;
        protected TextBox txtURL;
        protected DropDownList openF;
        protected CheckBox chkIsRel;
        protected DropDownList ddlRanking;
        protected TextBox txtCssName;
        protected TextBox txtInputTime;
        protected CheckBox chkEnable;
        protected HtmlGenericControl btnDel;
        protected HtmlForm form2;

        /// <summary>
        /// All four permission properties pass the same page key, mune_config.aspx, to
        /// InItPermissionIDS and differ only in the permission kind.
        /// </summary>
        protected override string PermissionId
        {
            get { return InItPermissionIDS("mune_config.aspx", "permission"); }
        }

        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("mune_config.aspx", "delpermission"); }
        }
        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("mune_config.aspx", "updatepermission"); }
        }
        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("mune_config.aspx", "insertpermission"); }
        }

        protected override string ItemName
        {
            get { return "导航设置"; }
        }

        protected override string TableName
        {
            get { return "tbMune"; }
        }
        /// <summary>
        /// _SID is only a fallback: SID returns QS("oid") whenever that has any length, so a value
        /// given to the setter is used only when QS("oid") is empty.
        /// </summary>
        private string _SID = "";
        protected string _ParentID = "";
        /// <summary>
        /// 当前版块ID
        /// </summary>
        public string SID
        {
            get
            {
                if (QS("oid").Length > 0)
                {
                    return QS("oid");
                }
                return _SID;
            }
            set { _SID = value; }
        }

        /// <summary>
        /// OBJ holds the entry being edited. ReadObject sets it from the menu list, and FillObject
        /// replaces it with a new instance built from the form.
        /// </summary>
        protected global::MuneXML OBJ;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Form setup runs only on the first request. Page_Load_After is invoked through
            // InvokeMethod on every request, postbacks included.
            if (!IsPostBack)
            {
                if (SID.Length < 1)
                {
                    this.btnDel.Visible = false;
                }
                this.InputTime = DateTime.Now;
                // FillRanking runs before SetupObject, so the ranking options already exist when
                // SetupObject assigns base.Ranking from the stored Order.
                FillRanking();
                SetupObject();
                BindColumns();
            }
            InvokeMethod("Page_Load_After", new object[] { sender, e });
        }
        /// <summary>
        /// With an empty SID the form keeps its defaults for a new entry. Target and MenuType are
        /// selected only if the drop-down holds that value, so an unknown value leaves the default
        /// selection. Enable and IsRel map 1 to checked and any other number to unchecked.
        /// </summary>
        protected virtual void SetupObject()
        {
            if (SID.Length < 1)
            {
                return;
            }
            ReadObject();
            txtTitle.Text = OBJ.Title;
            txtReTitle.Text = OBJ.ReTitle;
            _ParentID = OBJ.ParentID;
            txtURL.Text = OBJ.URL;
            txtCssName.Text = OBJ.CssName;
            if (openF.Items.FindByValue(OBJ.Target) != null)
            {
                openF.Items.FindByValue(OBJ.Target).Selected = true;
            }
            base.Ranking = OBJ.Order;
            if (OBJ.Enable == 1)
            {
                chkEnable.Checked = true;
            }
            else
            {
                chkEnable.Checked = false;
            }
            if (ddltype.Items.FindByValue(OBJ.MenuType.ToString()) != null)
            {
                ddltype.Items.FindByValue(OBJ.MenuType.ToString()).Selected = true;
            }
            if (OBJ.IsRel == 1)
            {
                chkIsRel.Checked = true;
            }
            else
            {
                chkIsRel.Checked = false;
            }
        }

        /// <summary>
        /// ParentID falls back to "0" when the posted field is empty. The field is ddlColumns, or
        /// ddlColumns01 when MenuType is 2.
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new global::MuneXML();
            OBJ.Order = base.Ranking;
            OBJ.ParentID = string.IsNullOrEmpty(Request["ddlColumns"]) ? "0" : Request["ddlColumns"];
            OBJ.Target = openF.SelectedValue;
            OBJ.Title = txtTitle.Text.Trim();
            OBJ.ReTitle = txtReTitle.Text.Trim();
            OBJ.URL = txtURL.Text.Trim();
            OBJ.CssName = txtCssName.Text.Trim();
            OBJ.Enable = chkEnable.Checked ? 1 : 0;
            OBJ.IsRel = chkIsRel.Checked ? 1 : 0;
            OBJ.MenuType = ComUtls.ParseInt(ddltype.SelectedValue, 0);
            if (OBJ.MenuType == 2)
            {
                OBJ.ParentID = string.IsNullOrEmpty(Request["ddlColumns01"]) ? "0" : Request["ddlColumns01"];
            }
            // An existing entry keeps SID as its id unless the action is copy. A copy gets a fresh
            // id, so SaveObject finds no match and appends it as another entry.
            if (SID.Length > 0 && OAction != "copy")
            {
                OBJ.OID = SID;
            }
            else
            {
                // A new item ID is the year plus a random number from 0 to 999, e.g. "2024" + "37"
                // gives "202437"; an ID already in the menu list is drawn again.
                List<global::MuneXML> existing = IXTEZO.OConfig2.SMTP.GetMunelist();
                Random rnd = new Random();
                do
                {
                    OBJ.OID = DateTime.Now.ToString("yyyy") + rnd.Next(1000).ToString();
                } while (existing.Find(p => p.OID == OBJ.OID) != null);
            }
        }

        /// <summary>
        /// Finds the entry whose OID equals SID in the list from GetMunelist. When there is no
        /// match, the error page is shown, with OID formatted into the message.
        /// </summary>
        protected virtual void ReadObject()
        {
            List<global::MuneXML> list = IXTEZO.OConfig2.SMTP.GetMunelist();
            OBJ = list.Find(p => p.OID == SID);
            if (OBJ == null)
            {
                RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        /// <summary>
        /// Appends rows to DT depth first: every enabled row of type tid under parentid, ordered by
        /// Order, each followed at once by its own children. Top rows (leve 1) get two &amp;nbsp;.
        /// A child at leve 2 gets PadLeft(4) tildes, which become four &amp;nbsp;, then fh. Each
        /// call selects from dt.Copy(), so the retitled rows never change dt itself.
        /// </summary>
        protected void GetSubClasses(DataTable dt, int tid, int parentid, int leve, string fh)
        {
            leve += 1;
            DataRow[] drs = dt.Copy().Select(string.Format("MenuType = {0} and Enable=1 and ParentID={1}", tid, parentid), "Order ASC");
            if (drs != null && drs.Length > 0)
            {
                foreach (DataRow drc in drs)
                {
                    if (leve > 1)
                    {
                        drc["Title"] = "".PadLeft(leve * 2, '~') + fh + drc["Title"].ToString();
                        drc["Title"] = drc["Title"].ToString().Replace("~", "&nbsp;");
                    }
                    else
                    {
                        drc["Title"] = "&nbsp;&nbsp;" + drc["Title"].ToString();
                    }
                    DT.ImportRow(drc);
                    // The row's oid value is unboxed as int, so that column must hold integers.
                    // The recursion stops at rows that have no enabled children.
                    GetSubClasses(dt, tid, (int)drc["oid"], leve, fh);
                }
            }
        }

        /// <summary>
        /// Takes the menu table from the cache, or parses Config/Mune.xml and caches the result for
        /// five minutes. It then lists menu type 1 into rpt and menu type 2 into rpt01, both
        /// starting from ParentID 0.
        /// </summary>
        protected virtual void BindColumns()
        {
            DataTable drMenu = IXTEZO.ComUtls.GetCache(TableName + " tbmenu DataTable") as DataTable;
            if (drMenu == null)
            {
                drMenu = XMLTool.GetXML(System.Web.HttpContext.Current.Server.MapPath("/") + "/Config/Mune.xml");
                IXTEZO.ComUtls.AddCache(TableName + " tbmenu DataTable", drMenu, DateTime.Now.AddMinutes(5.0));
            }
            // DT is recloned before each tree (same columns, no rows), because GetSubClasses only
            // appends and the two menu types would otherwise mix.
            this.DT = drMenu.Clone();
            this.GetSubClasses(drMenu, 1, 0, 0, "├-");
            this.rpt.DataSource = DT;
            this.rpt.DataBind();
            DT.Dispose();
            this.DT = drMenu.Clone();
            this.GetSubClasses(drMenu, 2, 0, 0, "├-");
            this.rpt01.DataSource = DT;
            this.rpt01.DataBind();
            DT.Dispose();
            drMenu.Dispose();
        }

        /// <summary>
        /// The DataItem must be a MuneXML, and the nested repeater must be Controls[1] of the item.
        /// That repeater gets every entry whose ParentID equals this item's OID.
        /// </summary>
        protected void rptContent_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                global::MuneXML model = (global::MuneXML)e.Item.DataItem;
                string sID = model.OID;
                List<global::MuneXML> list = IXTEZO.OConfig2.SMTP.GetMunelist();
                Repeater rptKeywords = (Repeater)e.Item.Controls[1];
                rptKeywords.DataSource = list.FindAll(p => p.ParentID == sID);
                rptKeywords.DataBind();
            }
        }
        /// <summary>
        /// After the base class runs SaveObject, the footmenu and headmenu cache entries are set to
        /// empty strings and ClearCache is called for TableName. Any exception from this cache step
        /// is swallowed.
        /// </summary>
        protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
        {
            ActionEditorButton_Click(sender, e,
                txtTitle.Text.Trim(),
                new DeliBindBatch(SaveObject));
            try
            {
                System.Web.HttpContext.Current.Cache["footmenu"] = System.Web.HttpContext.Current.Cache["headmenu"] = "";
                NVEngine.Tools.NewTools.ClearCache(TableName);
            }
            catch { }
        }

        /// <summary>
        /// An entry whose id is already in the list is updated in place by UpdateMune. Otherwise
        /// OBJ is appended to the list. When no update reported success, the whole list is
        /// serialized over Config/Mune.xml, and a write error redirects to the error page with the
        /// exception message.
        /// </summary>
        protected virtual void SaveObject()
        {
            FillObject();
            List<global::MuneXML> list = IXTEZO.OConfig2.SMTP.GetMunelist();
            bool issave = false;
            if (list.Find(p => p.OID == OBJ.OID) != null)
            {
                issave = XMLTool.UpdateMune(Server.MapPath("/") + "/Config/Mune.xml", OBJ);
            }
            else
            {
                list.Add(OBJ);
            }
            if (!issave)
            {
                try
                {
                    XMLTool.SerObject(Server.MapPath("/") + "/Config/Mune.xml", list);
                }
                catch (Exception ex)
                {
                    RedirectErrorPage("出错信息如下：<br/>1\\MuneXML修改失败，请检查是否有权限进行文件的修改。<br/>2\\" + ex.Message);
                }
            }
            base.SaveObjectNotify(1, txtTitle.Text.Trim());
        }
        protected virtual void LinkButton_Click2(object sender, System.EventArgs e)
        {
        }
    }
}
