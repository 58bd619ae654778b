/*
 * Lists the enabled comments for one object as a paged table. Page_Load stops with a message page
 * when the object ID is below 1 or when comments are switched off globally. Otherwise BindObject
 * maps the "mark" query value to a column number and sets the page size, table, filter, sort order
 * and field list. It then calls QueryTable and binds the rows to the repeater, or shows the
 * no-data block when there are none. The pager is set up in both cases.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.OEnum;
using IXTEZO.Web.UI;
using Oran.WebControl;
using BlueCrystal.Data;

namespace IXTEZO.Web.Tools
{
    public partial class Comment : UserPage, System.Web.SessionState.IRequiresSessionState
    {
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(Context.Profile));
            }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// 对象类型
        /// </summary>
        private string _OMark;

        /// <summary>
        /// 对象类型
        /// </summary>
        public string OMark
        {
            get
            {
                // The value is cached after the first read and lowercased, so "News" and "news"
                // map the same way.
                if (_OMark == null)
                {
                    _OMark = this.QS("mark").ToLower();
                }
                return _OMark;
            }
        }

        protected void BindObject()
        {
            int State = 1;
            // Maps the object kind to a column number: product 1, news 2, project 3, agent 4, help
            // 5, download 6. Any other mark, including an empty one, falls back to 1.
            switch (OMark)
            {
                case "product": State = 1;
                    break;
                case "news": State = 2;
                    break;
                case "project": State = 3;
                    break;
                case "agent": State = 4;
                    break;
                case "help": State = 5;
                    break;
                case "download": State = 6;
                    break;
                default: State = 1;
                break;
            }

            PageSize = 30;
            TableName = "tbComment";
            // The list is cleared first so that only these three conditions apply: the subject
            // equals OID, the column equals the mapped number, and Enable equals 1.
            SLSQLWhere.Clear();
            SLSQLWhere.Add("SubjectID,int,-1,=", OID);
            SLSQLWhere.Add("ColumnID,int,-1,=", State);
            SLSQLWhere.Add("Enable,fixed,,=", "1");
          
            SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            // Comments sort by OrderID ascending, and newest first within the same OrderID.
            SqlOrder = "[OrderID] ASC,[InputTime] DESC";
          
            ShowedFields =  ComUtls.GetFields(false, IXTEZO.Entities.tbComment._.ID, IXTEZO.Entities.tbComment._.Content, IXTEZO.Entities.tbComment._.FeedBack, IXTEZO.Entities.tbComment._.InputTime, IXTEZO.Entities.tbComment._.LastIP, IXTEZO.Entities.tbComment._.UserName);
            DT = QueryTable();
            if (DT.Rows.Count > 0)
            {
                rpt.DataSource = DT;
                rpt.DataBind();
            }
            else
            {
                this.nodata.Visible = true;
            }
            IXTEZO.Web.MyTools.SetPager(pagerMain, RecordCountVariable, PageSize, PageIndex, SkinPath);
            DT.Dispose();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (OID < 1) { ShowMsgPage("ObjectID 不存在或者非法。", IXTEZO.OEnum.Common.MessageType.Info); return; }
            if (!IXTEZO.OConfig.GlobalConfig.Commentabled) { ShowMsgPage("系统不允许评论。", IXTEZO.OEnum.Common.MessageType.Info); return; }
            BindObject();

        }
    }
}
