/*
 * Lists online support groups from tbIMGroup in rptMain with pagerMain, selecting the Name and
 * Site columns. Only the first request binds here. Link-button actions go through the base class's
 * ActionLinkButton_Click, which receives BindBatch as its rebind callback. Afterwards the cached
 * IMGroups value is set to null.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using IXTEZO;
using IXTEZO.Entities;
using NVEngine;
using NVEngine.Tools;
using NVTools;
using IXTEZO.Utls;
using Tb = IXTEZO.Entities.tbIMGroup;

namespace IXTEZO.Web.manager
{
	/// <summary>
	/// 在线客服分组
	/// </summary>
	public class im_service_groups : IXTEZO.Web.UI.AdminPageSet
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected ManagerUserControl.SpanCurrentPosition cur;
		protected System.Web.UI.WebControls.Repeater rptMain;
		protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected Oran.WebControl.IndexNavigator pagerMain;
		protected System.Web.UI.HtmlControls.HtmlForm Form2;

		protected override string ItemName{get{return "在线客服分组";}}
		protected override string TableName{get{return IXTEZO.Entities.tbIMGroup.Table;}}
		
		protected void Page_PreLoad(object sender, EventArgs e)
		{
			

		}

		protected void Page_Load(object sender,EventArgs e)
		{
			// Postbacks skip binding here; after an action, rebinding is left to the BindBatch
			// callback passed to ActionLinkButton_Click.
			if (IsPostBack) return;
			
			BindBatch();
		}
		/// <summary>
		/// This field initializer runs each time the page object is constructed, once per request,
		/// and the result is reused by every BindBatch call.
		/// </summary>
		protected string ShowedFields = ComUtls.GetFields(Tb._.Name,Tb._.Site); 

		protected virtual void BindBatch()
		{
			this.BindRepeatAndPager(ShowedFields);
		}

		protected virtual void LinkButton_Click(object sender,EventArgs e)
		{
			this.ActionLinkButton_Click(sender,e, BindBatch);
			
			// The cache is dropped after the action handler has returned, so it is cleared only
			// once the action has run.
			IXTEZO.OCache.IMGroups=null;
		}
	}
}
