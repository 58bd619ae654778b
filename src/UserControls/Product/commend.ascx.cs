/*
 * Binds the repeater rpt to a short product list on load, using the Sql property when it is set
 * and a default random query otherwise.
 */
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.OConfig;
using IXTEZO.Web;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;
using System;
using System.Web.UI.WebControls;

namespace IXTEZO.Web.UserControls.Product
{
    public class Commend : RichBaseUserControl
    {
        protected Repeater rpt;
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// Default heading and empty CSS class, settable through the public properties.
        /// </summary>
        private string _Title = "推荐产品";
        private string _CssName = string.Empty;
        /// <summary>
        /// Read only by the default query, as its TOP row count.
        /// </summary>
        private int _SelectCount = 3;
        private string _Sql;
        public string Sql
        {
            get { return _Sql; }
            set { _Sql = value; }
        }
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        public string CssName
        {
            get { return _CssName; }
            set { _CssName = value; }
        }
        public int SelectCount
        {
            get { return _SelectCount; }
            set { _SelectCount = value; }
        }

        private void BindObjects()
        {
            if (!string.IsNullOrEmpty(Sql))
            {
                DT = DbSession.Default.FromSql(Sql).ToDataTable();
            }
            else
            {
                // Picks SelectCount enabled products whose showtime has passed, randomly ordered
                // by newid(), so the list can differ on each request.
                DT = DbSession.Default.FromSql("select top " + SelectCount + " columnid,sid,title,photopath,pageurl from vw_product where enable=1 and showtime<getdate() order by newid()").ToDataTable();
            }

            // With no rows the repeater stays unbound; the table is disposed in either case.
            if (DT.Rows.Count > 0)
            {
                rpt.DataSource = DT;
                rpt.DataBind();
            }
            DT.Dispose();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            BindObjects();
        }
    }
}
