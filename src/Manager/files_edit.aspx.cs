/*
 * Edits a stored file record. On the first request it fills the ranking and column lists and, for
 * an existing id, loads the row into the form. On submit it first checks that a path or an upload
 * is given, then hands SaveObject to the base editor handler. SaveObject builds the entity from
 * the form, writes any upload to /UploadFiles/Files/ under a timestamp name, reads size and
 * extension from disk, and saves the record. OBJ is the shared state: ReadObject fills it for
 * display, FillObject rebuilds it for saving, and a null OBJ after FillObject means nothing is
 * saved.
 */
using System;
using System.IO;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Admin.Tools;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
	public partial class files_edit : AdminPageSet
	{
		protected String ObjectName = String.Empty;
		protected System.Web.Profile.DefaultProfile Profile { get { return this.Context.Profile as System.Web.Profile.DefaultProfile; } }
		protected ASP.global_asax ApplicationInstance { get { return this.Context.ApplicationInstance as ASP.global_asax; } }
		protected tbFiles OBJ;
		protected override string PermissionId { get { return "ixtezo"; } }
		protected override string DelPermissionId { get { return "ixtezo"; } }
		protected override string UpdatePermissionId { get { return "ixtezo"; } }
		protected override string InsertPermissionId { get { return "ixtezo"; } }
		protected override string ItemName { get { return "文件"; } }
		protected override string TableName { get { return "tbFiles"; } }



		protected virtual void ReadObject()
		{
			this.OBJ = DbSession.Default.Get<tbFiles>(OID);
			if (this.OBJ == null) RedirectErrorPage(String.Format("对象({0})不存在。", OID));
		}




		protected virtual void FillObject()
		{
			this.OBJ = new tbFiles();
			// A positive id with no "copy" action attaches an entity that carries the existing id.
			// A copy, or an id below 1, leaves the id unset, so the entity is saved as a new
			// record.
			if (this.OID > 0 && this.OAction != "copy")
			{
				this.OBJ.ID = this.OID;
				this.OBJ.Attach();
			}

			this.OBJ.OrderID = this.Ranking;
			this.OBJ.Enable = true;
			this.OBJ.InputTime = this.InputTime;
			this.OBJ.Path = txtPath.Text.Trim();
			this.OBJ.Title = txtTitle.Text.Trim();
			// FileName and Description both take the short-description text.
			this.OBJ.FileName = this.OBJ.Description = txtShortDesc.Text.Trim();

			// If the dropdown value does not parse, the column falls back to 1.
			this.OBJ.ColumnID = ComUtls.ParseInt(this.ddlColumns.SelectedValue, 1);
			this.OBJ.IsThumb = false;

			// These are the defaults kept when no file is found on disk below: size 0 and
			// extension "none".
			this.OBJ.ContentSize = 0;
			this.OBJ.Ext = "none";
			this.OBJ.UpdateTime = DateTime.Now;
			if (this.fu1.HasFile)
			{
				string ext = Path.GetExtension(this.fu1.FileName).ToLower();
				this.OBJ.Ext = ext;
				string t = "file";
				// The allowed list is the comma-separated "file" entry of UploadTools.ExtTable.
				// The compared extension is lowercased and includes the dot, so "Report.PDF" gives
				// ".pdf", and table entries must be in that form to match.
				string allowExt = UploadTools.ExtTable[t].ToString();
				if (string.IsNullOrEmpty(ext) || Array.IndexOf(allowExt.Split(','), ext) == -1)
				{
					Alert("请选择“" + allowExt + "”后缀文件上传。");
					// Leaving here skips the save to disk and clears the object, so the record is
					// not saved.
					this.OBJ = null;
					return;
				}

				string path = "/UploadFiles/Files/";
				// The stored name is 17 digits of timestamp, down to the millisecond, followed by
				// the extension, such as ".pdf".
				string filename = DateTime.Now.ToString("yyyyMMddHHmmssfff") + ext;
				string dest = Path.Combine(this.Context.Server.MapPath(path), filename);
				try
				{
					if (!Directory.Exists(Path.GetDirectoryName(dest))) { Directory.CreateDirectory(Path.GetDirectoryName(dest)); }
					this.fu1.SaveAs(dest);
					this.OBJ.Path = path + filename;

				}
				catch (Exception ex)
				{
					// On failure the error is logged and shown, but OBJ is not cleared, so the
					// record is still saved with whatever path was typed in txtPath.
					Log.Error(ex);
					Alert("上传失败，请重试！");
				}
			}
			// The path, typed or just uploaded, is mapped to disk; if that file exists, its size
			// and real extension replace the defaults.
			var filePath = this.Context.Server.MapPath(this.OBJ.Path);
			if (File.Exists(filePath))
			{
				var path = new FileInfo(filePath);
				// Size is stored in whole kilobytes with the remainder dropped: a 5000-byte file
				// gives 5000 / 1024 = 4.
				this.OBJ.ContentSize = ComUtls.ParseInt(path.Length / 1024, 1024);
				this.OBJ.Ext = path.Extension;
			}
		}


		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				// A new record hides the delete control and starts with the current time as its
				// input time.
				if (this.OID < 1)
				{
					this.btnDel.Visible = false;
					this.InputTime = DateTime.Now;
				}
				this.FillRanking();
				this.BindColumns();
				this.SetupObject();
			}
		}

		protected virtual void BindColumns()
		{
			this.DT = AdminTools.GetColumsByCacheByOrderBySID("Files");
			ComUtls.BindDataToDropDownList(this.ddlColumns, this.DT.DefaultView, "ReName", "ID");
		}

		protected virtual void SetupObject()
		{
			if (this.OID < 1) return;
			this.ReadObject();
			// A copy resets the input time to now, so it does not inherit the source record's
			// time.
			if (this.OAction == "copy") this.OBJ.InputTime = DateTime.Now;

			this.InputTime = this.OBJ.InputTime;
			this.Ranking = this.OBJ.OrderID;
			this.txtTitle.Text = this.OBJ.Title;
			this.txtShortDesc.Text = this.OBJ.Description;
			this.txtPath.Text = this.OBJ.Path;
		}


		protected virtual void btnSubmit_Click(object sender, EventArgs e)
		{
			CheckPostSourceAndRedirect();
			// For "return" and "save", a submit with neither a path nor a chosen file is stopped
			// before it reaches the base handler; other commands pass straight through.
			string CommandName = ((Button)sender).CommandName.ToLower();
			switch (CommandName)
			{
				case "return":
				case "save":
					var absolutePath = txtPath.Text.Trim();
					if (string.IsNullOrEmpty(absolutePath) && !this.fu1.HasFile)
					{
						Alert("未选择上传文件。");
						return;
					}
					break;
			}
			this.ActionEditorButton_Click(sender, e, this.ObjectName, new DeliBindBatch(SaveObject));
		}

		protected virtual void SaveObject()
		{
			this.FillObject();
			// FillObject sets OBJ to null when the upload's extension is rejected; returning here
			// skips both the save and the notification.
			if (this.OBJ == null) return;
			int result = DbSession.Default.Save<tbFiles>(this.OBJ);
			this.SaveObjectNotify(result, this.ObjectName);
		}
	}
}
