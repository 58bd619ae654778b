/*
 * Edit form for a single tbLeaveword message. On the first request it either keeps defaults for a
 * new record (OID below 1) or loads record OID into the controls. On submit it copies the controls
 * back into an entity and saves it. OBJ carries the entity from ReadObject or FillObject to the
 * save. When OAction is "copy", an existing record is loaded for display but saved as a separate,
 * unattached entity.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using IXTEZO;
using IXTEZO.Entities;
using IXTEZO.Web.UI;


namespace  IXTEZO.Web.Manager
{
    public partial class leaveword_edit : AdminPageSet
    {


        #region 类变量

        /// <summary>
        /// 对象
        /// </summary>
        protected tbLeaveword OBJ;

        #region 页中控件引用
        /// <summary>
        /// 问题类别分类列名
        /// </summary>
        protected const string QUESTION_CATEGORY_COLUMN_NAME = "Title";

        #endregion

        #endregion

        #region 特性属性
        /// <summary>
        /// Permissions reuse the keys of the leaveword.aspx list page.
        /// </summary>
        protected override string PermissionId { get { return base.InItPermissionIDS("leaveword.aspx", "permission"); } }
        protected override string DelPermissionId { get { return base.InItPermissionIDS("leaveword.aspx", "delpermission"); } }
        protected override string UpdatePermissionId { get { return base.InItPermissionIDS("leaveword.aspx", "updatepermission"); } }
        protected override string InsertPermissionId { get { return base.InItPermissionIDS("leaveword.aspx", "insertpermission"); } }
        protected override string ItemName { get { return "留言/反馈"; } }
        protected override string TableName { get { return "tbLeaveword"; } }

        #endregion

        #region 页面事件

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // New record: there is nothing to delete, and the time defaults to now.
                if (OID < 1)
                {
                    /* 新增记录*/
                    /*初始化默认值*/
                    btnDel.Visible = false;
                    InputTime = DateTime.Now;
                }
                // Runs before SetupObject, which assigns Ranking from the stored OrderID.
                FillRanking();
                SetupObject();
            }

            // Called on every request, postbacks included, after any first-load setup.
            base.InvokeMethod("Page_Load_After", new object[] { sender, e });
        }
        #endregion

        #region 页内方法

        //初始化页面
        protected virtual void SetupObject()
        {

            // On the new-record path OBJ stays null and the controls keep their defaults.
            if (OID < 1)
            {
                /* 新增记录*/
                return;
            }
            /* 编辑记录*/

            /* 读取对象*/
            ReadObject();
            // A copy shows, and later saves, the current time rather than the source record's
            // time.
            if (OAction == "copy")
            {
                OBJ.InputTime = DateTime.Now;
            }

            /* 绑定字段到控件 */


            this.Enable = OBJ.Enable;
            this.Ranking = OBJ.OrderID;
            this.InputTime = OBJ.InputTime;
            txtContent.Text = OBJ.Content;
            txtEmail.Text = OBJ.Email;
            txtIP.Text = OBJ.IP;
            txtMobile.Text = OBJ.MobileNo;
            txtTel.Text = OBJ.TelNo;
            txtTitle.Text = OBJ.Title;
            txtContact.Text = OBJ.Contact;
            // ddlCategories is a TextBox, so any category string is accepted as-is.
            ddlCategories.Text = OBJ.Category;
            
            // Passes the loaded entity on for any fields beyond those bound above.
            SetOtherFieldValue(OBJ);
   

        }
        protected virtual void FillObject()
        {
            OBJ = new tbLeaveword();
            // Only a real edit gets the existing ID and Attach; a new record or a copy stays a
            // fresh entity, so the source row is not targeted.
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            OBJ.OrderID = this.Ranking;
            OBJ.Enable = this.Enable;
            OBJ.InputTime = this.InputTime;
            // Every text value is trimmed before it is stored.
            OBJ.Category = ddlCategories.Text.Trim();
            OBJ.Contact = txtContact.Text.Trim();
            OBJ.Content = txtContent.Text.Trim();
            OBJ.Email = txtEmail.Text.Trim();
            OBJ.IP = txtIP.Text.Trim();
            OBJ.MobileNo = txtMobile.Text.Trim();
            OBJ.TelNo = txtTel.Text.Trim();
            OBJ.Title = txtTitle.Text.Trim();

            /* 从控件中读取值赋予字段 */

            GetOtherFieldValue(OBJ);

        }
        /// <summary>
        /// 读取对象
        /// </summary>
        protected virtual void ReadObject()
        {
            // A missing id sends the user to the error page with a message naming that id.
            OBJ = DbSession.Default.Get<tbLeaveword>(OID);
            if (OBJ == null)
            {
                this.RedirectErrorPage(string.Format("对象({0})不存在。", OID));
            }
        }

        #endregion

        #region 页面控件事件
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The trimmed title is passed as the item's display name, along with SaveObject as the
            // action to run.
            this.ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), this.SaveObject);
        }
        protected virtual void SaveObject()
        {
            FillObject();

            // The integer result of Save goes to SaveObjectNotify together with the title.
            int result = DbSession.Default.Save<tbLeaveword>(OBJ);
            this.SaveObjectNotify(result, txtTitle.Text.Trim());
       }
        #endregion 页面控件事件

    }
}
