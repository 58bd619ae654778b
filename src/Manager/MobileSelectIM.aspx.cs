/*
 * Admin page over the tbComment table that turns a comment's column and subject into a page
 * address. GetUrl reads the product view when ColumnID is 1 and the news view for any other
 * column, and returns an empty string when no row matches.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
    public class MobileSelectIM : IXTEZO.Web.UI.AdminPageSet
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// All four permission properties return the same fixed ID.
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
            get { return "评论中心"; }
        }

        protected override string TableName
        {
            get { return "tbComment"; }
        }

        /// <summary>
        /// 反馈类型
        /// </summary>
        public enum WebType
        {
            Product = 0,
            Brand = 1,
            Agent = 2
        }
        /// <summary>
        /// Select list of five comment columns: Content, UserName, SubjectID, ColumnID and LastIP,
        /// joined by ComUtls.GetFields.
        /// </summary>
        protected string ShowedFields = IXTEZO.ComUtls.GetFields(tbComment._.Content, tbComment._.UserName,
                                                                      tbComment._.SubjectID, tbComment._.ColumnID,tbComment._.LastIP);

        /// <summary>
        /// Looks up the page URL of record ID in one of two views chosen by ColumnID. For example,
        /// (1, 42) reads VW_Product row 42 and (3, 42) reads VW_News row 42. A missing row leaves
        /// the result empty.
        /// </summary>
        public string GetUrl(int ColumnID, int ID)
        {
            string url = string.Empty;
            if (ColumnID == 1)
            {
                VW_Product p = DbSession.Default.Get<VW_Product>(VW_Product._.ID == ID);
                if (p != null)
                {
                    url=p.PageURL;
                }
            }
            else
            {
                VW_News p = DbSession.Default.Get<VW_News>(VW_News._.ID == ID);
                if (p != null)
                {
                    url = p.PageURL;
                }
            }
            return url;
        }
        private string _str = "";
        public string Str
        {
            set { _str = value; }
            get { return _str; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }

}
