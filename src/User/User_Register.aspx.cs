/*
 * Backs the member registration page with helpers that return HTML strings for its form. The
 * industry, position and education helpers turn cached tables into select HTML, each with a
 * "please choose" first option, Title as the text and ID as the value. GetUserHtml builds one
 * radio button per enabled user group, with group 3 preselected. Page_Load fills two breadcrumbs.
 * When the visitor is already signed in, it shows an error message page that links to the member
 * centre and to logout.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.OEnum.Common;
namespace IXTEZO.Web.User
{
    //会员注册
    public class User_Register : IXTEZO.Web.UI.UserPage
    {
        protected HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected Oran.WebControl.ChinaRegion region1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_2;

        #region 属性

        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        /// <summary>
        /// Filled lazily on first access from this.QS("code") and kept for later reads. If that
        /// call returns null, it is simply called again on the next access.
        /// </summary>
        string _Code;
        public string Code
        {
            get
            {
                if (_Code == null)
                {
                    _Code = this.QS("code");
                }
                return _Code;
            }
        }
        #endregion
        /// <summary>
        /// 行业类别string
        /// </summary>
        /// <returns></returns>
        protected string GetIndustryHtml()
        {
            string sname = "ddlIndustry";
            string sOFI = "请选择...";
            string sCSSClass = String.Empty;
            DT = OCache.IndustryColumn;
            // The select is named ddlIndustry, so its chosen ID is posted under that form key. The
            // position and education helpers below follow the same pattern with their own names.
            string html = ComUtls.GetSelectHtml(DT, sname,sText:"Title",sValue:"ID"
                 ,selectedvalue:null, OptionFirstItem: sOFI, cssClass: sCSSClass);
            return html;
        }
        /// <summary>
        /// 职位 string
        /// </summary>
        /// <returns></returns>
        protected string GetPositionHtml()
        {


            string sname = "ddlPositions";
            string sOFI = "请选择...";
            string sCSSClass = String.Empty;
            DT = OCache.PositionColumn;
            string html = ComUtls.GetSelectHtml(DT, sname, sText: "Title", sValue: "ID"
                 , selectedvalue: null, OptionFirstItem: sOFI, cssClass: sCSSClass);
            return html;
        }

        /// <summary>
        ///学历  string
        /// </summary>
        /// <returns></returns>
        protected string GetEduHtml()
        {
            string sname = "ddlEducational";
            string sOFI = "请选择...";
            string sCSSClass = String.Empty;
            DT = OCache.EduColumn;
            string html = ComUtls.GetSelectHtml(DT, sname, sText: "Title", sValue: "ID"
                 , selectedvalue: null, OptionFirstItem: sOFI, cssClass: sCSSClass);
            return html;
        }


        protected string GetUserHtml()
        {
            

            string html = "";
         
            // Reads every column of the enabled groups, ordered by OrderID ascending and then by
            // higher ID first when OrderID ties.
            DataTable dt = DbSession.Default.From<tbUserGroup>()
                .Select(Field.All)
                .Where(tbUserGroup._.Enable == true)
                .OrderBy(tbUserGroup._.OrderID.Asc && tbUserGroup._.ID.Desc).ToDataTable();

          
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The group whose id is "3" is rendered pre-checked. All buttons share the
                    // name stfgroup, so only one can be selected and its id is what gets posted.
                    // Titles follow each button directly, with no label or separator.
                    if (dt.Rows[i]["id"].ToString() == "3")
                    {
                        html += "<input checked=ture  name='stfgroup' type='radio' value='" + dt.Rows[i]["id"].ToString() + "'/>" + dt.Rows[i]["title"].ToString() + ""; ;
                    }
                    else
                    {
                        html += "<input  type='radio'  name='stfgroup' value='" + dt.Rows[i]["id"].ToString() + "'/>" + dt.Rows[i]["title"].ToString() + ""; ;
                    }
                    
                }
            }


            // Returns an empty string when no group is enabled.
            return html;
        }
        // 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            //绑定面包洗
            uc_UserLoc_1.Add("注册", String.Empty);
            uc_UserLoc_2.Add("注册", "register.aspx");
            uc_UserLoc_2.Add("注册成功", String.Empty);
            
            //检测是否已经登录过了
            if (IXTEZO.BLL.Mem.CheckPassport())
            {
                // Shown when the passport check finds an existing sign-in. The message page's
                // action target is the logout URL.
                this.ShowMsgPage("注销", "/user/login.aspx?action=logout", "您现在已登录，不能注册，如需继续注册，请当退出当前登录$$<a href='/user/'>会员中心</a>||<a href='/user/login.aspx?action=logout'>退出</a>", MessageType.Error);
            }
        }
    }
}
