/*
 * Lists the member's saved favorites, 20 per page. The list can be filtered by folder (OID) and by
 * keyword. On first load BindObjects sets the paging and filter settings and runs QueryTable.
 * BindColumnList then binds the folder list from UserCache.FavoriteColumns and resolves the
 * selected folder's name, which Page_Load adds to the breadcrumb. The two public methods build
 * folder drop-down HTML for the page: one through ComUtls.GetSelectHtml and one by hand with a
 * "move to" handler.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using IXTEZO.Web;
using IXTEZO.Web.UI;
using IXTEZO.BLL;
using IXTEZO.Entities;
using static IXTEZO.OCache;
using IXTEZO.OSession;
using BlueCrystal.Data; 
using IXTEZO.Utls;
using System.Text;

namespace IXTEZO.Web.User
{
    public class User_MyFavorites : MembershipPage, System.Web.SessionState.IRequiresSessionState
    {
        #region Controls
        protected HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected Repeater rptClnList;
        protected Repeater rpt;
        protected HtmlGenericControl nodata;
        protected Oran.WebControl.OranPager pagerMain;
        #endregion

        protected override int PermissionID
        {
            get { return -1; }
        }
        /// <summary>
        /// 当前栏目标题,用于页面标题
        /// </summary>
        private string CurrentColumnTitle = string.Empty;

        /// <summary>
        /// Holds the folder count from BindColumnList; it stays 0 on postbacks, which skip binding.
        /// </summary>
        protected int FolderColumnItemCount;
        protected int FOLDER_COLUMN_CAPACITY = 10;
        #region WebForm
        protected void Page_Load(object sender, EventArgs e)
        {
            uc_UserActions_1.CurrentPosition = "fav";
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("我的收藏夹", string.Empty);
            Title = "我的收藏夹 - 会员中心";

            if (IsPostBack)
            {
                return;
            }
            // BindColumnList must run before the breadcrumb step below, which needs
            // CurrentColumnTitle.
            BindObjects();
            BindColumnList();
            if (CurrentColumnTitle.Length > 0)
            {
                // The selected folder becomes a breadcrumb link back to this page filtered by OID.
                uc_UserLoc_1.Add(CurrentColumnTitle, "MyFavorites.aspx?oid=" + OID);
            }
        }
        #endregion
        /// <summary>
        /// 收藏栏目下拉列表内容
        /// 存在的栏目才是当前用户可以操作的栏目
        /// </summary>
        public string GetColumnSelectHtml()
        {
            System.Data.DataTable dt = UserCache.FavoriteColumns;
            // OID is passed as the selected value only when positive; otherwise null leaves the
            // "所有分类" blank option in front.
            return ComUtls.GetSelectHtml(dt, "ddlFavClns", tbMyFavoritesColumn._.FolderName.Name, "ID", OID > 0 ? OID.ToString() : null, "所有分类", string.Empty);
        }
        public string GetColumnSelect()
        {
            System.Data.DataTable dt = UserCache.FavoriteColumns;
            // These fixed settings mirror the parameters GetColumnSelectHtml passes to
            // ComUtls.GetSelectHtml.
            string selectId = "ddlComs_2";
            string blankText = "移动到...";
            string blankValue = "";
            string textBind = "FolderName";
            string valueBind = "ID";
            string selectedValue = null;
            //定义变量
            StringBuilder selectHtml = new StringBuilder();

            string formatText = "<option value='{0}'>{1}</option>";
            //添加Select外壳
            selectHtml.AppendFormat("<select onchange=\"changeFavColumn(this,'tbItems')\"");
            //id
            if (selectId != null)
            {
                // The '>' that closes the opening select tag is written only in this branch.
                selectHtml.AppendFormat(" id='{0}'>", selectId);
            }
            if (blankText != null)
            {
                // blankValue is the empty string, not null, so the "移动到..." option keeps an empty
                // value.
                if (blankValue == null)
                {
                    blankValue = blankText;
                }
                selectHtml.AppendFormat(formatText, blankValue, blankText);
            }
            //添加栏目
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // Option text and value come from the FolderName and ID columns and are written
                // into the markup as they are.
                string text = dr[textBind].ToString();
                string value = dr[valueBind].ToString();
                selectHtml.AppendFormat(formatText, value, text);
            }
            // selectedValue is fixed to null, so no option gets selected='selected' here.
            if (selectedValue != null)//_selectedValue == null则不做任何设定
            {
                selectHtml.Replace(string.Format("<option value='{0}'>", selectedValue), string.Format("<option value='{0}' selected='selected'>", selectedValue));
            }
            selectHtml.Append("</select>");
            return selectHtml.ToString();
        }
        /// <summary>
        /// 绑定收藏栏目列表
        /// </summary>
        protected void BindColumnList()
        {
            // DT is a shared base field; here it is reassigned to the cached folder table after
            // BindObjects has disposed its query result.
            DT = UserCache.FavoriteColumns;
            FolderColumnItemCount = DT.Rows.Count;
            if (OID > 0)
            {
                // Looks up the folder name for OID in the cached table's FolderName column.
                CurrentColumnTitle = BLL.Site.GetColumnNameByID(DT, OID, tbMyFavoritesColumn._.FolderName.Name);
            }
            rptClnList.DataSource = DT;
            rptClnList.DataBind();
        }

        /// <summary>
        /// 绑定对象
        /// </summary>
        protected void BindObjects()
        {
            // Paging settings read by QueryTable: 20 rows a page, newest first, with ID ascending
            // as tie-breaker.
            PageSize = 20;
            TableName = "[VW_Myfavorite]";
            SqlOrder = "[InputTime] DESC,[ID] ASC";

            //Table default sql
            SLSQLWhere.Clear();
            // The filter combines the folder OID, a title LIKE on SqlKeyword, and the session
            // member's ID; SLSQLWhere is cleared first because it is reused.
            SLSQLWhere.Add("ColumnID,int,-1,=", OID);
            SLSQLWhere.Add("Title,char,,like", SqlKeyword);
            SLSQLWhere.Add("UserID,char,,=", IXTEZO.OSession.Mem.ID);
            SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);

            //获取应显示的字段
            ShowedFields = ComUtls.GetFields(false,
                                    VW_Myfavorite._.FolderName,
                                    VW_Myfavorite._.InputTime,
                                    VW_Myfavorite._.Title,
                                    VW_Myfavorite._.URL,
                                    VW_Myfavorite._.ID
                                    );
            //查询
            DT = QueryTable();
            // With no rows the repeater is left unbound and the nodata element is shown instead.
            if (DT.Rows.Count > 0)
            {
                //设置repeater
                rpt.DataSource = DT;
                rpt.DataBind();
            }
            else
            {
                nodata.Visible = true;
            }
            // The pager is set whether or not rows were found.
            MyTools.SetPager(pagerMain, RecordCountVariable, PageSize, PageIndex, SkinPath);
            DT.Dispose();
        }

    }
}
