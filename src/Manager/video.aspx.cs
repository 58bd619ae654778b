/*
 * Lists site videos from the VW_Video view through the shared pager. The list is bound on first
 * request only and rebound after a link-button action. GetShowModeTitle turns each row's ShowMode
 * number into a readable label for the list.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;

using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using IXTEZO.Web.API;

namespace IXTEZO.Web.Manager
{
	/// <summary>
	///网站视频列表
	/// </summary>
	public partial class video : AdminPageSet
	{
	
		#region -parameter-
		
		/// <summary>
		/// The fields include ShowMode so the markup can label each row through GetShowModeTitle.
		/// </summary>
		protected string ShowedFields = ComUtls.GetFields(false, VW_Video._.ID,VW_Video._.Title,VW_Video._.KeyName,VW_Video._.ShortDesc,VW_Video._.Enable,VW_Video._.InputTime, VW_Video._.ColumnName,  VW_Video._.ShowMode);
		
		#endregion
		
		#region -override-
		protected override string ItemName { get{ return "网站视频";  }}
		/// <summary>
		/// 隐藏域，记录操作表名
		/// </summary>
		protected override string TableName { get{ return "tbVideo";}}
		
		#endregion
		
		#region -PageEvent-
		protected void Page_PreLoad(object sender, EventArgs e)
		{
		}
		protected void Page_Load(object sender,EventArgs e)
		{
			if(IsPostBack)
			{
				return;
			}
			BindBatch();
		}
		
		
		#endregion
		
		#region -Method-
		protected virtual void BindBatch()
        {

			 BindRepeatAndPager("VW_Video", ShowedFields, SqlWhere, SqlOrder);
		}
		
		/// <summary>
		/// Codes 1 to 5 map to fixed labels. Any other number, including 0, returns the fallback
		/// text.
		/// </summary>
		protected string GetShowModeTitle(int mode)
		{
			switch (mode)
			{
				case 1: return "只显示促销图片";
				case 2: return "显示Flv视频源";
				case 3: return "显示自制作Flash视频";
				case 4: return "显示第三方视频提供商视频代码";
				case 5: return "显示标题和简短话术";
				default: return "unkonwn";
			}
		}

		protected virtual void LinkButton_Click(object sender,EventArgs e)
		{
			ActionLinkButton_Click(sender, e,BindBatch);
		}
		
		#endregion
		
		protected virtual void GetColumnID() {
			
		}
}
}
