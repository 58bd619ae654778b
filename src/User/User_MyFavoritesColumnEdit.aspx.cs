/*
 * Creates or edits one favourites folder for the signed-in member. On first load, Page_Load fills
 * a ranking list from 0 to 99. When OID is positive, InitObject also loads the member's own folder
 * into the form. On submit, btnSubmit_Click inserts a new row when OID is below 1 and otherwise
 * updates the matching row, then clears the member's cached folder list on success.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using IXTEZO.Web.UI;
using IXTEZO.Web.UserControls.User;
using IXTEZO.OEnum;
using IXTEZO.OEnum.Common;
using Oran.WebControl;
using BlueCrystal.Data;
using IXTEZO;
using IXTEZO.Entities;
using IXTEZO.Mobile;

namespace IXTEZO.Web.User
{
    /// <summary>
    /// 用户收藏夹分类编辑。
    /// </summary>
    public partial class User_MyFavoritesColumnEdit : MembershipPage
    {
        /// <summary>
        /// 分类栏目容量
        /// </summary>
        protected int FOLDER_COLUMN_CAPACITY = 10;

        protected virtual void btnSubmit_Click(Object sender, EventArgs e)
        {
            // 如果未通过验证
            if (!Page.IsValid)
            {
                ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。", MessageType.Error);
                return;
            }

            // The name is HTML-encoded before it is stored. InitObject decodes it again, so the
            // text box shows what was typed.
            string FolderName = HttpUtility.HtmlEncode(this.txtFolderName.Text.Trim());
            // A ranking that cannot be parsed falls back to 50.
            int OrderID = ComUtls.ParseInt(this.ddlRanking.SelectedValue, 50);
            int rows = 0;
            string msg = string.Empty;

            // 添加新记录
            if (OID < 1)
            {
                NWhere = tbMyFavoritesColumn._.UserName == OSession.Mem.Username;
                int count = DbSession.Default.Count<tbMyFavoritesColumn>(NWhere);
                // The check is strictly greater-than. With a capacity of 10, a member who already
                // has 10 folders can still add one, and only from 11 existing folders is the
                // insert refused.
                if (count > this.FOLDER_COLUMN_CAPACITY)
                {
                    ShowMsgBox(string.Format("您的分类条数已达到系统最大允许 {0} 条，您至少需要删除一条记录才能创建新的分类。", this.FOLDER_COLUMN_CAPACITY), MessageType.Error);
                    return;
                }

                tbMyFavoritesColumn entity = new tbMyFavoritesColumn();
                entity.Flag = false;
                entity.FolderID = -1;
                entity.FolderName = FolderName;
                entity.FriendNum = 0;
                entity.InputTime = DateTime.Now;
                entity.isSystem = false;
                entity.OrderID = OrderID;
                entity.UserName = OSession.Mem.Username;
                rows = DbSession.Default.Save<tbMyFavoritesColumn>(entity);
                msg = "新建收藏分类";
            }
            // 修改记录
            else
            {
                NField = new Field[] { tbMyFavoritesColumn._.FolderName, tbMyFavoritesColumn._.OrderID };
                NValues = new object[] { FolderName, OrderID };
                // The update matches on both ID and owner. An OID that belongs to another member
                // therefore updates nothing, rows stays 0 and the failure message is shown.
                NWhere = tbMyFavoritesColumn._.ID == OID && tbMyFavoritesColumn._.UserName == OSession.Mem.Username;
                rows = DbSession.Default.Update<tbMyFavoritesColumn>(NField, NValues, NWhere);
                msg = "更新收藏分类";
            }

            // 输出信息
            if (rows > 0)
            {
                // This drops the member's cached folder list so it no longer holds the folders as
                // they were before this change.
                OCache.UserCache.FavoriteColumns = null;
                ShowMsgBox(msg + "成功。", MessageType.Normal);
            }
            else
            {
                ShowMsgBox(msg + "失败。", MessageType.Error);
            }
        }

        /// <summary>
        /// 初始化对象
        /// </summary>
        private void InitObject()
        {
            NWhere = tbMyFavoritesColumn._.ID == OID && tbMyFavoritesColumn._.UserName == OSession.Mem.Username;
            tbMyFavoritesColumn info = DbSession.Default.Get<tbMyFavoritesColumn>(NWhere);
            if (info == null)
            {
                ShowMsgPage("对象不存在。");
                return;
            }
            // System folders are never loaded into the form for editing.
            if (info.isSystem)
            {
                ShowMsgPage("禁止更新系统分类。");
                return;
            }

            // 绑定并选中值
            this.txtFolderName.Text = HttpUtility.HtmlDecode(info.FolderName);
            ComUtls.SetSelectedItemByValue(this.ddlRanking, info.OrderID);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // 绑定用户分航
            this.uc_UserActions_1.CurrentPosition = "fav_cat";
            this.uc_UserLoc_1.Add("会员中心", "/user/");
            this.uc_UserLoc_1.Add("收藏夹分类编辑", string.Empty);
            Title = "收藏夹分类编辑 - 会员中心";

            // 检测是否为页面请求
            if (IsPostBack)
            {
                return;
            }

            // 绑定排序
            int maxRank = 99;
            ComUtls.FillRanking(this.ddlRanking, 0, maxRank);
            // Integer division makes the default rank 99 / 2 = 49.
            ComUtls.SetSelectedItemByValue(this.ddlRanking, maxRank / 2);

            // 初始化表单对象
            if (OID > 0)
            {
                this.InitObject();
            }
        }

        protected override int PermissionID { get { return -1; } }
    }
}
