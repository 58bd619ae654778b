/*
 * Lists VW_Help items with paging, applying isTop, isCommend and isBest filters built by GetWhere,
 * and runs bulk actions on ticked rows. Binding happens only on the first request. Generic actions
 * go through ActionLinkButton_Click, which rebinds via BindBatch. LinkButton_Click2 permanently
 * deletes each ticked tbHelp row together with its photo file, the photo's tbFiles entry and its
 * FirstPage file, then alerts and rebinds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using ASP;
using System.IO;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using IXTEZO.Admin.Tools;
using Oran.WebControl;

using BlueCrystal.Data;
using NVEngine.Tools;
using Entity = LitJson.JsonData;
using System.Data.Common;

using Newtonsoft.Json;

namespace IXTEZO.Web.Manager
{
    public partial class helps : AdminPageSet, IRequiresSessionState
    {
        protected override string ItemName
        {
            get
            {
                return "帮助中心";
            }
        }
        protected override string TableName
        {
            get
            {
                return "tbHelp";
            }
        }
        /// <summary>
        /// Columns read from VW_Help for each row of the list.
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields(
           VW_Help._.Title,
           VW_Help._.Hits,
           VW_Help._.isBest,
           VW_Help._.ColumnName,
           VW_Help._.isCommend,
           VW_Help._.isTop,
            VW_Help._.PageURL,
            VW_Help._.MPageURL,
            VW_Help._.Delay,
            VW_Help._.ColumnID,
          VW_Help._.PhotoPath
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
            BindRepeatAndPager("VW_Help",
                ShowedFields, SqlWhere, SqlOrder);



        }



        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            // The base page handles the action and uses BindBatch to refresh the list afterwards.
            ActionLinkButton_Click(sender, e, BindBatch);
        }

        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
            // When no box is ticked the form value is null and only a notice is shown; an id that
            // is not an integer makes Convert.ToInt32 throw before anything for that id is deleted.
            if (string.IsNullOrEmpty(Request.Form["chkItem"]))
            {
                Response.Write("<script language=javascript>alert('请选择要删除的项！');</script>");
                return;
            }
            // The ticked ids arrive comma-joined under the one name chkItem, e.g. "4,9".
            string[] ItemList = Request.Form["chkItem"].ToString().Split(',');
            for (int i = 0; i < ItemList.Length; i++)
            {
                DataTable dt = DbSession.Default.From<tbHelp>().Select(tbHelp._.ID, tbHelp._.PhotoPath, tbHelp._.FirstPage).Where(tbHelp._.ID == Convert.ToInt32(ItemList[i].ToString())).ToDataTable();
                if (dt.Rows.Count > 0)
                {
                    string PhotoPath = dt.Rows[0]["PhotoPath"].ToString().Trim();
                    string FirstPage = dt.Rows[0]["FirstPage"].ToString().Trim();
                    // Any file error is swallowed so the tbHelp row is still deleted below.
                    try
                    {
                        if (!string.IsNullOrEmpty(PhotoPath) && File.Exists(HttpContext.Current.Server.MapPath(PhotoPath)))
                        {
                            // The tbFiles entry is removed only when the photo file exists on
                            // disk, right before that file is deleted.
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

                // Runs for every posted id, even when the lookup above found no row.
                DbSession.Default.Delete<tbHelp>(tbHelp._.ID == ItemList[i]);
                dt.Dispose();
            }
            // The alert script goes straight into the response, then the list is rebound with the
            // deleted rows gone.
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
