/*
 * Edits the mobile image sizes kept in MobileConfig and pushes two of them into the database. On
 * first load SetupObject copies every width and height setting into its text box. On save,
 * FillObject writes the boxes back to MobileConfig and, for product lists and project lists, also
 * sets Width and Height on all rows of the matching column table. Only when FillObject reports
 * success does the save handler register a startup script that calls the client-side Start
 * function.
 */
using System;
using System.Web;
using IXTEZO;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using ManagerUserControl;
using IXTEZO.Mobile;
using IXTEZO.BLL;
using IXTEZO.Entities;

namespace IXTEZO.Web.Manager
{
    public partial class MobileBatchImg : AdminPageSet
    {

        #region override

        #region the new authority on the add, delete and modify

        /// <summary>
        /// 权限编号
        /// </summary>
        protected override string PermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// 删除权限编号
        /// </summary>
        protected override string DelPermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// 修改权限编号
        /// </summary>
        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; }
        }

        /// <summary>
        /// 添加权限编号
        /// </summary>
        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }
        #endregion

        #region batch
        /// <summary>
        /// 记录名
        /// </summary>
        protected override string ItemName
        {
            get { return "手机图片批量转换"; }
        }

        #endregion

        #endregion


        /// <summary>
        /// 页面Load事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">参数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The boxes are filled only on first load, so on a postback the values the user typed
            // are kept and reach FillObject unchanged.
            if (!IsPostBack)
            {
                SetupObject();
            }
            // The two cur entries are added on every request, postbacks included, after any
            // first-load setup.
            cur.Add("手机管理", "###");
            cur.Add(ItemName, "mobilebatchimg.aspx");
        }

        protected virtual void SetupObject()
        {
            txtProductListW.Text = MobileConfig.MProductListW;
            txtProductListH.Text = MobileConfig.MProductListH;
            txtProductDetailW.Text = MobileConfig.MProductDetailW;
            txtProductDetailH.Text = MobileConfig.MProductDetailH;
            txtNewsListW.Text = MobileConfig.MNewsListW;
            txtNewsListH.Text = MobileConfig.MNewsListH;
            txtHelpListW.Text = MobileConfig.MHelpListW;
            txtHelpListH.Text = MobileConfig.MHelpListH;
            txtAgentListW.Text = MobileConfig.MAgentListW;
            txtAgentListH.Text = MobileConfig.MAgentListH;
            txtProjectListW.Text = MobileConfig.MProjectListW;
            txtProjectListH.Text = MobileConfig.MProjectListH;
            txtProjectDetailW.Text = MobileConfig.MProjectDetailW;
            txtProjectDetailH.Text = MobileConfig.MProjectDetailH;
        }

        /// <summary>
        /// Returns true when all settings and both table updates went through. Any exception ends
        /// the method early and returns false, and settings assigned before the failing step keep
        /// their new values.
        /// </summary>
        protected bool FillObject()
        {
            try
            {
                MobileConfig.MProductListW = txtProductListW.Text;
                MobileConfig.MProductListH = txtProductListH.Text;
                // The config strings are parsed with 130 as the fallback. For example, a box
                // holding "200" gives 200 for every product column, while the text itself is
                // stored in MobileConfig as typed.
                int width = ComUtls.ParseInt(MobileConfig.MProductListW, 130);
                int height = ComUtls.ParseInt(MobileConfig.MProductListH, 130);
                // The 1=1 condition matches every row, so all product columns get the same size.
                DbSession.Default.Update<tbProductColumn>(new Field[] { tbProductColumn._.Width, tbProductColumn._.Height }, new object[] { width, height }, new WhereClip("1=1"));


                // Project sizes are read straight from the text boxes, before the matching
                // MobileConfig values are assigned further down.
                width = ComUtls.ParseInt(txtProjectListW.Text, 130);
                height = ComUtls.ParseInt(txtProjectListH.Text, 130);
                DbSession.Default.Update<tbProjectColumn>(new Field[] { tbProjectColumn._.Width, tbProjectColumn._.Height }, new object[] { width, height }, new WhereClip("1=1"));

                MobileConfig.MProductDetailW = txtProductDetailW.Text;
                MobileConfig.MProductDetailH = txtProductDetailH.Text;
                MobileConfig.MNewsListW = txtNewsListW.Text;
                MobileConfig.MNewsListH = txtNewsListH.Text;
                MobileConfig.MHelpListW = txtHelpListW.Text;
                MobileConfig.MHelpListH = txtHelpListH.Text;
                MobileConfig.MAgentListW = txtAgentListW.Text;
                MobileConfig.MAgentListH = txtAgentListH.Text;
                MobileConfig.MProjectListW = txtProjectListW.Text;
                MobileConfig.MProjectListH = txtProjectListH.Text;
                MobileConfig.MProjectDetailW = txtProjectDetailW.Text;
                MobileConfig.MProjectDetailH = txtProjectDetailH.Text;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {

            bool result = FillObject();
            // On failure nothing is registered and the page renders without a message.
            if (result)
            {
                string script = "<script language=javascript>Start();</script>";
                Page.ClientScript.RegisterStartupScript(script.GetType(), "RunScript", script.ToString());
            }

        }
    }
}
