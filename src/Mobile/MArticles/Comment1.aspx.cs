/*
 * Web Forms comment page for a product or article. On the first request only, it reads the OID and
 * type query values and looks up the enabled product (type "1") or news item (any other type). It
 * then sets the page title to a "comments on the title" string. Postbacks skip the lookup
 * entirely.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data;

namespace IXTEZO.Web.Mobile.MArticles
{
    /// <summary>
    /// [产品详页]文章评论页
    /// </summary>
    public class Comment1 : MUserPage
    {
        /// <summary>
        /// 文章Id
        /// </summary>
        private string _oid;

        /// <summary>
        /// 栏目类型
        /// </summary>
        private string _type;

        /// <summary>
        ///文章标题
        /// </summary>
        public string newsTitle;

        /// <summary>
        /// 表单对象
        /// </summary>
        protected HtmlForm form1;

        /// <summary>
        /// 文章id
        /// </summary>
        public string Oid
        {
            get { return _oid; }
            set { _oid = value; }
        }

        /// <summary>
        /// 文章栏目类型
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs the lookup only on the first request; postbacks leave the title unchanged.
            if (!Page.IsPostBack)
            {
                this.DataBind();
            }
        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        private void DataBind()
        {
            Oid = QS("OID", "");
            // Unlike the template-based comment page, the type is not lowercased or trimmed, so
            // only an exact "1" selects products.
            Type = QS("type", "1");

            // Every value other than "1", including agent or project types, is looked up as a news
            // item.
            if (Type == "1")
            {
                VW_Product product = DbSession.Default.Get<VW_Product>(VW_Product._.ID == Oid && VW_Product._.Enable == true);
                newsTitle = product != null ? product.Title : string.Empty;
            }
            else
            {
                VW_News news = DbSession.Default.Get<VW_News>(VW_News._.ID == Oid && VW_News._.Enable == true);
                newsTitle = news != null ? news.Title : string.Empty;
            }

            string title = "关于“" + newsTitle + "”的评论";
            // SetTitle receives the built title; when no record matched, the title contains an
            // empty pair of quotes.
            SetTitle(title);
        }

        #region 属性
        /// <summary>
        /// 强类型化 Profile 属性
        /// </summary>
        /// <value></value>
        protected new virtual System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// 应用程序类
        /// </summary>
        /// <value></value>
        protected virtual ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion
    }
}
