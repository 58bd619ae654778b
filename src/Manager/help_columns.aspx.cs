/*
 * Lists help columns from the VW_HelpColumn view with paging, filtered by optional top, commend
 * and best flags. Page_Load binds the list only on the first request; later binds come from
 * LinkButton_Click. After the base list action runs, that handler also removes expand-URL entries
 * for the checked items and clears the cached help-column set. ShowedFields fixes the columns the
 * list reads.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXTEZO;
using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;
using IXTEZO.Web.API;

namespace IXTEZO.Web.Manager
{
    public class help_columns : IXTEZO.Web.UI.AdminPageSet
    {
        protected override string ItemName
        {
            get { return "帮助栏目"; }

        }

        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName
        {
            get { return "tbHelpColumn"; }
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
            if (IsPostBack) return;
            //绑定
            BindBatch();
        }

        protected virtual void BindBatch()
        {
            // Each flag filter is appended to the current SqlWhere through GetWhere with its own
            // name and format, for example " and isTop={0}".
            SqlWhere += GetWhere<Int32>("istop", " and isTop={0}");
            SqlWhere += GetWhere<Int32>("iscommend", " and isCommend={0}");
            SqlWhere += GetWhere<Int32>("isbest", " and isBest={0}");
            // Rows are read from the view rather than the table named by TableName, and are always
            // sorted by sid ascending.
            BindRepeatAndPager("VW_HelpColumn", ShowedFields, SqlWhere, "sid asc");
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            // The base action runs with BindBatch as its rebind step. Then the checked items
            // posted as chkItem have their expand URLs removed as help-column entries.
            ActionLinkButton_Click(sender, e, BindBatch);
            OConfig2.PrivateSet.DeleteExpandURLLinkButton(sender, RF("chkItem")
                , ColumnType.HelpColumn);

            // The cached help columns are set to null only after both steps above, so the cache is
            // not left holding the list from before the change.
            OCache.HelpColumn = null;
        }
        #endregion



        /// <summary>
        /// The columns fetched for each row include sid, which the list is sorted by.
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields
                                            (VW_HelpColumn._.ReName, VW_HelpColumn._.ShortDesc
                                            , VW_HelpColumn._.Directory, VW_HelpColumn._.URL
                                            , VW_HelpColumn._.sid, VW_HelpColumn._.Title
                                            , VW_HelpColumn._.ExpandURL, VW_HelpColumn._.ParentID
                                            , VW_HelpColumn._.ShowType, VW_HelpColumn._.isTop
                                            , VW_HelpColumn._.isBest, VW_HelpColumn._.PostSum
                                            , VW_HelpColumn._.isCommend);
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

        ///<summary>
        ///Head1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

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
        ///lnkBtnDel 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.LinkButton lnkBtnDel;

        /// <summary>
        ///pagerMain 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::Oran.WebControl.IndexNavigator pagerMain;
        
    }
}
