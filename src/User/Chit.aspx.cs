/*
 * Lists the signed-in member's coupon cards, ten per page, newest first. BindObjects sets the
 * paging and query fields that the base page reads and queries the current page into DT.
 * InitColumns then adds a face value and a usage state to each row before the rows go to the
 * repeater. Binding happens only on the first request; a postback returns before any query runs.
 */
using System;
using System.Data;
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
    /// 优惠卷浏览器。
    /// </summary>
    public partial class Chit : MembershipPage
    {
        protected const string DENOMINATION_COLUMN_NAME = "DENOMINATION_COLUMN_NAME";
        protected const string STATE_COLUMN_NAME = "STATE_COLUMN_NAME";

        /// <summary>
        /// 显示数据
        /// </summary>
        protected void BindObjects()
        {
            // 分页设置
            PageSize = 10;

            // 基本属性
            TableName = "[VW_Card]";
            // The condition list is shared base-page state, so it is cleared first. Only the owner
            // filter is added, so a member sees only cards whose Owner is their own username.
            SLSQLWhere.Clear();
            SLSQLWhere.Add("Owner,char,,=", OSession.Mem.Username);
            SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            SqlOrder = "[InputTime] DESC";

            // 字段
            ShowedFields = ComUtls.GetFields(false,
                    VW_Card._.OrderNo,
                VW_Card._.ID,
                    VW_Card._.SN,
                    VW_Card._.FromDate,
                    VW_Card._.ToDate,
                    VW_Card._.InputTime,
                    VW_Card._.Lock,
                    VW_Card._.Password,
                VW_Card._.ActiveTime);

            // 查询（获取当前页的数据表格）
            DT = QueryTable();

            // With no rows, InitColumns and the repeater binding are skipped and only the
            // empty-state panel is shown. The pager below is still set, so it reflects a zero
            // count.
            if (DT.Rows.Count > 0)
            {
                InitColumns();

                // 把获得的数据绑定Repeater上
                this.rpt.DataSource = DT;
                this.rpt.DataBind();
            }
            else
            {
                nodata.Visible = true;
            }

            // 设置分页
            MyTools.SetPager(this.pagerMain, this.RecordCountVariable, this.PageSize, this.PageIndex, this.SkinPath);

            // 释放资源
            DT.Dispose();
        }


        protected void InitColumns()
        {
            // Both columns must exist before the loop writes to them. They hold plain strings that
            // the repeater prints as they are.
            DT.Columns.Add(new DataColumn(DENOMINATION_COLUMN_NAME, typeof(string)));
            DT.Columns.Add(new DataColumn(STATE_COLUMN_NAME, typeof(string)));

            foreach (DataRow RR in DT.Rows)
            {
                string sn = (string)RR[tbCard._.SN.Name];
                bool locked = (bool)RR[tbCard._.Lock.Name];
                object activeTime = RR[tbCard._.ActiveTime.Name];

                //设置面值
                RR[DENOMINATION_COLUMN_NAME] = BLL.Card.GetCartValueByPrefix(sn).ToString("f2");

                // 设置是否使用标签
                if (locked)
                {
                    // A card counts as used only when it is locked and also has an activation
                    // time. A locked card with a null ActiveTime and any unlocked card both get
                    // the same not-used text.
                    if (activeTime != DBNull.Value)
                    {
                        // The activation time is shown with a two-digit year, then month and day,
                        // then hours and minutes on a 24-hour clock.
                        RR[STATE_COLUMN_NAME] = string.Format("<p>已使用，使用时间：</p><p>{0}</p>", ((DateTime)activeTime).ToString("yy/MM/dd HH:mm"));
                    }
                    else
                    {
                        RR[STATE_COLUMN_NAME] = "尚未使用";
                    }
                }
                else
                {
                    RR[STATE_COLUMN_NAME] = "尚未使用";
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // 绑定用户分航
            this.uc_UserActions_1.CurrentPosition = "chit";
            this.uc_UserLoc_1.Add("会员中心", "/user/");
            this.uc_UserLoc_1.Add("我的优惠券", "chit.aspx");
            Title = "我的优惠券 - 会员中心";

            // 检测是否为页面请求
            if (IsPostBack)
            {
                // Returning here skips the query and the rebinding of the repeater and pager.
                return;
            }

            //绑定记录
            BindObjects();
        }

        protected override int PermissionID { get { return -1; } }
    }
}
