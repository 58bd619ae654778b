/*
 * Lists current job openings with server controls rather than a template. Mobile visitors are
 * transferred to the mobile job page when that file exists. Otherwise Page_Load checks the column
 * given by OID and fills the breadcrumb. BindObjects then queries VW_Job, binds the result to the
 * repeater or shows the no-data block, and configures the pager. ColumnTitle and ShowDetail are
 * worked out on demand from OID; a negative OID uses a fixed heading and the global ExtendJobInfo
 * setting.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ASP;
using IXTEZO.BLL;
using Oran.WebControl;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Web.API;
using System.IO;
using NVTools;
using NVEngine;
using IXTEZO.OEnum.Common;
using NVelocity;
using IXTEZO.Mobile;

namespace IXTEZO.Web.Job
{
	public partial class Job_Index : IXTEZO.Web.UI.UserPage, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected IXTEZO.Web.UserControls.Job.Columns uc_Columns_1;
		protected IXTEZO.Web.UserControls.Common.LocL ucLocR_1;
		protected System.Web.UI.WebControls.Repeater rpt;
		protected System.Web.UI.HtmlControls.HtmlGenericControl nodata;
		protected Oran.WebControl.OranPager pagerMain;

		#region UserProfile
		protected new DefaultProfile Profile
		{
			get { return (DefaultProfile)Context.Profile; }
		}
		#endregion

		#region Application
		protected new global_asax ApplicationInstance
		{
			get { return (global_asax)Context.ApplicationInstance; }
		}

		#endregion

		#region ColumnTitle
		/// <summary>
		/// A negative OID yields a fixed heading. Otherwise the column name is looked up in the
		/// cached job column table.
		/// </summary>
		protected string ColumnTitle
		{
			get
			{
				string value = string.Empty;
				if (this.OID < 0)
				{
					value = "最近发布";
				}
				else
				{
					value = BLL.Site.GetColumnNameByID(OCache.JobColumn, OID);
				}
				return value;
			}
		}
		#endregion

		private bool? _showDetail;
		/// <summary>
		/// The result is cached in a nullable field, so the lookup runs at most once per page
		/// instance. For OID 0 or above, it reads the column row's ShowDetail value with a direct
		/// cast, so that row must exist and the value must be a non-null bool.
		/// </summary>
		public bool ShowDetail
		{
			get
			{
				if (_showDetail == null)
				{
					if (this.OID < 0)
						_showDetail = IXTEZO.OConfig.GlobalConfig.ExtendJobInfo;
					else
					{
						var row = BLL.Site.GetColumnByID(OCache.JobColumn, OID);
						_showDetail = (bool)row[tbJobColumn._.ShowDetail.Name];
					}
				}

				return _showDetail.Value;
			}
		}

		protected virtual void BindObjects()
		{
			// A configured page size of 0 counts as unset and falls back to 20.
			int pageSizeDefault = IXTEZO.OConfig.GlobalConfig.JobPageSizeDefault;
			if (pageSizeDefault == 0)
			{
				pageSizeDefault = 20;
			}
			this.PageSize = pageSizeDefault;
			this.TableName = "VW_Job";
			this.SqlOrder = "[OrderID] ASC, [InputTime] DESC";
			SLSQLWhere.Clear();
			// Conditions are: the job's column is OID, the column is enabled, and EndingTime is
			// still later than the database's current time.
			SLSQLWhere.Add("ColumnID,int,-1,=", this.OID);
			SLSQLWhere.Add("ColumnEnable,int,0,=", 1);
			SLSQLWhere.Add("EndingTime,fixed,,>", "GETDATE()");
			this.SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
			this.ShowedFields = ComUtls.GetFields(
				VW_Job._.Area,
				VW_Job._.ColumnName,
				VW_Job._.Educational,
				VW_Job._.EndingTime,
				VW_Job._.Gender,
				VW_Job._.JobDescription,
				VW_Job._.Needs,
				VW_Job._.Requirements,
				VW_Job._.Salary,
				VW_Job._.Title,
                VW_Job._.ID
				);


			this.DT = this.QueryTable();
			// The pager is hidden when all records fit on one page; for example, 15 records with a
			// page size of 20 hide it.
			if (this.RecordCountVariable <= this.PageSize)
			{
				pagerMain.Visible = false;
			}
			if (this.DT.Rows.Count > 0)
			{
				this.rpt.DataSource = this.DT;
				this.rpt.DataBind();
			}
			else
			{
				this.nodata.Visible = true;
			}
			// SetPager also runs when nothing was found; with 0 records and a positive page size,
			// the pager was already hidden above.
			SetPager();
			this.DT.Dispose();
		}
		/// <summary>
		/// Builds the pager link pattern. OID 5 with UrlExt ".aspx" gives "/job/job-5-{0}.aspx"; an
		/// OID of 0 or less gives "/job/{0}.aspx".
		/// </summary>
		protected void SetPager()
		{
			string url;
			if (OID > 0)
				url = string.Format("/job/job-{0}-{{0}}{1}", OID, UrlExt);
			else
				url = string.Format("/job/{{0}}{0}", UrlExt);
			MyTools.SetPager(pagerMain, RecordCountVariable, this.PageSize, this.PageIndex, SkinPath,true, url);		
		}
		protected void Page_Load(object sender, EventArgs e)
		{
			// Server.Transfer with true keeps the request's form and query values. When the mobile
			// page file is absent, the desktop page renders as usual.
			if (MobileConfig.MEnableMobile == "true" && WapCommon.CheckAgent())
			{
				var url = "/mobile/job/index.aspx";
				if (File.Exists(IOUtls.GetMapPath(url)))
				{
					Context.Server.Transfer(url, true);
					return;
				}
			}

			// A positive OID whose column is not found stops the page with an error message before
			// anything is bound.
			if (this.OID > 0)
			{
				var drv = BLL.Site.GetColumnByID(OCache.JobColumn, this.OID);
				if (drv == null)
				{
					ShowMsgPage("分类不存在。", MessageType.Error);
					return;
				}
				var metaDescription = drv[tbJobColumn._.MetaDescription.Name].ToString();
				var metaKeyword = drv[tbJobColumn._.MetaKeyword.Name].ToString();
				var pageTitle = drv[tbJobColumn._.PageTitle.Name].ToString();
				string title = drv[tbJobColumn._.Title.Name].ToString();
				// The breadcrumb holds the job root, then the column title linked to its own list
				// page.
				this.ucLocR_1.Add("企业招聘", "/job/");
				this.ucLocR_1.Add(title, string.Format("/job/job-{0}{1}", this.OID, this.UrlExt));
			}
			else
			{
				this.ucLocR_1.Add("企业招聘", "/job/");
			}
			this.BindObjects();
			this.AddDefaultMetaDescription = false;
			this.AddDefaultMetaKeyword = false;
			this.AddTitlePostfix = false;
		}
	}
}
