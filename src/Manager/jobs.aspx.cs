/*
 * Lists job postings from the VW_Job view in a paged repeater, showing only the title, column
 * name, ending time and column enable fields.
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
using IXTEZO.Entities;
using BlueCrystal.Data;	
		
namespace IXTEZO.Web.Manager
{ 
    public partial class jobs : AdminPageSet
    {       		
		#region 页面配置
		protected string ShowedFields = IXTEZO.ComUtls.GetFields(VW_Job._.Title,VW_Job._.ColumnName,VW_Job._.EndingTime,VW_Job._.ColumnEnable
      ); 
		protected override string ItemName { get { return "企业招聘";}}
        protected override string TableName { get { return "tbJob"; } }
        #endregion	

        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip the bind here; LinkButton_Click rebinds through BindBatch after its
            // action.
            if (IsPostBack == true)
                return;	
		     BindBatch();			
       }	
          
		protected virtual void BindBatch()
        {				
			// GetWhere builds the Enable filter from the enable query value, and the result is
			// appended to the existing SqlWhere rather than replacing it.
			SqlWhere += GetWhere<int>("enable", " and Enable={0}");
           
			this.BindRepeatAndPager("VW_Job", ShowedFields, SqlWhere, SqlOrder);					
		}		    				  
				
	    protected virtual void LinkButton_Click(object sender, EventArgs e)
        {	
            this.ActionLinkButton_Click(sender, e, BindBatch);  
        }
	}
}
