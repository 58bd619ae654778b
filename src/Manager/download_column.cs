/*
 * List page for download categories. On first load it binds the repeater and pager to
 * VW_DownloadColumn, ordered by SID with a page size of 500. Link-button actions go through
 * ActionLinkButton_Click, which is given BindBatch as the delegate for rebinding. The cached
 * download column tree is cleared after each action. All four permission ids are looked up under
 * the "downloads.aspx" entries.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using System.Web.SessionState;
using IXTEZO;

namespace IXTEZO.Web.Manager
{
	/// <summary>
	/// download_column 的摘要说明。
	/// </summary>
	public partial class download_column : AdminPageSet,IRequiresSessionState
	{
        /// <summary>
        /// Only these view columns are requested when the list is bound.
        /// </summary>
        protected string ShowedFields =
			ComUtls.GetFields
			(
                VW_DownloadColumn._.ReName,VW_DownloadColumn._.ShortDesc,VW_DownloadColumn._.Directory,VW_DownloadColumn._.URL,VW_DownloadColumn._.sid,VW_DownloadColumn._.Title,VW_DownloadColumn._.ExpandURL,VW_DownloadColumn._.ParentID ,VW_DownloadColumn._.isTop,VW_DownloadColumn._.ShowType,VW_DownloadColumn._.isBest, VW_DownloadColumn._.PostSum, VW_DownloadColumn._.isCommend
            );

        protected override string PermissionId
        {
            get { return InItPermissionIDS("downloads.aspx", "permission"); }
        }

        protected override string DelPermissionId
        {
            get { return InItPermissionIDS("downloads.aspx", "delpermission"); }
        }

        protected override string UpdatePermissionId
        {
            get { return InItPermissionIDS("downloads.aspx", "updatepermission"); }
        }

        protected override string InsertPermissionId
        {
            get { return InItPermissionIDS("downloads.aspx", "insertpermission"); }
        }

        protected override string ItemName
        {
            get { return "下载分类"; }
        }

        protected override string TableName
        {
            get { return "tbDownloadColumn"; }
        }

        /// <summary>
        /// 最新新建page加载事件
        /// </summary>
        protected void Page_PreLoad(object sender, System.EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip the initial bind; after an action, the list is rebound through the
            // BindBatch delegate.
            if (IsPostBack)
            {
                return;
            }
            BindBatch();
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        protected virtual void BindBatch()
        {
            // Order and page size must be set before BindRepeatAndPager runs. One page holds up to
            // 500 categories.
            SqlOrder = "[SID] ASC";
            PageSize = 500;
            BindRepeatAndPager("VW_DownloadColumn", ShowedFields);
        }


        /// <summary>
        /// 操作数据
        /// </summary>
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            ActionLinkButton_Click(sender, e, new DeliBindBatch(BindBatch));
            // Set to null after every action, whatever the action's outcome.
            IXTEZO.OCache.DownloadColumnTree = null;
        }

    }
}
