/*
 * Renders mobile job pages. The template is resolved first, with an optional preview. BindObjects
 * then places the requested category and/or job posting into the Velocity context, or an "error"
 * value. Page_Load renders either the mobile error template or the job template. The error check
 * must run after BindObjects, because that is where "error" is set.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NVEngine;
using IXTEZO.Web.UI;
using IXTEZO.BLL;
using IXTEZO.Web.API;
using System.Collections.Generic;
using NVelocity;
using NVTools;
using IXTEZO.Entities;
using BlueCrystal.Data;
using System.Data.SqlClient;

namespace IXTEZO.Web.Mobile.job
{
    public partial class Index : MUserPage, System.Web.SessionState.IRequiresSessionState
    {
        protected VelocityContext context = new VelocityContext();
        protected string TempPath = string.Empty;
        /// <summary>
        /// Used both as the template folder name and as the preview lookup key, so the two always
        /// match.
        /// </summary>
        public static readonly string Type_ = "Job";

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        public override bool AddScripts
        {
            get
            {
                return true;
            }
        }

        public override Dictionary<string, string> Styles
        {
            get
            {
                return new Dictionary<string, string> 
                {
                    {"skins", "/Mobile/css/skins.css"},
                    {"help","/Mobile/Css/help.css"},
                    { "common", "/Mobile/css/common.css"}
                };
            }
        }

        protected virtual void BindObjects()
        {
            #region
            // Missing or non-numeric values parse to -1. Only positive ids are looked up, so "0"
            // is ignored just like an absent value.
            int j = ComUtls.ParseInt(QS("oid"), -1);
            if (j > 0)
            {
                // The lookup runs against the job column set. An unknown id becomes the "error"
                // value, which stops rendering.
                DataRow drObj = BLL.Site.GetColumnByID(OCache.JobColumn, j);
                if (drObj == null)
                {
                    context.Put("error", "分类不存在");
                }
                else
                {
                    context.Put("curcolumn", drObj);
                    context.Put("oid", j);
                }
            }
            #endregion

            #region
            // Runs independently of the oid block, so both ids can be handled. When both are
            // present, the posting's column replaces the "curcolumn" set above whenever colid > 1.
            int d = ComUtls.ParseInt(QS("d"), -1);
            if (d > 0)
            {
                DataTable dt = DbSession.Default.From<VW_Job>().Where(VW_Job._.ID == d).ToDataTable();
                if (dt.Rows.Count == 0)
                {
                    context.Put("error", "文章不存在");
                }
                else
                {
                    int colid = (int)dt.Rows[0][VW_Job._.ColumnID.Name];
                    // The column is looked up only for ids above 1. The result is put in even when
                    // it is null.
                    if (colid > 1)
                    {
                        DataRow drObj = BLL.Site.GetColumnByID(OCache.JobColumn, colid);
                        context.Put("curcolumn", drObj);
                    }
                    context.Put("curthisrow", dt.Rows[0]);
                    context.Put("d", d);
                }
                // The row stays referenced in the context after Dispose, and the template reads it
                // from there.
                dt.Dispose();
            }
            
            #endregion
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            NTools.SetColumnSeo(null, string.Empty, context, true);
            // The trailing true appears to select the mobile variant of the preview template
            // lookup.
            TempPath = NTools.GetMobileOtherTempPath(Type_, NTools.GetOtherTempPathByIxtezoPreview(this.QS("ixtezo_preview"), Type_, true));
            BindObjects();
            
            string strerror = context.Get("error") as string;
            if (!string.IsNullOrEmpty(strerror)) {
                Response.Clear();
                Response.Write(NVTempHelp.GetHtmlByTemp(NVTempHelp.MobileTempPath + "/error.html", context));
                Response.End();
                return;
            }
            Response.Clear();
            Response.Write(NVTempHelp.GetHtmlByTemp(TempPath, context));
        }

    }
}
