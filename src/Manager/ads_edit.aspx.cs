/*
 * Admin edit page for one ad record (tbAd). On first load it fills the ranking list and the
 * ad-column list. When OID names an existing record, it then reads that record and copies its
 * fields into the form controls. On submit, btnSubmit_Click hands SaveObject to the base class's
 * ActionEditorButton_Click; SaveObject rebuilds the entity from the controls in FillObject, saves
 * it through DbSession.Default and reports the result. OBJ is the state these steps share, and
 * ReadObject and FillObject each replace it with a new object. An OAction of "copy" loads an
 * existing ad but fills the saved object without its ID.
 */
using System; 
using System.Web; 
using System.Web.UI; 
using IXTEZO;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.Web.Tools;
using BlueCrystal.Data;

namespace IXTEZO.Web.Manager
{
	public class ads_edit : AdminPageSet, System.Web.SessionState.IRequiresSessionState
	{
		protected tbAd OBJ;
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected ManagerUserControl.CurrentPosition currentPosition;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.DropDownList ddlColumns;
		protected System.Web.UI.WebControls.TextBox txtKeyName;
		protected System.Web.UI.WebControls.DropDownList ddlPhoto;
		protected System.Web.UI.WebControls.TextBox txtPhotoName;
		protected System.Web.UI.WebControls.HiddenField hdBannerPath;
		protected System.Web.UI.WebControls.CheckBox chkIsFullAD;
		protected System.Web.UI.WebControls.TextBox txtWidth;
		protected System.Web.UI.WebControls.TextBox txtHeight;
		protected System.Web.UI.WebControls.TextBox txtURL;
		protected System.Web.UI.WebControls.TextBox txtJS;
		protected System.Web.UI.WebControls.TextBox txtStartDate;
		protected System.Web.UI.WebControls.TextBox txtEndDate;
		protected System.Web.UI.WebControls.TextBox txtShortDesc;
		protected System.Web.UI.WebControls.DropDownList ddlRanking;
		protected System.Web.UI.WebControls.CheckBox chkEnable;
		protected System.Web.UI.WebControls.TextBox txtInputTime;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		#region 与权限相关的属性
		/// <summary>
		/// Each of the four permission properties asks the base class with the same two page names
		/// and differs only in the key passed as the third argument.
		/// </summary>
		protected override string PermissionId
		{
			get
			{
				return base.InItPermissionIDS("ads.aspx", "ggs.aspx", "permission");
			}
		}
		protected override string DelPermissionId
		{
			get
			{
				return base.InItPermissionIDS("ads.aspx", "ggs.aspx", "delpermission");
			}
		}
		protected override string UpdatePermissionId
		{
			get
			{
				return base.InItPermissionIDS("ads.aspx", "ggs.aspx", "updatepermission");
			}
		}
		protected override string InsertPermissionId
		{
			get
			{
				return base.InItPermissionIDS("ads.aspx", "ggs.aspx", "insertpermission");
			}
		}

		#endregion

		#region 与事件相关的属性
		// 说明该页面对应的项目中文名称。
		protected override string ItemName
		{
			get
			{
				return "广告";
			}
		}
		// 说明该页面对应的项目的数据表（或视图）名称。
		protected override string TableName
		{
			get
			{
				return "tbAd";
			}
		}
		#endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				if (OID < 1) // 添加
				{
					btnDel.Visible = false; // 添加时，一定不显示删除按钮；
					InputTime = DateTime.Now;

					// A new ad defaults to starting now and ending exactly ten years later at the
					// same time of day, both in the yyyy-MM-dd HH:mm:ss text that FillObject
					// parses back.
					txtStartDate.Text = InputTime.ToString("yyyy-MM-dd HH:mm:ss");
					txtEndDate.Text = InputTime.AddYears( 10 ).ToString("yyyy-MM-dd HH:mm:ss");
				}
				FillRanking();
				// The user cannot type into the date boxes, but read-only inputs are still posted
				// back, so FillObject can read them.
				txtStartDate.Attributes.Add("readonly","readonly");
				txtEndDate.Attributes.Add("readonly","readonly");
				// BindColumns must run before SetupObject, because SetupObject selects the stored
				// ColumnID in ddlColumns by value and the items must already be there.
				BindColumns();
				SetupObject();
			}
            // This runs on every request, postbacks included, after the first-load setup above.
            InvokeMethod("Page_Load_After", sender, e);
		}
		/// <summary>
		/// This does nothing for a new ad. On a copy, InputTime is reset to now before it is shown,
		/// so the copy carries a fresh time instead of the source ad's time.
		/// </summary>
		protected virtual void SetupObject()
		{
			if (OID < 1) return;
			ReadObject();

			if (OAction == "copy")
			{
				OBJ.InputTime = System.DateTime.Now; 
			}
			Enable = OBJ.Enable;
			Ranking = OBJ.OrderID;
			InputTime = OBJ.InputTime;
			txtEndDate.Text = ComUtls.FormatDateTime(OBJ.EndDate);
			txtHeight.Text = OBJ.Height.ToString();
			txtJS.Text = OBJ.JS;
			txtKeyName.Text = OBJ.KeyName;
			// The full-ad flag is kept in PhotoName: any non-empty value shows as checked, and
			// FillObject writes it back as "1" or as an empty string.
			chkIsFullAD.Checked = OBJ.PhotoName.Length > 0 ? true : false;
			txtStartDate.Text = ComUtls.FormatDateTime(OBJ.StartDate);
			txtTitle.Text = OBJ.Title;
			txtURL.Text = OBJ.URL;
			txtWidth.Text = OBJ.Width.ToString();
			txtShortDesc.Text = OBJ.shortDesc;
			ddlColumns.SetSelectedItemByValue(OBJ.ColumnID.ToString());
			ddlPhoto.SetSelectedItemByValue(OBJ.Photo);
			hdBannerPath.Value = OBJ.PhotoPath;
			SetOtherFieldValue(OBJ);
		}

		/// <summary>
		/// Builds a fresh tbAd from the controls instead of changing the loaded one. Only a real
		/// edit gets the stored ID and Attach, while a new ad or a copy leaves ID unset. Number
		/// boxes that don't parse fall back to 0, so an empty width saves as 0; the photo list
		/// falls back to 1.
		/// </summary>
		protected virtual void FillObject()
		{
			OBJ = new tbAd();
			if (OID > 0 && OAction != "copy")
			{
				OBJ.ID = OID;
				OBJ.Attach();//会自动判断是否已经存在，如果存在则不会执行Attach();
			}
			OBJ.OrderID = Ranking;
			OBJ.Enable = Enable;
			OBJ.InputTime = InputTime;
			OBJ.ColumnID = ComUtls.ParseInt(ddlColumns.SelectedValue, 0);
			OBJ.EndDate = ComUtls.ParseDateTime(txtEndDate.Text.Trim());
			OBJ.Height = ComUtls.ParseInt(txtHeight.Text.Trim(), 0);
			OBJ.JS = txtJS.Text.Trim();
			OBJ.KeyName = txtKeyName.Text.Trim();
			//Photo
			OBJ.Photo = ComUtls.ParseInt(ddlPhoto.SelectedValue, 1);
			//PhotoName
			OBJ.PhotoName = chkIsFullAD.Checked ? "1" : "";
			OBJ.PhotoPath = hdBannerPath.Value;
			OBJ.shortDesc = txtShortDesc.Text.Trim();
			OBJ.StartDate = ComUtls.ParseDateTime(txtStartDate.Text.Trim());
			OBJ.Title = txtTitle.Text.Trim();
			OBJ.URL = txtURL.Text.Trim();
			OBJ.Width = ComUtls.ParseInt(txtWidth.Text.Trim(), 0);
			// Hits starts at 0 for a new ad or a copy; an edit keeps the stored count.
			if (OID < 1 || OAction == "copy")
				OBJ.Hits = 0;
			GetOtherFieldValue(OBJ);
		}

		protected virtual void ReadObject()
		{
			// Looks up the ad by OID. A missing record sends the user to the error page, with the
			// id in the message.
			OBJ = DbSession.Default.Get<tbAd>(OID);
			if ( OBJ == null )
			{
				RedirectErrorPage(string.Format("对象({0})不存在。", OID));
				return;
			}
		}
		#region 广告区域
		/// <summary>
		/// Returns the enabled VW_AdColumn rows ordered by sid, then ID, and runs a new query on
		/// every read. BindColumns shows each row's ReName and uses its ID as the item value, which
		/// FillObject later parses into ColumnID.
		/// </summary>
		public static System.Data.DataTable AdColumnTreea
		{
			get
			{
				System.Data.DataTable dt = DbSession.Default.From<VW_AdColumn>()
					.Select(Field.All)
					.Where(VW_AdColumn._.Enable == true)
					.OrderBy(
						VW_AdColumn._.sid.Asc
						& VW_AdColumn._.ID.Asc
					).ToDataTable();
				return dt;
			}
			set
			{
				if ( value == null )
				{
				}
			}
		}
		#endregion
		protected virtual void BindColumns()
		{
			//计算需要显示的数据；
			DT = AdColumnTreea;
			ComUtls.BindDataToDropDownList(ddlColumns, DT.DefaultView, "ReName", "ID");
		}

        protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
        {
            this.ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), this.SaveObject);
        }
		/// <summary>
		/// The int returned by Save goes straight to SaveObjectNotify, together with the trimmed
		/// title.
		/// </summary>
		protected virtual void SaveObject()
		{
			FillObject();
			int r = DbSession.Default.Save(OBJ);
			SaveObjectNotify(r, txtTitle.Text.Trim());
		}

		/// <summary>
		/// Typed casts of the context's profile and application instance.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get{ return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}
		protected new ASP.global_asax ApplicationInstance
		{
			get{ return (ASP.global_asax)this.Context.ApplicationInstance; }
		}
	}
}
