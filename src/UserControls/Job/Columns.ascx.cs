/*
 * Binds the cached job column table to a repeater, first giving each row with an empty URL a
 * rewritten default link.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO.OConfig;

namespace IXTEZO.Web.UserControls.Job
{
    public class Columns : IXTEZO.Web.UI.RichBaseUserControl
    {
        protected Repeater rpt;

        void BindObjects()
        {
            this.DT = OCache.JobColumn;

            #region URL处理
            foreach (DataRow dr in DT.Rows)
            {
                string iD = dr["ID"].ToString();
                string url = dr["URL"].ToString();
                // Rows that have a URL keep it; for ID 7 an empty URL becomes "/Job/job-7"
                // followed by ReWriteUrlExt. The value is written back into the table returned by
                // OCache.JobColumn.
                if (url.Length == 0)
                {
                    dr["URL"] = string.Format(
                        "/Job/job-{0}{1}", iD, IXTEZO.OConfig.Common.ReWriteUrlExt);
                }
            }
            #endregion

            this.rpt.DataSource = DT;
            this.rpt.DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            BindObjects();
        }
    }
}
