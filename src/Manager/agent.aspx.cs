/*
 * Lists VW_Agent records with paging, applying isTop, isCommend and isBest filters built by
 * GetWhere, and handles bulk actions on ticked rows. Page_Load binds only on the first request.
 * LinkButton_Click passes the generic actions to the base page with BindBatch as the refresh step.
 * LinkButton_Click2 permanently deletes each ticked tbAgent row along with its photo file, that
 * photo's tbFiles entry and its FirstPage file, then alerts and rebinds.
 */
using System;
using System.Data;
using Newtonsoft.Json;

using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.IO;
using ASP;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using IXTEZO.Admin.Tools;
using Oran.WebControl;

using BlueCrystal.Data;
namespace IXTEZO.Web.Manager
{
    public partial class agents : AdminPageSet, IRequiresSessionState
    {

        protected override string ItemName
        {
            get
            {
                return "招商加盟";
            }
        }
        protected override string TableName
        {
            get
            {
                return "tbAgent";
            }
        }
        /// <summary>
        /// Columns read from VW_Agent for each row of the list.
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields(
           VW_Agent._.Title,
           VW_Agent._.Hits,
           VW_Agent._.isBest,
           VW_Agent._.ColumnName,
           VW_Agent._.isCommend,
           VW_Agent._.isTop,
            VW_Agent._.PageURL,
            VW_Agent._.MPageURL,
            VW_Agent._.Delay,
            VW_Agent._.ColumnID,
          VW_Agent._.PhotoPath
            );

        protected void Page_PreLoad(object sender, EventArgs e)
        {

        }


        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;
            BindBatch();
        }


        protected virtual void BindBatch()
        {


            // The clauses are appended to SqlWhere in this order, so every extra BindBatch call
            // within one request appends them again.
            SqlWhere += GetWhere<int>("istop", " and isTop={0}");
            SqlWhere += GetWhere<int>("iscommend", " and isCommend={0}");
            SqlWhere += GetWhere<int>("isbest", " and isBest={0}");
            BindRepeatAndPager("VW_Agent",
                ShowedFields, SqlWhere, SqlOrder);



        }



        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            // The base page handles the action and then calls BindBatch to refresh the list.
            ActionLinkButton_Click(sender, e, BindBatch);
        }

        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
            // Nothing is deleted when nothing is ticked (chkItem is then null); every id must
            // parse as int or Convert.ToInt32 throws.
            if (Request.Form["chkItem"] == null)
            {
                return;
            }
            // Ticked boxes sharing the name chkItem arrive as one comma-joined value, e.g. "4,9".
            string[] ItemList = Request.Form["chkItem"].ToString().Split(',');
            for (int i = 0; i < ItemList.Length; i++)
            {
                DataTable dt = DbSession.Default.From<tbAgent>().Select(tbAgent._.ID, tbAgent._.PhotoPath, tbAgent._.FirstPage).Where(tbAgent._.ID == Convert.ToInt32(ItemList[i].ToString())).ToDataTable();
                if (dt.Rows.Count > 0)
                {
                    string PhotoPath = dt.Rows[0]["PhotoPath"].ToString().Trim();
                    string FirstPage = dt.Rows[0]["FirstPage"].ToString().Trim();
                    // File errors are swallowed so the record itself is still deleted below.
                    try
                    {
                        if (!string.IsNullOrEmpty(PhotoPath) && File.Exists(HttpContext.Current.Server.MapPath(PhotoPath)))
                        {
                            // The tbFiles entry is removed only when the photo also exists on
                            // disk, just before the file is deleted.
                            DbSession.Default.Delete<tbFiles>(tbFiles._.Path == PhotoPath);
                            File.Delete(HttpContext.Current.Server.MapPath(PhotoPath));
                        }
                        if (!string.IsNullOrEmpty(FirstPage) && File.Exists(HttpContext.Current.Server.MapPath(FirstPage)))
                        {
                            File.Delete(HttpContext.Current.Server.MapPath(FirstPage));
                        }
                    }
                    catch
                    {

                    }
                }

                // Runs for every posted id, whether or not the lookup above found a row.
                DbSession.Default.Delete<tbAgent>(tbAgent._.ID == ItemList[i]);
                dt.Dispose();
            }
            // The alert script is written straight into the response, and the list is rebound
            // after it.
            Response.Write("<script language=javascript>alert('彻底删除成功！');listView();</script>");
            BindBatch();
        }
        /// <summary>
        /// 获取当前的Profile对象
        /// </summary>
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)Context.Profile;
            }
        }
        /// <summary>
        /// 获取当前的应用程序对象
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)Context.ApplicationInstance;
            }
        }

    }
}
