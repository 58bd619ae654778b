/*
 * Iframe page for picking tags and quickly adding one. TagColumnDT supplies the enabled
 * tbTagColumn rows with ParentID 1, ordered by OrderID and then ID. It first checks the
 * per-request field, then the shared cache under "tbTagColumn", then the database. Page_Load binds
 * these columns to ddlColumnsSource, and GetHtml renders a list item per column plus a hidden
 * panel holding that column's enabled tags. The tag tables are kept per column in a Hashtable
 * cached under "_ tbTag _". SaveObject inserts a new enabled tag into the chosen column and drops
 * that Hashtable so GetHtml rereads the tags.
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
using BlueCrystal.Data;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using IXTEZO.Admin.Tools;
using System.Text;

namespace IXTEZO.Web.Manager
{
	public class selecttag  : AdminPageSet
	{
        protected override string PermissionId
        {
            get { return InItPermissionIDS("tags.aspx", "permission"); }
        }

        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("tags.aspx", "delpermission"); }
        }

        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("tags.aspx", "updatepermission"); }
        }

        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("tags.aspx", "insertpermission"); }
        }

		/// <summary>
		/// Fixed to true for this page, as is IsIFrame below.
		/// </summary>
		public override bool? IsEdit
		{
			get
			{
				return true;
			}
		}

        public override bool IsIFrame
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Holds the column table for the current request; it stays null until TagColumnDT is first
        /// read.
        /// </summary>
        private DataTable _TagColumnDT;
        protected DataTable TagColumnDT
        {
            get
            {
                // Lookup order is this field, then the shared cache, then the database; a database
                // result is added to the cache.
                if (_TagColumnDT == null)
                {
                    _TagColumnDT = Admin.Tools.AdminTools.GetCache<DataTable>("tbTagColumn");
                    if (_TagColumnDT == null)
                    {
                        _TagColumnDT = DbSession.Default.From<tbTagColumn>().Where(tbTagColumn._.Enable == true && tbTagColumn._.ParentID == 1)
                            .OrderBy(tbTagColumn._.OrderID.Asc & tbTagColumn._.ID.Asc)
                            .ToDataTable();
                        Admin.Tools.AdminTools.AddCache("tbTagColumn", _TagColumnDT);
                    }
                }
                return _TagColumnDT;
            }
            set { _TagColumnDT = value; }
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				if (TagColumnDT.Rows.Count > 0)
				{
					// With no columns the list is left without items, and SaveObject then falls
					// back to column 1.
					ComUtls.BindDataToDropDownList(ddlColumnsSource, new DataView(TagColumnDT),"Title","ID");
				}
			}
		}

		protected string GetHtml()
		{
			StringBuilder sb = new StringBuilder();
			// The rows are filtered again for ParentID=1 through GetColumnDataView.
			DataView dv = AdminTools.GetColumnDataView(TagColumnDT, "ParentID=1");
			int i = 1;
			int tdvC = dv.Count;
			StringBuilder row = new StringBuilder();
			foreach (DataRowView drv in dv)
			{
				// Every fifth column item (i = 5, 10, …) gets the "nomg" class.
				sb.Append("\r\n                <li oid=\"{oid}\" title=\"{title}\"{cur}>{title}</li>"
					.Replace("{oid}", drv["id"].ToString())
					.Replace("{title}", drv["title"].ToString())
					.Replace("{cur}", i % 5 == 0 ? " class=\"nomg\"" : ""));
                // The cache is reread for each column. When it is missing, a new Hashtable starts,
                // keyed by the column id as a string.
                Hashtable newsHs = Admin.Tools.AdminTools.GetCache<Hashtable>("_ tbTag _");
			    if (newsHs == null)
			    {
                    newsHs = new Hashtable();
			    }
                DataTable dt = null;
				if (newsHs.ContainsKey(drv["id"].ToString()))
				{
                    dt = newsHs[drv["id"].ToString()] as DataTable;
				}
				else
				{
                    // On a miss, the column's enabled tags are queried in order, stored under its
                    // id, and the whole Hashtable is put back in the cache.
                    dt = DbSession.Default.From<tbTag>().Where(tbTag._.Enable == true && tbTag._.ColumnID == drv["ID"])
                        .OrderBy(tbTag._.OrderID.Asc & tbTag._.ID.Asc)
                        .ToDataTable();
                    newsHs.Add(drv["id"].ToString(), dt);
                    Admin.Tools.AdminTools.AddCache("_ tbTag _", newsHs);
				}
				// mok runs 1 to 4, and 0 maps to 5, so the class is tri1 to tri5 by position
				// within each group of five.
				int mok = i % 5;
				row.AppendFormat(@"
            <div class=""mark_content f_fl dn"" oid=""{0}"">
                <em class=""tri{1}""></em>
                <div class=""mk_ul f_cb"">
                    ",drv["ID"],mok == 0 ? 5 : mok);
				if (dt.Rows.Count > 0)
				{
					foreach (DataRow tdv in dt.Rows)
					{
						row.AppendFormat(@"
                    <span oid=""{0}"" title=""{1}""><em>{1}<i></i></em></span>
                ",
					   tdv["id"], tdv["title"]);
					}
				}
                row.Append(@"
                </div>
            </div>");
				// Panels are buffered in row and flushed after every fifth column or the last one,
				// so each run of up to five list items is followed by its panels. For example,
				// with 7 columns: items 1–5, panels 1–5, items 6–7, panels 6–7.
				if (i % 5 == 0 || i == tdvC)
				{
					sb.Append(row);
					// The buffer is emptied after each flush so a panel is never written twice.
					if (row.Length - 1 > 0)
						row.Remove(0, row.Length);
				}
				i++;
			}
			return sb.ToString();
		}

        #region(basectrl)
        protected override string ItemName
        {
            get { return "标签"; }
        }

		protected virtual void btnSubmit_Click(object sender, EventArgs e)
		{
			ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);
		}

		#endregion
		protected tbTag OBJ;

		

		/// <summary>
		/// Each quick-added tag is new, enabled and not on top, with OrderID 50, Len 4, Hits 0 and
		/// an empty short description.
		/// </summary>
		protected virtual void SaveObject()
		{
			OBJ = new tbTag();
			OBJ.Title = txtTitle.Text.Trim();
			OBJ.ShortDesc = string.Empty;
			OBJ.URL = txtURL.Text.Trim();
			OBJ.OrderID = 50;
			OBJ.isTop = false;
            OBJ.Len = 4;
            OBJ.InputTime = DateTime.Now;
            OBJ.Hits = 0;
			OBJ.Enable = true;
			// A selected value that is not a number gives column 1.
			OBJ.ColumnID = ComUtls.ParseInt(ddlColumnsSource.SelectedValue, 1);
			int rc = DbSession.Default.Save(OBJ);

		    // The tag cache is dropped only when Save reports a positive result.
		    if (rc > 0)
		    {
		        AdminTools.RemoveCache<Hashtable>("_ tbTag _");
		    }
			SaveObjectNotify(rc,txtTitle.Text.Trim());
		}

        #region web

        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.DropDownList ddlColumnsSource;
        protected System.Web.UI.WebControls.TextBox txtURL;
        protected System.Web.UI.WebControls.Button btnSave;

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
        }

        #endregion

    }
}
