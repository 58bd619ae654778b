/*
 * Shows the site map categories from VW_SiteMapColumn in one large page ordered by SID. After any
 * list action it clears the cached category data, and after deletions it rebuilds the site map
 * HTML and XML files.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Reflection;
using System.Data.SqlClient;
using IXTEZO.Web.UI;		
using IXTEZO.Admin.Tools;
using IXTEZO.Web.Tools;		
using IXTEZO.Entities;
using BlueCrystal.Data;		
		
namespace IXTEZO.Web.Manager
{ 
    public partial class sitemap_column : AdminPageSet
    {       		
		#region 页面配置
		protected string ShowedFields = IXTEZO.ComUtls.GetFields(false,VW_SiteMapColumn._.ID,VW_SiteMapColumn._.ReName,VW_SiteMapColumn._.URL,VW_SiteMapColumn._.ShortDesc,VW_SiteMapColumn._.OrderID,VW_SiteMapColumn._.Enable,VW_SiteMapColumn._.InputTime,VW_SiteMapColumn._.ParentID
      ); 
		protected override string ItemName { get { return "网站地图分类";}}		
		protected override string TableName { get {return "tbSiteMapColumn"; } }
		#endregion	

        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack == true)
                return;	
		     BindBatch();	
       }	
          
		protected virtual void BindBatch()
        {				
			// Order and page size are set here on every bind, and no where clause is passed.
			SqlOrder = "[SID] ASC";
            PageSize = 500;		
			this.BindRepeatAndPager("VW_SiteMapColumn", ShowedFields);			
		}		    				  
				
	    protected virtual void LinkButton_Click(object sender, EventArgs e)
        {	
            this.ActionLinkButton_Click(sender, e, BindBatch);

            // The cache is cleared after every action, not only after deletions.
            OCache.SiteMapColumn = null;

            LinkButton lb = sender as LinkButton;

            // Only a del command regenerates the files; a failure is logged and the user is
            // redirected with a message about file write permission.
            if (lb.CommandName == "del")
            {
                try
                {
                    CreateHTML.CreateSiteMapHtml();
                    CreateHTML.CreateSiteMapXML();
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                    RedirectErrorPage("页面修改失败，请检查是否有权限进行文件的修改。");
                }
            }
        }		
	} 	
}
