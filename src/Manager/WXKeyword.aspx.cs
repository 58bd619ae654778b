/*
 * Lists the tbWeiXinKeyWord rows of the account chosen in ddlColumnID and deletes checked rows. On
 * the first request the drop-down is bound to enabled tbWeiXinUsers rows, the id from
 * WeiXinTools.GetUserSessionid is preselected, and BindBatch pages the rows whose UID equals that
 * id. Changing the selection runs initchange, which passes the value to
 * WeiXinTools.GetUserSessionids and rebinds. LinkButton_Click deletes checked rows but keeps the
 * lowest ID of each UID.
 */
using System;
using System.Data;
using IXTEZO.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.WeiXin;
using IXTEZO.Web.API;

namespace IXTEZO.Web.Manager
{
    public partial class WXKeyword : IXTEZO.Web.UI.AdminPageSet
    {
        protected HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected DropDownList ddlColumnID;
        protected Repeater rptMain;
        protected HtmlTableRow noItemYet;
        protected LinkButton LinkButton1;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected HtmlForm Form2;

        #region 参数定义

        protected string ShowedFields = ComUtls.GetFields(

         
            );

        /// <summary>
        /// One fixed id is returned for every permission kind on this page.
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
            get { return "微信关键词精灵"; }
        }

        protected override string TableName
        {
            get { return "tbWeiXinKeyWord"; }
        }

        #endregion

        #region 相关事件

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                GetColumnID();
                int iid = WeiXinTools.GetUserSessionid();
                ComUtls.SetSelectedItemByValue(ddlColumnID, iid);
                BindBatch();
            }
        }

        #endregion

        #region 绑定列表

        /// <summary>
        /// The filter is rebuilt on every call: the list is cleared, given a single UID condition
        /// for the session account, and turned into SqlWhere before paging.
        /// </summary>
        protected virtual void BindBatch()
        {
            this.SLSQLWhere.Clear();
            this.SLSQLWhere.Add("UID,int,-1,=", WeiXinTools.GetUserSessionid());
            SqlWhere = ComUtls.GetSQLWhere(this.SLSQLWhere);
            this.rptMain.Controls.Clear();

            this.BindRepeatAndPager("tbWeiXinKeyWord",ShowedFields, SqlWhere, SqlOrder);

            DT.Dispose();
        }
        /// <summary>
        /// Collects the minimum ID of every UID, then deletes each checked ID not among them. A
        /// delete also requires UID to equal the session account, so rows of other accounts are
        /// left alone.
        /// </summary>
        protected virtual void LinkButton_Click(object sender, System.EventArgs e)
        {
            string allid ="";
            DataTable dt = DbSession.Default.FromSql("select min(id) as id,uid from tbWeiXinKeyWord group by uid").ToDataTable();
            foreach (DataRow dr in dt.Rows)
            {
                allid += (string.IsNullOrEmpty(allid) ? "" : ",") + dr["id"].ToString();
            }
            // Wrapping the list in commas makes Contains match whole ids only. For example, ids 3
            // and 9 give ",3,9,", which contains ",3," but not ",13,".
            allid = string.IsNullOrEmpty(allid) ? "" : "," + allid + ",";
            dt.Dispose();
            // An empty string stands in when no checkbox was posted, since the chkItem form value is then null.
            string sid = Request.Form["chkItem"] ?? "";
            foreach (string m in sid.Split(','))
            {
                int id = ComUtls.ParseInt(m, -1);
                if (!allid.Contains("," + id + ","))
                {
                    DbSession.Default.Delete<tbWeiXinKeyWord>(tbWeiXinKeyWord._.ID == id && tbWeiXinKeyWord._.UID == WeiXinTools.GetUserSessionid());
                }
            }
            // A script with an alert and parent.listView() is written to the response before the
            // list is rebound.
            Response.Write("<script language=javascript>alert('彻底删除成功！');parent.listView();</script>");
            BindBatch();
        }

        #endregion


        #region 下拉列表绑定

        /// <summary>
        /// Binds ddlColumnID to enabled accounts, newest InputTime first, showing Name and posting
        /// ID.
        /// </summary>
        protected virtual void GetColumnID()
        {
            DT = DbSession.Default.From<tbWeiXinUsers>()
                .Where(tbWeiXinUsers._.Enable == 1)
                .OrderBy(tbWeiXinUsers._.InputTime.Desc).ToDataTable();

            ComUtls.BindDataToDropDownList(ddlColumnID, DT.DefaultView, "Name", "ID");
        }

        #endregion

        #region 查询事件

        /// <summary>
        /// Does nothing when the selected value is empty. Otherwise the value goes to
        /// GetUserSessionids before BindBatch, which filters by GetUserSessionid.
        /// </summary>
        protected void initchange(object sender, System.EventArgs e)
        {
            string column = ddlColumnID.SelectedValue;

            if (!string.IsNullOrEmpty(column))
            {
                noItemYet.Visible = false;
                WeiXinTools.GetUserSessionids(column);

                ddlColumnID.SelectedValue = column;
                BindBatch();
            }
        }

        #endregion
    }
}
