/*
 * List page for subsite info records. On first load it binds the repeater and pager with five
 * tbSubsiteInfo fields, and link-button actions go through ActionLinkButton_Click with BindBatch
 * as the delegate for rebinding. It overrides no permission properties, so it uses the inherited
 * ones.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using System.Web.SessionState;
using ManagerUserControl;


namespace IXTEZO.Web.Manager
{
  	/// <summary>
	/// subsite_info 的摘要说明。
	/// </summary>
	public partial class subsite_info : AdminPageSet,IRequiresSessionState
	{		
		protected string ShowedFields =
			ComUtls.GetFields
			(
				tbSubsiteInfo._.ChnName,
                tbSubsiteInfo._.FormTime,
                tbSubsiteInfo._.ToTime,
				tbSubsiteInfo._.Title,
				tbSubsiteInfo._.Domain
            );

        protected override string ItemName
        {
            get { return "分站信息"; }
        }

        protected override string TableName
        {
            get { return "tbSubsiteInfo"; }
        }

        /// <summary>
        /// 最新新建page加载事件
        /// </summary>
        protected void Page_PreLoad(object sender, System.EventArgs e)
        {
        }
        /// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected void Page_Load(object sender, EventArgs e)
		{
			// Postbacks skip the initial bind; actions rebind through the delegate.
			if(IsPostBack)
			{
				return;				
			}
			BindBatch();
		}
		

		/// <summary>
		/// 绑定数据 
		/// </summary>
		protected virtual void BindBatch()
		{
			// Uses the overload that takes only the field list, with no source name.
			BindRepeatAndPager(ShowedFields);
		}


		/// <summary>
		/// 操作数据
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">EventArgs</param>
		protected virtual void LinkButton_Click(object sender, EventArgs e)
		{		
            // BindBatch is passed as the delegate for rebinding the list after the action.
            ActionLinkButton_Click(sender, e, new DeliBindBatch(BindBatch));			
        }
						

	}
}
