/*
 * This is an admin list page for the picture library (tbPicture, shown through VW_Picture). On the
 * first request it binds every column, adds a breadcrumb, hides the delete link for users without
 * delete permission, then runs a Page_Load_After hook. Link-button commands first pass
 * CheckPostSourceAndRedirect. "del" removes the files behind the checked rows. "compress" resizes
 * oversized files and records the new size, bumping Revision in tbPicture. Both commands then fall
 * through to ActionLinkButton_Click, with BindBatch as the delegate.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using IXTEZO;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.OConfig;
using IXTEZO.OConfig2;
using IXTEZO.Utls;
using IXTEZO.Web.API;
using IXTEZO.Web.Mobile;
using IXTEZO.Web.UI;

using NVelocity.App;
using NVelocity.Runtime;

using System.Net.Sockets;
using System.IO;

using Oran.WebControl;
using FormDB;
using System.Web.SessionState;

namespace IXTEZO.Web.Manager
{
	///<summary>
	///picture。
	///</summary>
	public class picture : AdminPageSet
	{
		protected HtmlHead Head1;
		protected ManagerUserControl.SpanCurrentPosition cur;
		protected Repeater rptMain;
		protected HtmlTableRow noItemYet;
		protected LinkButton LinkDel, LinkCompress;
		protected IndexNavigator pagerMain;
		protected HtmlForm Form2;

		#region properties
		/// <summary>
		/// "*" selects every column of VW_Picture.
		/// </summary>
		protected string ShowedFields = "*";

		/// <summary>
		/// All four permission ids return the same fixed string, so one permission covers viewing,
		/// deleting, updating and inserting.
		/// </summary>
		protected override string PermissionId
		{
			get
			{
				return "ixtezo";
			}
		}
		protected override string DelPermissionId
		{
			get
			{
				return "ixtezo";
			}
		}
		protected override string UpdatePermissionId
		{
			get
			{
				return "ixtezo";
			}
		}
		protected override string InsertPermissionId
		{
			get
			{
				return "ixtezo";
			}
		}

		protected override string ItemName
		{
			get { return "图库管理"; }
		}

		protected override string TableName
		{
			get { return "tbPicture"; }
		}

		#endregion

		#region Init

		protected void Page_PreLoad(object sender, EventArgs e)
		{
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			if (IsPostBack) { return; }
			BindBatch();
			cur.Add("图库管理", "#");

			// Hiding the link only affects the rendered page; the "del" branch checks the same
			// permission again on the server.
			if (!IXTEZO.BLL.Admin.CheckPermission(DelPermissionId))
			{
				LinkDel.Visible = false;
			}

			// Reached only on the first request, because postbacks return before this point.
			InvokeMethod("Page_Load_After", sender, e);
		}

		protected virtual void BindBatch()
		{
			BindRepeatAndPager("VW_Picture", ShowedFields);
		}

		#endregion

		#region BtnClick

		protected virtual void LinkButton_Click(object sender, EventArgs e)
		{
			CheckPostSourceAndRedirect();
			LinkButton sd = sender as LinkButton;
			if (sd == null)
			{
				throw new Exception("ERROR: 非 System.Web.UI.WebControls.LinkButton 控件不可调用方法 LinkButton_Click。");
			}
			// The command name is lower-cased, so "Del" and "DEL" also match. Names that are not
			// listed skip the switch but still reach ActionLinkButton_Click.
			string cn = sd.CommandName.ToLower().ToString();
			switch (cn)
			{
				case "del":
					if (!IXTEZO.BLL.Admin.CheckPermission(DelPermissionId))
					{
						RedirectErrorPage("您无权限删除项目。");
						return;
					}
					// The checked IDs must pass ComUtls.CheckIDsFormat before they are split into
					// the In() condition.
					if (!ComUtls.CheckIDsFormat(CheckedItemIDs))
					{
						RedirectErrorPage("未有选中项。");
						return;
					}
					NField = new Field[] { VW_Picture._.Path };
					NWhere = VW_Picture._.ID.In(CheckedItemIDs.Split(','));
					DT = DbSession.Default.From<VW_Picture>().Select(NField).Where(NWhere).ToDataTable(500);
					int tempCount = 0;

					foreach (DataRow dr in DT.Rows)
					{
						try
						{
							// Stored paths are site-relative, so "~" is prepended before mapping.
							// Exceptions are swallowed per row, so one failing file does not stop
							// the rest.
							if (IOUtls.DeleteFile(Server.MapPath("~" + dr[VW_Picture._.Path.Name])))
							{
								tempCount++;
							}
						}
						catch { }
					}
					// Only files are removed in this branch; control continues to the shared
					// ActionLinkButton_Click call after the switch.
					break;

                case "compress":
                    {
                        NWhere = VW_Picture._.ID.In(base.CheckedItemIDs.Split(','));
                        DT = DbSession.Default.From<VW_Picture>().Where(NWhere).ToDataTable(500);

                        // qt comes from RF, with QS("qt") as its second argument. Surrounding
                        // commas are trimmed, and a non-number falls back to 600 before 3 is
                        // added. For example, "800," gives 803, and a missing value gives 603.
                        int maxw = ComUtls.ParseInt(RF("qt", QS("qt")).Trim(','), 600) + 3;
                        foreach (DataRow dr in DT.Rows)
                        {
                            string path = dr["Path"].ToString();
                            // Only paths beginning with "/" are mapped and checked; other rows are
                            // left as they are.
                            if (path.StartsWith("/"))
                            {
                                FileInfo fi = new FileInfo(Server.MapPath(path));
                                if (!fi.Exists)
                                {
                                    // A missing file sets ContentSize to 0 and increments Revision
                                    // for that id.
                                    DbSession.Default.FromSql(string.Format("update tbPicture set ContentSize=0,Revision=Revision+1 where id={0}", dr["id"])).Execute();
                                }
                                else if (fi.Length > maxw)
                                {
                                    // Files longer than maxw bytes go to ResizePic with maxw. The
                                    // row is updated only when it returns a positive size.
                                    int newSize = UploadTools.ResizePic(fi, maxw);
                                    if (newSize>0)
                                    {
                                        DbSession.Default.FromSql(string.Format("update tbPicture set ContentSize={1},Revision=Revision+1 where id={0}", dr["id"], newSize)).Execute();
                                    }
                                }
                            }
                        }
                    }

                    // The list is rebound here, and BindBatch is also passed to
                    // ActionLinkButton_Click after the switch.
                    BindBatch();
                    break;
			}
			ActionLinkButton_Click(sender, e, BindBatch);
		}

		#endregion
	}
}
