/*
 * Shows one product's mobile description one part at a time. On the first request Page_Load
 * records the requested part number, and InitInfo loads the product named by the "Id" query value.
 * InitInfo prefers the product's mobile content and otherwise uses a regex-processed copy of the
 * main content. GetProContent splits that text into paragraph parts and stores the part count and
 * every part in ViewState under keys "1", "2" and so on. It then exposes the requested part
 * through Content. Id and CurrPage read their query values lazily.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using IXTEZO.Entities;
namespace IXTEZO.Web.Mobile.MProduct
{
    /// <summary>
    /// 详细描述页
    /// </summary>
    public partial class ProDetail : MUserPage, IRequiresSessionState
    {
        private int id;
        private int currPage = 1;
        private int pageCount;
        /// <summary>
        /// 用户配置信息
        ///</summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(Context.Profile));
            }
        }

        /// <summary>
        /// global.asax global 实例
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// 栏目ID
        /// </summary>
        protected int Id
        {
            get
            {
                // A zero result, from a missing or unparsable "Id", is not cached, so the query is
                // parsed again on each read.
                if (id == 0)
                {
                    id = IXTEZO.ComUtls.ParseInt(QS("Id"), 0);
                }
                return id;
            }
        }
        protected int CurrPage
        {
            get
            {
                // The field starts at 1, so the query value is read whenever the page number is
                // still 1; setting any other value stops the re-read.
                if (currPage == 1)
                {
                    currPage = IXTEZO.ComUtls.ParseInt(QS("CurrPage"), 1);
                }
                return currPage;
            }
            set
            {
                currPage = value;
            }
        }
        protected int PageCount
        {
            get
            {
                if (pageCount == 1)
                {
                    pageCount = IXTEZO.ComUtls.ParseInt(QS("PageCount"), 1);
                }
                return pageCount;
            }
            set
            {
                pageCount = value;
            }
        }
        string content = string.Empty;
        protected string Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
            }
        }

        /// <summary>
        /// 加载方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The content is loaded and split only on the first request, not on postbacks.
            if (!this.IsPostBack)
            {
                this.ViewState["CurrPage"] = CurrPage.ToString();
                InitInfo();
            }
        }

        private void InitInfo()
        {
            VW_Product Entity = DbSession.Default.Get<VW_Product>(VW_Product._.ID == Id);
            // When no product matches, nothing is stored in ViewState and Content stays empty.
            if (Entity != null)
            {
                if (!string.IsNullOrEmpty(Entity.MContent))
                {
                    GetProContent(Entity.MContent);
                }
                else
                {
                    Entity.Content = IXTEZO.Mobile.String.StringRegex(Entity.Content);
                    GetProContent(Entity.Content);
                }
            }
        }

        /// <summary>
        /// 将内容按<p>分离（方法暂定）
        /// </summary>
        /// <param name="cont">要分离的内容</param>
        private void GetProContent(string cont)
        {
            List<string> strList = CreateMobile.SplitToP(cont);

            pageCount = strList.Count;
            this.ViewState["PageCount"] = pageCount.ToString();
            for (int i = 0; i < strList.Count; i++)
            {
                // Keys are 1-based page numbers as strings: with three parts, keys "1", "2" and
                // "3" hold parts 0, 1 and 2.
                this.ViewState[""+(i+1)+""] = strList[i];
            }
            // Picks the stored part for the requested page, so CurrPage must lie between 1 and the
            // part count; with CurrPage 2 the second part is shown.
            Content = this.ViewState[CurrPage.ToString()].ToString();
        }
    }
}
