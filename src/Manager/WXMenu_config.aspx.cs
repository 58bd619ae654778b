/*
 * Lets an admin manage the WeChat custom menu for one WeChat account at a time. On first load,
 * Page_PreLoad fills the account dropdown and selects the session's account. BindBatch then loads
 * that account's menu entries into `list`, sums their counts into `MaxCount`, and binds the
 * top-level entries. rptContent_ItemDataBound binds each entry's children into a nested repeater.
 * GetCount reads `MaxCount`, so BindBatch must run before any row is rendered in a request. The
 * enable/disable and delete handlers rewrite the stored menu list through WeiXinTools and then
 * rebind. btnHeader_Click calls NetHelper to delete or create the account's menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Oran.WebControl;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.OConfig;
using IXTEZO.Web.UI;
using ManagerUserControl;
using IXTEZO.WeiXin.Entityies;

namespace IXTEZO.Web.Manager
{
    public partial class WXMenu_config : AdminPageSet
    {
        /// <summary>
        /// The four permission properties on this page all return the same fixed id, so viewing,
        /// deleting, updating and inserting all use one permission.
        /// </summary>
        protected override string PermissionId
        {
            get { return "ixtezo"; }
        }

        protected override string DelPermissionId
        {
            get { return "ixtezo"; }
        }

        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; }
        }

        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }
      
        protected override string ItemName
        {
            get { return "微信自定义菜单设置"; }
        }

        protected override string TableName
        {
            // Empty because the rows come from the WeiXinTools menu list and not from a table read
            // through the base page.
            get { return "";}
        }

        protected string ShowedFields = ComUtls.GetFields(VW_Help._.ColumnName);

        /// <summary>
        /// Incremented once for each data row in rptContent_ItemDataBound, so after three rows are
        /// bound it holds 4.
        /// </summary>
        protected int _index = 1;

        /// <summary>
        /// Holds the current account's menu entries as set by BindBatch. rptContent_ItemDataBound
        /// falls back to the full unfiltered list if this is still null.
        /// </summary>
        protected List<WXMenu> list;

        /// <summary>
        /// Sum of Count over the account's menu entries, used as the denominator in GetCount. For
        /// example, counts 3, 5 and 2 add 10.
        /// </summary>
        protected int MaxCount;

        /// <summary>
        /// PreLoad runs before Page_Load, so the dropdown is filled and the session account is
        /// selected before BindBatch reads that account.
        /// </summary>
        protected void Page_PreLoad(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                GetColumnID();
                ComUtls.SetSelectedItemByValue(ddlColumnID, IXTEZO.WeiXin.WeiXinTools.GetUserSessionid());
            }
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack)
                return;

            BindBatch();
        }

        protected virtual void BindBatch()
        {
            // Looks up the session's account only if it is enabled, so a disabled or unknown id
            // gives null.
            tbWeiXinUsers x = DbSession.Default.Get<tbWeiXinUsers>(tbWeiXinUsers._.Enable == 1 && tbWeiXinUsers._.ID == IXTEZO.WeiXin.WeiXinTools.GetUserSessionid());

            // Entries are listed only when the account has both an Appid and an AppSecret.
            // Otherwise the repeater is bound to null and shows no rows.
            if (x != null && !string.IsNullOrEmpty(x.Appid) && !string.IsNullOrEmpty(x.AppSecret)) //正常状态
            {
                list = IXTEZO.WeiXin.WeiXinTools.GetWXMenulist().FindAll(p => p.UID == IXTEZO.WeiXin.WeiXinTools.GetUserSessionid());

                foreach (WXMenu m in list)
                    MaxCount += m.Count;

                // Only entries whose PID is "0" are bound here. Their children are bound per row
                // in rptContent_ItemDataBound.
                rptMain.DataSource =list.FindAll(p=>p.PID=="0");
                rptMain.DataBind();
            }
            else
            {
                rptMain.DataSource = null;
                rptMain.DataBind();
            }
         
        }

        /// <summary>
        /// Header, footer and separator items are skipped, so only data rows get a nested child
        /// repeater.
        /// </summary>
        protected void rptContent_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                _index++;
                WXMenu M = (WXMenu)e.Item.DataItem;
                string sid = M.ID;
                list = list == null ? IXTEZO.WeiXin.WeiXinTools.GetWXMenulist() : list;
                // The child repeater must stay at index 1 of the item's controls. The cast throws
                // if a different control sits there.
                Repeater rpttwo = (Repeater)e.Item.Controls[1];
                rpttwo.DataSource = list.FindAll(p => p.PID == sid);
                rpttwo.DataBind(); 
            }
        }

        /// <summary>
        /// Checks run in a fixed order: the post source, the update permission, then the checked-id
        /// format. A CommandName other than enable or disable (compared in lower case) only
        /// rebinds.
        /// </summary>
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            CheckPostSourceAndRedirect();

            if (!IXTEZO.BLL.Admin.CheckPermission(UpdatePermissionId))
            {
                RedirectErrorPage("您无权限更新项目。");
                return;
            }
            if (!ComUtls.CheckIDsFormat(CheckedItemIDs))
            {
                RedirectErrorPage("未有选中项。");
                return;
            }

            LinkButton but = sender as LinkButton;
            if (but == null)
            {
                throw new System.Exception("ERROR: 非 System.Web.UI.WebControls.LinkButton 控件不可调用方法 LinkButton_Click。");
            }

            string cmdName = but.CommandName.ToLower();

            switch (cmdName)
            {
                case "enable":
                    EnableMune(true, CheckedItemIDs);
                    break;

                case "disable":
                    EnableMune(false, CheckedItemIDs);
                    break;
            }
            // Rebinds so the grid shows the new enable states.
            BindBatch();
        }

        /// <summary>
        /// Reads the stored list once, then sets Enable to 1 or 0 and calls UpdateMune for each id.
        /// For example, "a,b" is split and causes two UpdateMune calls, while "a" takes the
        /// single-id branch.
        /// </summary>
        private void EnableMune(bool enbales, string CheckedItemIDs)
        {
            List<WXMenu> listh = IXTEZO.WeiXin.WeiXinTools.Deserialize();
            if (CheckedItemIDs.IndexOf(",")!=-1)
            {
                string[] arrids = CheckedItemIDs.Split(',');
                for (int i = 0; i < arrids.Length; i++)
                {
                    WXMenu m = listh.Find(p => p.ID == arrids[i]);
                    m.Enable = enbales ? 1 : 0;
                    IXTEZO.WeiXin.WeiXinTools.UpdateMune(m);
                }
            }
            else
            {
                WXMenu m = listh.Find(p => p.ID == CheckedItemIDs);
                m.Enable = enbales ? 1 : 0;
                IXTEZO.WeiXin.WeiXinTools.UpdateMune(m);
            }

        }
        /// <summary>
        /// 获取列类别
        /// </summary>
        protected virtual void GetColumnID()
        {
            // Stores the enabled accounts in the base DT field, newest InputTime first, and binds
            // Name as the text and ID as the value.
            DT = DbSession.Default.From<tbWeiXinUsers>().Where(tbWeiXinUsers._.Enable == 1).OrderBy(tbWeiXinUsers._.InputTime.Desc).ToDataTable();

            ComUtls.BindDataToDropDownList(ddlColumnID, DT.DefaultView, "Name", "ID");
        }
        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
            // The checked boxes post as one comma-joined value under chkItem. If nothing is
            // checked, the handler alerts and stops before touching the stored list.
            if (string.IsNullOrEmpty(Request.Form["chkItem"]))
            {
                _Alert("未有选中项。");
                return;
            }
            string[] str = Request.Form["chkItem"].ToString().Split(',');

            List<WXMenu> listh = IXTEZO.WeiXin.WeiXinTools.Deserialize();

            for (int i = 0; i < str.Length; i++)
            {
                // Removes every matching entry from the deserialized list before the single
                // SerObject call writes the whole list back.
                listh.Remove(listh.Find(p => p.ID == str[i]));
            }
             try
            {
                IXTEZO.WeiXin.WeiXinTools.SerObject(listh);
                 
            }
            catch (Exception ex)
            {
                // If writing fails, the handler returns here, so the success alert and the rebind
                // are skipped.
                _Alert("出错信息如下：<br/>1\\WXMenu修改失败，请检查是否有权限进行文件的修改。<br/>2\\" + ex.Message);
                return;
            }

            _Alert("删除成功！");
            BindBatch();
        }

        /// <summary>
        /// A parent id of "0" returns the top-level label. Any other id is searched linearly in the
        /// deserialized list, and the result is an empty string when nothing matches.
        /// </summary>
        protected string GetColumnTilte(string parentID)
        {
            string t = "";
            if (parentID != "0")
            {
                List<WXMenu> list = IXTEZO.WeiXin.WeiXinTools.Deserialize();
                if (list.Count > 0)
                {
                    foreach (WXMenu m in list)
                    {
                        if (m.ID == parentID)
                        {
                            t = m.Title;
                            break;
                        }
                    }
                }
            }
            else
            {
                t = "一级目录";
            }

            return t;
        }
        /// <summary>
        /// Only "view" maps to the View label. Any other value, including null, maps to the Click
        /// label.
        /// </summary>
        protected string GetMenuType(string menutype)
        {
            string MenuType;
            switch (menutype)
            {
                case "view":
                    MenuType = "查看[View]";
                    break;
                default:
                    MenuType = "点击[Click]";
                    break;
            }
            return MenuType;
        }

        /// <summary>
        /// Shows the input with its share of MaxCount. For example, input "5" with MaxCount 20
        /// gives 25 and "5【25%】". Math.Round rounds halves to even, so 12.5 becomes 12.
        /// </summary>
        protected string GetCount(string input)
        {
            double t = IXTEZO.ComUtls.ParseDouble(input,1);
            t = Math.Round(IXTEZO.ComUtls.ParseDouble(input, 1) / MaxCount * 100);
            // When both values are zero, 0/0 gives NaN, which is shown as 0.
            if (Double.IsNaN(t))
            { t = 0; }

            return String.Format("{0}【{1}%】",input,t);
        }

        /// <summary>
        /// The clicked LinkButton's ID picks the action, applied to the session account. Any ID
        /// other than "del" or "update" only rebinds.
        /// </summary>
        protected void btnHeader_Click(object sender, EventArgs e)
        {
            LinkButton but = sender as LinkButton;
            IXTEZO.WeiXin.JsonReturnCode j=null;
           
            int id = IXTEZO.WeiXin.WeiXinTools.GetUserSessionid();
            switch (but.ID)
            {
                case "del":
                    j = IXTEZO.WeiXin.NetHelper.DeleteMenu(id);
                    // The raw errcode is shown whatever its value, including success.
                    Alert(j.errcode.ToString());
                    break;
                case "update":
                    j = IXTEZO.WeiXin.NetHelper.CreateMenu(id);
                    if (j.errcode == 0)
                    { Alert("更新成功!"); }
                    else
                    {
                        Alert("更新失败!" + j.errcode);
                        // Only a failed update is logged, with the errcode as the detail.
                        IXTEZO.WeiXin.WeiXinTools.LogInfo("更新自定义菜单=>", "出错信息=>", j.errcode.ToString());
                    }
                       

                    break;
                default:
                   
                    break;
            }
            BindBatch();
        }

        /// <summary>
        /// Runs when the account dropdown changes. An empty selection does nothing.
        /// </summary>
        protected void initchange(object sender, EventArgs e)
        {
            string id = ddlColumnID.SelectedValue;
            if (!string.IsNullOrEmpty(id))
            {
                ddlColumnID.SelectedValue = id;
                // Called before BindBatch, which looks the account up through GetUserSessionid.
                IXTEZO.WeiXin.WeiXinTools.GetUserSessionids(id);
                BindBatch();
            }
        }
    }
}
