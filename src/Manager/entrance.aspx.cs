/*
 * On first load, passes the administrator on to the address held in xtaddress. When the xtuser,
 * xtpass and xtaddress settings are all non-empty, it builds a credential string with a
 * minute-precision time stamp, encrypts it and posts it there through HttpHelper.RedirectAndPOST;
 * otherwise it writes a message that closes the window. The permission overrides all return the
 * same id, and ItemName and TableName are empty.
 */
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXTEZO.Utls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.Components; using NVelocity.Runtime;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 用户管理主界面
    /// </summary>
    public class entrance : IXTEZO.Web.UI.AdminPage, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        /// <summary>
        /// 权限ID
        /// </summary>
        protected override string PermissionId
        {
            get
            {
                // All four permission overrides (view, delete, update and insert) return this same
                // id.
                return "ixtezo";
            }
        }

        /// <summary>
        /// 删除权限ID
        /// </summary>
        protected override string DelPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        /// <summary>
        /// 修改权限ID
        /// </summary>
        protected override string UpdatePermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        /// <summary>
        /// 添加权限ID
        /// </summary>
        protected override string InsertPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        /// <summary>
        /// 对象名称
        /// </summary>
        protected override string ItemName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// 数据库表名
        /// </summary>
        protected override string TableName
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// 页前加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;
            // If any one of the three settings is null or empty, the message branch below runs
            // instead.
            if (!string.IsNullOrEmpty(OConfig2.PrivateSet.xtuser) && !string.IsNullOrEmpty(OConfig2.PrivateSet.xtpass) && !string.IsNullOrEmpty(OConfig2.PrivateSet.xtaddress))
            {
                // The time is cut to the minute by formatting it without seconds and parsing it
                // back: at 10:42:37 and at 10:42:59 t holds the same tick count, which changes
                // only at 10:43:00. The authkey part is a fixed value.
                string strMess = string.Format("u={0}&p={1}&authkey={2}&t={3}", OConfig2.PrivateSet.xtuser, OConfig2.PrivateSet.xtpass, "YOUR_AUTH_KEY", DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd HH:mm")).Ticks.ToString());
                // The whole query string is encrypted with the flag true and posted to xtaddress
                // as the single form field MD5Info.
                string strMd5 = StringUtls.Encryption.Encrypt(strMess, true);
                NameValueCollection nvc = new NameValueCollection();
                nvc.Add("MD5Info", strMd5);
                HttpHelper.RedirectAndPOST(this.Page, OConfig2.PrivateSet.xtaddress, nvc);
            }
            else
            {
                // Shown when any setting is missing; the embedded script closes the window after
                // 8000 ms, and the link closes it at once.
                Response.Write("<span style='font-weight:bold; font-size:20px; width:300px;display:block;margin:0 auto;color:#F60;'>学堂用户名或密码或登录地址不能为空，请核对您的信息后查看或联系我们的客服人员进行查看。<br/><br/><a href='javascript:window.close();'>关闭</a><script>setTimeout(function () { window.close(); }, 8000);</script></span>");
            }
        }

        #region 页面类属性方法
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion

        #region 显示列表

        /// <summary>
        /// Field list over VW_Ad columns, built once per page instance by ComUtls.GetFields.
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields(VW_Ad._.Title, //标题  
               VW_Ad._.KeyName, //编号  
               VW_Ad._.isShow, //显示位
               VW_Ad._.Photo, // 图片
               VW_Ad._.shortDesc,
               VW_Ad._.ColumnName,
               VW_Ad._.Alert,
               VW_Ad._.PhotoPath
               );
        #endregion
    }
}
