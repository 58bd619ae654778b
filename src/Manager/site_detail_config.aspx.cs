using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXTEZO;
using IXTEZO.Data;
using System.Data.OleDb;

namespace IXTEZO.Web.Manager
{
    public class site_detail_config : IXTEZO.Web.UI.AdminPageSet
    {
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
        protected override string PermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        protected override string DelPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        protected override string UpdatePermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        protected override string InsertPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                SetupObject();
            }
            // The breadcrumb is rebuilt on every request, postbacks included.
            currentPosition.Add("全局设置", "###");
            currentPosition.Add("网站详细配置", "###");
        }

        /// <summary>
        /// Always reports edit rights, so the page is editable no matter which permission checks
        /// run elsewhere.
        /// </summary>
        public override bool? IsEdit
        {
            get
            {
                //有修改权限
                return true;
            }
        }

        /// <summary>
        /// 装载对象数据
        /// </summary>
        protected virtual void SetupObject()
        {
            // The stored logo path is only shown when the file still exists under the site root.
            if (!string.IsNullOrEmpty(OConfig2.SMTP.ManagerLogo) && System.IO.File.Exists(Server.MapPath(OConfig2.SMTP.ManagerLogo)))
            {
                this.hdManagerLogo.Value = OConfig2.SMTP.ManagerLogo;
            }
            string beiAn = OConfig2.SMTP.BeiAn;
            // The record number may be stored inside a link. Only the link's inner text is shown
            // for editing, and saving writes back the plain text.
            System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(@"<a[^>]*>(.*)</a>");
            System.Text.RegularExpressions.Match m = regEx.Match(beiAn);
            if (m.Success)
            {
                beiAn = m.Groups[1].Value.Trim();
            }
            txtBeiAn.Text = beiAn;
            this.txtSmallSize.Text = OConfig2.SMTP.SmallSize.ToString();
            this.txtBigSize.Text = OConfig2.SMTP.BigSize.ToString();
            this.txtEditSize.Text = OConfig2.SMTP.EditSize.ToString();
            this.txtSina.Text = OConfig2.SMTP.SinaWeibo;
            this.txtTX.Text = OConfig2.SMTP.TXWeibo;
            this.txtOtherTongji.Text = OConfig2.SMTP.TongJi;
            this.txtOtherkf.Text = OConfig2.SMTP.KeFu;
            this.rdoIsDirYes.Checked = OConfig2.SMTP.IsDirectorylevel;
            this.rdoIsDirNo.Checked = !rdoIsDirYes.Checked;
            this.txtRename.Text = OConfig2.SMTP.ReName;
            this.txtFindPinServiceTel.Text = OConfig.GlobalConfig.FindPinServiceTel;
            this.txtQQ1.Text = OConfig.GlobalConfig.ServiceQQ1;
            this.txtQQ2.Text = OConfig.GlobalConfig.ServiceQQ2;
            // txtBaiDu is looked up at run time and null-checked, so the page still works when the
            // markup has no such box.
            TextBox txtbaidu = FindControl("txtBaiDu") as TextBox;
            if (txtbaidu != null)
                txtbaidu.Text = OConfig2.SMTP.BaiDu;
            GetOtherConfig();
        }

        /// <summary>
        /// 保存
        /// </summary>
        protected virtual void SaveObject()
        {

            // The success message and the log entry come after FillObject. An exception during the
            // save skips both.
            FillObject();
            //保存全局变量缓存的数据
            ShowTopMessage("保存成功。");
            InsertLog(ItemName, "更新", 1);
        }

        /// <summary>
        /// 从网页获取基本数据
        /// </summary>
        protected virtual void FillObject()
        {
            OConfig2.SMTP.BeiAn = txtBeiAn.Text.Trim();
            // Size values that do not parse fall back to 1, 2 and 2 in that order.
            OConfig2.SMTP.SmallSize = ComUtls.ParseInt(this.txtSmallSize.Text.Trim(), 1);
            OConfig2.SMTP.BigSize = ComUtls.ParseInt(this.txtBigSize.Text.Trim(), 2);
            OConfig2.SMTP.EditSize = ComUtls.ParseInt(this.txtEditSize.Text.Trim(), 2);
            OConfig2.SMTP.SinaWeibo = this.txtSina.Text.Trim();
            OConfig2.SMTP.TXWeibo = this.txtTX.Text.Trim();
            OConfig2.SMTP.TongJi = this.txtOtherTongji.Text.Trim();
            OConfig2.SMTP.KeFu = this.txtOtherkf.Text.Trim();
            OConfig2.SMTP.ManagerLogo = this.hdManagerLogo.Value.Trim();
            OConfig2.SMTP.IsDirectorylevel = rdoIsDirYes.Checked;
            OConfig2.SMTP.ReName = this.txtRename.Text.Trim();
            OConfig.GlobalConfig.FindPinServiceTel = this.txtFindPinServiceTel.Text.Trim();
            // Unlike the other fields, the QQ values are saved untrimmed.
            OConfig.GlobalConfig.ServiceQQ1 = this.txtQQ1.Text;
            OConfig.GlobalConfig.ServiceQQ2 = this.txtQQ2.Text;
            TextBox txtbaidu = FindControl("txtBaiDu") as TextBox;
            if (txtbaidu != null)
                OConfig2.SMTP.BaiDu = txtbaidu.Text.Trim();
            SaveOtherConfig();
            // The template cache is cleared after every setting is written, so the rendered pages
            // pick up the new values.
            NVEngine.NVTempHelp.ClearCache();
        }

        /// <summary>
        /// 单位名称
        /// </summary>
        protected override string ItemName
        {
            get { return "详细设置"; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName
        {
            get { return string.Empty; }
        }
        #endregion
        /// <summary>
        /// 保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            SaveObject();
        }

        
        #region page member
        /// <summary>
        ///currentPosition 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::ManagerUserControl.CurrentPosition currentPosition;

        /// <summary>
        ///rdoIsDirYes 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::ManagerUserControl.radio_controls rdoIsDirYes;

        /// <summary>
        ///rdoIsDirNo 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::ManagerUserControl.radio_controls rdoIsDirNo;

        /// <summary>
        ///hdManagerLogo 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdManagerLogo;

        /// <summary>
        ///txtSmallSize 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtSmallSize;

        /// <summary>
        ///txtBigSize 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBigSize;

        /// <summary>
        ///txtEditSize 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtEditSize;

        /// <summary>
        ///txtFindPinServiceTel 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtFindPinServiceTel;

        /// <summary>
        ///txtQQ1 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtQQ1;

        /// <summary>
        ///txtQQ2 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtQQ2;

        /// <summary>
        ///txtBeiAn 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBeiAn;

        /// <summary>
        ///txtSina 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtSina;

        /// <summary>
        ///txtTX 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtTX;

        /// <summary>
        ///txtRename 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtRename;

        /// <summary>
        ///txtBaiDu 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtBaiDu;

        /// <summary>
        ///txtOtherTongji 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtOtherTongji;

        /// <summary>
        ///txtOtherkf 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TextBox txtOtherkf;

        /// <summary>
        ///Button2 控件。
        ///</summary>
        /// <remarks>
        ///自动生成的字段。
        ///若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        ///</remarks>
        protected global::System.Web.UI.WebControls.Button Button2;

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
