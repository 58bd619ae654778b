using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXTEZO;
using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// Lists stored WeChat follower rows from tbWeiXinUsers with paging, and removes the rows whose
    /// IDs are posted back as checked items.
    /// </summary>
    public class WXusers : IXTEZO.Web.UI.AdminPageSet
    {
        /// <summary>
        /// 单位名称
        /// </summary> 
        protected override string ItemName
        {
            get { return "微信用户列表"; }

        }

        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName
        {
            get { return "tbWeiXinUsers"; }
        }

        #region    事件
        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The list is bound only on the first request; after a postback the handlers rebind it
            // themselves once their work is done.
            if (IsPostBack) return;
            BindBatch();
        }

        protected virtual void BindBatch()
        {
            // The filter list is cleared first so that conditions left over from earlier binds are
            // not reapplied to this query.
            SLSQLWhere.Clear();
            base.SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            BindRepeatAndPager("tbWeiXinUsers", ShowedFields, SqlWhere, SqlOrder);
            
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch);
        }

        protected virtual void GetColumnID()
        {
        }
        //彻底删除列表
        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
            // The posted checkbox values arrive as one comma-separated string. If nothing is
            // checked, Request.Form returns null and nothing is deleted.
            if (Request.Form["chkItem"] == null)
            {
                BindBatch();
                return;
            }
            string[] aa = Request.Form["chkItem"].ToString().Split(',');
            for (int i = 0; i < aa.Length; i++)
            {
                // IDs that fail to parse become -1, and the delete then targets ID == -1. Each ID
                // is deleted in its own call, so an exception partway through keeps the rows
                // already removed.
                DbSession.Default.Delete<tbWeiXinUsers>(tbWeiXinUsers._.ID == ComUtls.ParseInt(aa[i], -1));
            }
            // The script is written straight into the response, so the alert and the parent
            // listView refresh run in the browser before the rebound page is shown.
            Response.Write("<script language=javascript>alert('彻底删除成功！');parent.listView();</script>");
            BindBatch();
        }
        #endregion


        protected string ShowedFields = ComUtls.GetFields();

        public WXusers()
        {
        }

        ///<summary>
        ///Head1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        /// <summary>
        ///SpanCurrentPosition 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::ManagerUserControl.SpanCurrentPosition cur;

        /// <summary>
        ///rptMain 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.Repeater rptMain;

        /// <summary>
        ///noItemYet 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow noItemYet;

        /// <summary>
        ///LinkButton1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        /// <summary>
        ///pagerMain 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Oran.WebControl.IndexNavigator pagerMain;

        /// <summary>
        ///Form2 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form2;

        /// <summary>
        ///新 属性。
        ///</summary>
        /// <remarks>
        ///自动生成的属性。
        ///</remarks>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        ///新 属性。
        ///</summary>
        /// <remarks>
        ///自动生成的属性。
        ///</remarks>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}
