/*
 * Lists member rows from tbUser with paging and with date, login-count and active filters. The
 * list is bound on the first request only; postbacks rebind through the base
 * ActionLinkButton_Click, with BindBatch as its callback. A "del" command first turns the checked
 * IDs into a comma-joined list of user names and sends one delete request through SyncUser, then
 * the base action runs.
 */
#region 命名空间

using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

using BlueCrystal.Data;

using IXTEZO.Web.UI;
using IXTEZO.Entities;
using IXTEZO.Web.API;
using IXTEZO.Admin.Tools;

#endregion

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// users 的摘要说明。
    /// </summary>
    public class users : AdminPageSet
    {

        #region Properties

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        protected override string ItemName
        {
            get
            {
                return "会员列表";
            }
        }


        protected override string TableName
        {
            get
            {
                return "tbUser";
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Passes these thirteen tbUser fields as the bound column list.
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields(false,
                                                 tbUser._.ID, tbUser._.UserName, tbUser._.UserSex,
                                                 tbUser._.ChnName, tbUser._.UserEmail, tbUser._.MPhone,
                                                 tbUser._.CompName, tbUser._.UserLogins, tbUser._.LastIP,
                                                 tbUser._.LastLogin, tbUser._.Enable, tbUser._.Active, tbUser._.InputTime
                                                 ); //默认为空，将显示所有的字段

        #endregion

        #region Methods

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
            // rte covers the whole end day by adding one day, and uls and ule become inclusive
            // bounds. For example, uls=3 gives UserLogins > 3-1, so 3 logins match.
            SqlWhere += GetWhere<DateTime>("rts", " and InputTime>'{0}'");
            SqlWhere += GetWhere<DateTime>("rte", " and InputTime < DATEADD(DD,1,CONVERT(datetime,'{0}'))");
            SqlWhere += GetWhere<int>("uls", " and UserLogins > {0}-1");
            SqlWhere += GetWhere<int>("ule", " and UserLogins < {0}+1");
            SqlWhere += GetWhere<int>("active", " and active={0}");
            BindRepeatAndPager("tbUser", ShowedFields, SqlWhere, SqlOrder);
        }

        /// <summary>
        /// Returns "-1" when the sync API is disabled, "0" when SyncUser reports an error after
        /// posting, and "1" otherwise. The syskey is ShortMD5 of the user name text followed by
        /// API_Key, and the XML nodes carry the "delete" action, that name text and the key.
        /// </summary>
        protected string APIDeleteUser(string username)
        {

            SyncUser syncUser = new SyncUser();

            if (!syncUser.API_Enable)
            {
                return "-1";
            }
            else
            {
                syncUser.prepareXML(true);
                string syskey = SyncUser.ShortMD5(username + syncUser.API_Key);

                syncUser.setNodeText(syncUser.sPE_Items.GetKey(syncUser.conAction).ToString(), "delete");
                syncUser.setNodeText(syncUser.sPE_Items.GetKey(syncUser.conUsername).ToString(), username);

                syncUser.setNodeText(syncUser.sPE_Items.GetKey(syncUser.conSyskey).ToString(), syskey);

                syncUser.SendPost();

                if (syncUser.FindError)
                {
                    return "0";
                }
                return "1";
            }

        }

        /// <summary>
        /// Returns "" unless CheckedItemIDs passes ComUtls.CheckIDsFormat. Otherwise it returns the
        /// UserName of each checked row, comma-joined in row order, so two rows named "a" and "b"
        /// give "a,b". GetDataTableByFull is called with 500.
        /// </summary>
        protected string GetBatchUsername()
        {
            string users = string.Empty;
            if (!ComUtls.CheckIDsFormat(CheckedItemIDs))
            {
                return users;
            }

            NWhere = tbUser._.ID.In(CheckedItemIDs.Split(','));
            NField = new Field[1] { tbUser._.UserName };
            DataTable dtusr = this.GetDataTableByFull<tbUser>(500);
            for (int i = 0; i < dtusr.Rows.Count; i++)
            {
              
                if (i != 0)
                {
                    users += ",";
                }
                users += dtusr.Rows[i][0].ToString();
            }
            dtusr.Dispose();
            return users;
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            string type = ((LinkButton)sender).CommandName;
            switch (type)
            {
                case "del":
                    // Names are collected and sent before ActionLinkButton_Click handles the same
                    // command.
                    APIDeleteUser(GetBatchUsername());
                    break;
                default:
                    break;
            }

            this.ActionLinkButton_Click(sender, e, new AdminPage.DeliBindBatch(BindBatch));
        }

        protected virtual void GetColumnID()
        {
        }

        #endregion

    }
}
