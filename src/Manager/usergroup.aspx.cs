/*
 * Lists member groups with a fixed set of fields. The list is bound on first load and rebound by
 * the base action handler after a link button action.
 */
using System;
using System.Web;
using System.Reflection;
using IXTEZO;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using ManagerUserControl;
using IXTEZO.Entities;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 通用列表
    /// </summary>
    public partial class usergroup : AdminPageSet
    {


        #region override
        /// <summary>
        /// 记录名
        /// </summary>
        protected override string ItemName
        {
            get { return "会员组"; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName
        {
            get { return "tbUserGroup"; }
        }

        #endregion



        protected string ShowedFields = ComUtls.GetFields(false, tbUserGroup._.ID, tbUserGroup._.Title, tbUserGroup._.ShortDesc, tbUserGroup._.KeyName, tbUserGroup._.Enable, tbUserGroup._.InputTime);

        protected void Page_PreLoad(object sender, EventArgs e)
        {

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) return;
            BindBatch();

        }

        protected virtual void BindBatch()
        {

            // SqlWhere and SqlOrder are taken from the base page as they stand; no filter is added
            // here.
            this.BindRepeatAndPager(TableName, ShowedFields, SqlWhere, SqlOrder);

        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch);
        }



    }
}
