/*
 * Lists system menu entries in a repeater, each with checkboxes for four permission kinds: base,
 * insert, update and delete. The checked set is saved as an admin's Authority string. A permission
 * key is the menu ID, a hyphen and the permission code, such as "5-x". CurPermissionIDS holds the
 * keys of the admin named by OID, or of the signed-in admin. GetHoldedPermissions prunes from that
 * list the keys of disabled menus and of menus whose base key is missing, together with their
 * direct children. On submit the posted keys overwrite Authority, a log entry is written and the
 * list is rebound.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using BlueCrystal.Data;
using Oran.WebControl;
using IXTEZO;
using IXTEZO.Admin.Tools;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using System.Web.SessionState;

namespace IXTEZO.Web.Manager
{
    public class admin_permission : IXTEZO.Web.UI.AdminPageSet
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.WebControls.Repeater rptMain;
		
		protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
		protected System.Web.UI.WebControls.Button btnSave;
		protected Oran.WebControl.IndexNavigator pagerMain;
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		protected override string ItemName { get { return "系统权限"; } }
		protected override string TableName { get { return "tbSystemMenu"; } }
        
		protected void Page_PreLoad(object sender,EventArgs e)
		{			
		}
		
		protected void Page_Load(object sender, System.EventArgs e)
		{						
			if(!IsPostBack)
			{			
				BindBatch();
			}
		}
        
		protected virtual void BindBatch()
		{		    
		    // Rows are listed in SID order, so children follow their parents.
		    SqlOrder = "[SID] ASC";
		    PageSize = 400;
		     
		    if (!AdminTools.IsSystem)
		    {
                // Admins other than the system admin see only enabled menus whose ModelType
                // contains their CurrentAuth value.
                SqlWhere = "[enable]=1 and [ModelType] like('%" + ENTAdmin.CurrentAuth + "%')";
                // Hides any row whose SID starts with the SID of a disabled row; for example, a
                // disabled "0102" hides "010203".
                SqlWhere += " and not exists(select 1 from VW_SystemMenu b where Enable=0 and VW_SystemMenu.sid like b.sid + '%')";
		    }

		    // This value replaces the 400 set above, so 500 rows are bound per page.
		    this.PageSize = 500;
            BindRepeatAndPager("VW_SystemMenu", ShowedFields);
		}
		
		/// <summary>
		/// Built once per page instance from the entity's column names, plus ReName.
		/// </summary>
		protected string ShowedFields = string.Format("[{0}],[{1}],[{2}],[{3}],[{4}],[{5}],[{6}],[{7}],[{8}],[{9}],[ReName]",
			tbSystemMenu.@_.ID.Name,tbSystemMenu.@_.Enable.Name,tbSystemMenu.@_.InputTime.Name,tbSystemMenu.@_.ShortDesc.Name,tbSystemMenu.@_.ParentID.Name,
			tbSystemMenu.@_.Permission.Name,tbSystemMenu.@_.InsertPermission.Name,tbSystemMenu.@_.UpdatePermission.Name,tbSystemMenu.@_.DelPermission.Name,tbSystemMenu.@_.OrderID.Name);

        /// <summary>
        /// permType is matched case-insensitively, and an unknown type returns an empty string. For
        /// ID 5 with insert code "x" held, {0} becomes " z_lowpoint " and {1} becomes a checked
        /// checkbox with value "5-x".
        /// </summary>
        protected string GetShowCheckedString(RepeaterItem container, string permType)
		{
            DataRowView dr = (DataRowView)container.DataItem;
		    permType = permType.ToLower();
            string h = @"<div class='sets_radios hd_input toggle_radios' ><span class='p_show e_lowpoint {0} ' cur='z_lowpoint'><input class='hd' name='chkItems'  type='checkbox' {1} /><label></label></span></div> ";

		    string id = dr["ID"].ToString();

		    if (permType == "permission")
		    {
                return string.Format(h, GetChecked(id, dr["permission"].ToString()), GetChecked(id + "-" + dr["permission"].ToString()));
		    }
            if (permType == "insertpermission")
            {
                return string.Format(h, GetChecked(id, dr["insertpermission"].ToString()), GetChecked(id + "-" + dr["insertpermission"].ToString()));
            }
            if (permType == "updatepermission")
            {
                return string.Format(h, GetChecked(id, dr["updatepermission"].ToString()), GetChecked(id + "-" + dr["updatepermission"].ToString()));
            }
            if (permType == "delpermission")
            {
                return string.Format(h, GetChecked(id, dr["delpermission"].ToString()), GetChecked(id + "-" + dr["delpermission"].ToString()));
            }

		    return "";
		}
		/// <summary>
        /// 当父级权限被删除后，删除其下的所有子权限。
        /// </summary>
        /// <param name="prtPid"></param>
        /// <param name="DT"></param>
        /// <param name="PermissionIDS"></param>
        private static void RemoveHasPermission(int prtPid, DataTable DT, List<string> PermissionIDS)
        {
            // Matches the row itself and its direct children only; grandchildren are not matched
            // by this call.
            DataRow[] drs = DT.Select(string.Format("[Parentid]={0} OR [ID]={0}", prtPid));
            if (drs != null && drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    // Each key is removed only once per call, and keys that are absent are
                    // ignored.
                    PermissionIDS.Remove(dr["ID"].ToString() + "-" + dr["permission"]);
                    PermissionIDS.Remove(dr["ID"].ToString() + "-" + dr["updatepermission"]);
                    PermissionIDS.Remove(dr["ID"].ToString() + "-" + dr["insertpermission"]);
                    PermissionIDS.Remove(dr["ID"].ToString() + "-" + dr["delpermission"]);
                }
            }
        }

        /// <summary>
        /// The Authority keys are reduced by ComUtls.GetSystemIDs to the ID list used in the IN
        /// clause. The matching menu rows are then checked one by one, and a disabled row, or one
        /// whose base key is not in PermissionIDS, has its keys and those of its direct children
        /// removed.
        /// </summary>
        public static void GetHoldedPermissions(tbAdmin admin,List<string> PermissionIDS)
        {
            string authority = admin.Authority;
            if (string.IsNullOrEmpty(authority))
                return;
            authority = ComUtls.GetSystemIDs(authority);
            if (string.IsNullOrEmpty(authority))
                return;
            Field[] fds = new Field[] { tbSystemMenu._.ID, tbSystemMenu._.Enable, tbSystemMenu._.ParentID, 
			tbSystemMenu._.Permission, tbSystemMenu._.URL, tbSystemMenu._.UpdatePermission,
			tbSystemMenu._.DelPermission,tbSystemMenu._.InsertPermission };

            DataTable DT =
                DbSession.Default.From<tbSystemMenu>().Select(fds).Where(
                    new WhereClip(string.Format("[ID] IN({0})", authority))).ToDataTable();

            string[] shidsTmp = ComUtls.GetArrDistinct(authority.Split(','));
            string ids = "";
            string perm = "";
            foreach (DataRow dr in DT.Rows)
            {
                string url = dr["url"].ToString();

                ids = dr["id"].ToString();
                perm = dr["Permission"].ToString();
                if (!ComUtls.ParseBool(dr["Enable"].ToString(), false) ||
                    !PermissionIDS.Contains(ids + "-" + perm))
                {
                    RemoveHasPermission(ComUtls.ParseInt(ids, 0), DT, PermissionIDS);
                }
            }

        }


        /// <summary>
        /// Built once per request on first use, then reused by every GetChecked call.
        /// </summary>
        private List<string> _CurPermissionIDS ;
        protected  List<string> CurPermissionIDS
        {
            get
            {
                if (_CurPermissionIDS == null)
                {
                    // With an OID, the checkboxes reflect that admin's stored Authority after
                    // pruning. Without one, both branches use the session admin's list.
                    if (OID > 0)
                    {
                        tbAdmin admin = DbSession.Default.Get<tbAdmin>(this.OID);
                        if (admin == null)
                            RedirectErrorPage("参数错误！");
                        // A null Authority yields a list with a single empty string.
                        _CurPermissionIDS = new List<string>((admin.Authority ?? "").Split(','));
                        GetHoldedPermissions(admin, _CurPermissionIDS);

                    }
                    else if (OID <= 0 && ENTAdmin.isSystem)
                    {
                        _CurPermissionIDS = OSession.Admin.PermissionIDS;
                    }
                    else
                    {
                        _CurPermissionIDS = OSession.Admin.PermissionIDS;
                    }
                }
                return _CurPermissionIDS;
            }
        }
		/// <summary>
		/// Returns the highlight class for the wrapper span when the key is held, and an empty
		/// string when either part is empty.
		/// </summary>
		protected string GetChecked(string id, string perm)
		{
		    if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(perm))
		        return "";
            return !CurPermissionIDS.Contains(id + "-" + perm) ? "" : " z_lowpoint ";
		}
        /// <summary>
        /// Always emits the value attribute, and adds checked when the key is held; empty input
        /// yields no value at all.
        /// </summary>
        protected string GetChecked(string idperm)
        {
            if (string.IsNullOrEmpty(idperm))
                return "";
            return !CurPermissionIDS.Contains(idperm) ? " value=\"" + idperm + "\" " : " checked=\"checked\" value=\"" + idperm + "\"";
        }

        /// <summary>
        /// True only for leaf menus, meaning no row in OCache.SystemMenuTree lists this ID as its
        /// parent. The ID is concatenated into the filter, so it must be numeric.
        /// </summary>
        protected bool IsShowOtherPerm(string id)
        {
            DataRow[] drs = OCache.SystemMenuTree.Select("[ParentID]=" + id);
            if (drs != null && drs.Length > 0)
                return false;
            return true;
        }



		protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
		{ 
		    // The posted checkbox values must pass CheckIDSFormat, for example when nothing is
		    // checked, before any role checks run.
		    string s_Ids = this.RF("chkItems");
		    if(!ComUtls.CheckIDSFormat(s_Ids))
		    {
		        RedirectErrorPage("未有选中项。");
		        return ;
		    }
		    if (!ENTAdmin.isSystem)
		    {
		        RedirectErrorPage("只有管理员权限才可以修改基权限！");
		        return;
		    }
		    if (OID > 0 && OID == ENTAdmin.ID&&!AdminTools.IsSystem)
		    {
		        RedirectErrorPage("管理员已拥有最大权限，不可进行再次修改，以防止系统权限错乱！");
		        return;
		    }
            // With no OID, the system admin edits their own Authority.
            if (OID <= 0 && ENTAdmin.isSystem)
            {
                OID = ENTAdmin.ID;
            }
            // Authority is replaced wholesale by the posted keys.
            int rlt = DbSession.Default.Update<tbAdmin>(tbAdmin._.Authority, s_Ids, tbAdmin._.ID == OID);
            if (rlt > 0)
            {
                // Reads the user name back only for the log entry.
                string username = DbSession.Default.From<tbAdmin>().Select(tbAdmin._.UserName).Where(tbAdmin._.ID == OID).ToScalar().ToString();

                #region 记录日志
                InsertLog("更新持有权限", username, true, rlt, RequestActions.EditRemark);
                #endregion
            }
		    // The result message and the rebind happen whether or not the update succeeded.
		    this.ShowTopMessage("更新持有系统权限"+(rlt>0?"成功":"失败"));
		    BindBatch();

		}
		
		
	}
}
