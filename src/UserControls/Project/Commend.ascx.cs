/*
 * User control that fills the rpt repeater on every page load, either from a caller-supplied Sql
 * string or from a default query that picks SelectCount random enabled projects whose showtime has
 * passed.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Entities;
using IXTEZO.BLL;
using BlueCrystal.Data;
namespace IXTEZO.Web.UserControls.Project
{
    public class Commend : IXTEZO.Web.UI.RichBaseUserControl
    {
        protected Repeater rpt;

        private string _Title = "推荐方案";
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        private string _CssName = string.Empty;
        public string CssName
        {
            get { return _CssName; }
            set { _CssName = value; }
        }

        /// <summary>
        /// Sets the TOP count of the default query and is ignored when Sql is set; for example, the
        /// default 3 produces select top 3.
        /// </summary>
        private int _SelectCount =3;
        public int SelectCount
        {
            get { return _SelectCount; }
            set { _SelectCount = value; }
        }
        /// <summary>
        /// 自定义SQL
        /// </summary>
        private string _Sql;
        public string Sql
        {
            get { return _Sql; }
            set { _Sql = value; }
        }
        /// <summary>
        /// 绑定对象数据
        /// </summary>
        private void BindObjects()
        {
            if (!string.IsNullOrEmpty(Sql))
            {
                // A non-empty Sql is executed as given, so the repeater receives whatever columns
                // that query returns.
                DT = DbSession.Default.FromSql(Sql).ToDataTable();
            }
            else
            {
                // order by newid() shuffles the matching rows, so each load shows a different
                // random pick.
                DT = DbSession.Default.FromSql(string.Concat("select top ", SelectCount, " columnid,sid,title,photopath,pageurl from vw_project where enable=1 and showtime<getdate() order by newid()")).ToDataTable();
                
            }
            // When there are no rows, the repeater is never given a data source or bound.
            if (DT.Rows.Count > 0)
            {
                rpt.DataSource = DT;
                rpt.DataBind();          
            }
            // DT is inherited from the base control and is disposed whether or not binding
            // happened.
            DT.Dispose();
           
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            BindObjects();        
        }
    }
}
