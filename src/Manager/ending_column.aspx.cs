using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using IXTEZO.Web.API;
namespace IXTEZO.Web.Manager
{
    public partial class ending_column : AdminPageSet
    {
        /// <summary>
        /// Only Title and ShortDesc are fetched for the list.
        /// </summary>
        protected string ShowedFields = IXTEZO.ComUtls.GetFields
            (
                new BlueCrystal.Data.Field[] {
                tbEndingColumn._.Title,
               tbEndingColumn._.ShortDesc
                }
            );

        protected override string ItemName
        {
	        get {return "结束订单回执";}
        }

        protected override string TableName
        {
            get { return "tbEndingColumn"; }
        }
        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gets Profile of current session.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)base.Context.Profile;
            }
        }

        /// <summary>
        /// Gets singleton instance helper of current application.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)base.Context.ApplicationInstance;
            }
        }


        #region Events

        /// <summary>
        /// Handles Page_Load event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (IsPostBack)
            {
                return;
            }
            BindBatch();
        }

        /// <summary>
        /// Binds the batch.
        /// </summary>
        protected void BindBatch()
        {
            // A page size of 500 shows the whole list on a single page in most cases.
            PageSize = 500;

            BindRepeatAndPager(ShowedFields);
        }

        /// <summary>
        /// Handles the Click event of the LinkButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            // The batch action runs first and rebinds the list.
            ActionLinkButton_Click(sender, e, new DeliBindBatch(BindBatch));

            // The cached notices are cleared after every change, so the next read loads them again
            // from the database.
            IXTEZO.OCache.EndingColumns = null;
        }

        #endregion

    }
}
