using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXTEZO;
using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 编辑单元
    /// </summary>
    public class friend_link_column_edit : IXTEZO.Web.UI.AdminPageSet
    {
        /// <summary>
        /// 对象
        /// </summary>
        protected tbFriendLinkColumn OBJ;

        /// <summary>
        ///新 属性。
        ///</summary>
        /// <remarks>
        ///自动生成的属性。
        ///</remarks>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        ///新 属性。
        ///</summary>
        /// <remarks>
        ///自动生成的属性。
        ///</remarks>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        #region 改变单元
        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName
        {
            get { return "tbFriendLinkColumn"; }
        }
        /// <summary>
        /// 单位名称
        /// </summary>
        protected override string ItemName
        {
            get { return "友情链接分类"; }
        }
        /// <summary>
        /// 加载网页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (OID < 1)
                {
                    this.btnDel.Visible = false;
                    InputTime = DateTime.Now;
                }

                FillRanking();
                BindTree();
                SetupObject();
            }
            // Page_Load_After is invoked on every request, postbacks included, after the
            // first-load setup has run.
            InvokeMethod("Page_Load_After", sender, e);
        }

        /// <summary>
        /// 装载对象数据
        /// </summary>
        protected virtual void SetupObject()
        {
            if (OID < 1) return;

            ReadObject();
            // A ParentID of 0 marks the root category, and it is blocked from being edited here.
            if (OBJ.ParentID == 0)
            {
                RedirectErrorPage("禁止对根操作！");
                return;
            }
            // A copy gets the current time so the new row is not stamped with the original's time.
            if (OAction == "copy") OBJ.InputTime = DateTime.Now;
            Enable = OBJ.Enable;
            Ranking = OBJ.OrderID;
            InputTime = OBJ.InputTime;

            txtShortDesc.Text = OBJ.ShortDesc;
            txtTitle.Text = OBJ.Title;

            //tree
            ComUtls.SetSelectedItemByValue(ddlTree, OBJ.ParentID.ToString());
        }

        /// <summary>
        /// 从网页获取对象数据
        /// </summary>
        protected virtual void FillObject()
        {
            OBJ = new tbFriendLinkColumn();
            if (OID > 0 && OAction != "copy")
            {
                OBJ.ID = OID;
                OBJ.Attach();
            }

            OBJ.OrderID = Ranking;
            OBJ.Enable = Enable;
            OBJ.InputTime = InputTime;
            // The parent comes from the tree dropdown. A value that does not parse becomes 0,
            // which is the root marker.
            OBJ.ParentID = ComUtls.ParseInt(ddlTree.SelectedValue, 0);

            OBJ.ShortDesc = txtShortDesc.Text.Trim();
            OBJ.Title = txtTitle.Text.Trim();
        }

        /// <summary>
        /// 获取对象
        /// </summary>
        protected virtual void ReadObject()
        {
            OBJ = DbSession.Default.Get<tbFriendLinkColumn>(OID);
            if (OBJ == null) RedirectErrorPage(string.Format("对象({0})不存在。", OID));
        }
        #endregion

        #region parents column! 确定父栏目
        private void BindTree()
        {
            //Display_______________________________________
            DT = OCache.FriendLinkColumn; ;
            // The tree uses the cached table. The submit handler sets the cache to null so the
            // next bind sees the changes.
            ComUtls.BindDataToDropDownList(ddlTree, DT.DefaultView, "ReName", "ID");
        }

        #endregion

        /// <summary>
        /// 保存对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            ActionEditorButton_Click(sender, e, txtTitle.Text.Trim(), SaveObject);

            // The cache is cleared after the editor action runs, whether or not that action saved.
            OCache.FriendLinkColumn = null;
        }

        /// <summary>
        /// 保存
        /// </summary>
        protected virtual void SaveObject()
        {
            FillObject();
            int i = DbSession.Default.Save(OBJ);
            SaveObjectNotify(i, txtTitle.Text.Trim());
        }
        #region page member
        ///<summary>
        ///Head1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        /// <summary>
        ///currentPosition 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::ManagerUserControl.CurrentPosition currentPosition;

        /// <summary>
        ///txtTitle 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtTitle;

        /// <summary>
        ///ddlTree 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddlTree;

        /// <summary>
        ///txtShortDesc 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtShortDesc;

        /// <summary>
        ///ddlRanking 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.DropDownList ddlRanking;

        /// <summary>
        ///chkEnable 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.CheckBox chkEnable;

        /// <summary>
        ///txtInputTime 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtInputTime;

        /// <summary>
        ///Button1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.Button Button1;

        /// <summary>
        ///Button2 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.Button Button2;

        /// <summary>
        ///btnDel 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDel;

        /// <summary>
        ///form2 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        #endregion
    }
}
