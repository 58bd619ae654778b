/*
 * Lists tbProduct rows from the VW_Product view with paging, optionally narrowed by istop,
 * iscommend and isbest conditions. The generic link buttons go through ActionLinkButton_Click with
 * BindBatch as the rebind delegate. The permanent delete handler works through each checked id. It
 * removes the product's image files from disk and their tbFiles rows, then deletes the product
 * row. Finally it alerts the user and rebinds.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Admin.Tools;
using System.Data;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
	/// <summary>
	/// products 的摘要说明。
	/// </summary>
	public class products : AdminPageSet
	{
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected System.Web.UI.WebControls.LinkButton lnkBtnDel;
        protected System.Web.UI.WebControls.LinkButton LinkButton2;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.WebControls.LinkButton LinkButton9;
        protected System.Web.UI.WebControls.LinkButton LinkButton3;
        protected System.Web.UI.WebControls.LinkButton LinkButton4;
        protected System.Web.UI.WebControls.LinkButton LinkButton5;
        protected System.Web.UI.WebControls.LinkButton LinkButton6;
        protected System.Web.UI.WebControls.LinkButton LinkButton7;
        protected System.Web.UI.WebControls.LinkButton LinkButton8;
        protected Oran.WebControl.IndexNavigator pagerMain;

        protected override string ItemName
        {
            get
            {
                return "产品中心";
            }
        }

        protected override string TableName
        {
            get
            {
                return "tbProduct";
            }
        }

        protected void Page_PreLoad(object sender, System.EventArgs e)
        {
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack)
            {
                return;
            }
            BindBatch();
        }

        protected virtual void BindBatch()
        {
            // Each GetWhere<int> result, built from a request key and a format string, is appended
            // to SqlWhere before the paged bind.
            SqlWhere += GetWhere<int>("istop", " and isTop={0}");
            SqlWhere += GetWhere<int>("iscommend", " and isCommend={0}");
            SqlWhere += GetWhere<int>("isbest", " and isBest={0}");
            BindRepeatAndPager("VW_Product", ShowedFields, SqlWhere, SqlOrder);
        }

        protected virtual void LinkButton_Click(object sender, System.EventArgs e)
        {
            ActionLinkButton_Click(sender, e, new AdminPage.DeliBindBatch(BindBatch));
        }

        protected virtual void LinkButton_Click2(object sender, System.EventArgs e)
        {
            // With no checked items nothing is deleted and no script is written.
            if (Request.Form["chkItem"] == null)
            {
                return;
            }
            // Checked ids arrive comma-joined, so "4,9" yields "4" and "9".
            string[] idlist = Request.Form["chkItem"].ToString().Split(',');
            for (int i = 0; i < idlist.Length; i++)
            {
                // A non-numeric id makes Convert.ToInt32 throw outside the try block, and the ids
                // after it are not processed.
                DataTable idtab = DbSession.Default.From<tbProduct>().Select(tbProduct._.ID, tbProduct._.PhotoPath, tbProduct._.OtherPhotos, tbProduct._.FirstPage).Where(tbProduct._.ID == Convert.ToInt32(idlist[i].ToString())).ToDataTable();
                if (idtab.Rows.Count > 0)
                {
                    string path = idtab.Rows[0]["PhotoPath"].ToString().Trim();
                    string photos = idtab.Rows[0]["OtherPhotos"].ToString().Trim();
                    string firstpage = idtab.Rows[0]["FirstPage"].ToString().Trim();
                    try
                    {
                        if (!string.IsNullOrEmpty(photos))
                        {
                            // OtherPhotos holds one path per line. Each path's tbFiles row is
                            // deleted whether or not the file exists, and the file itself is
                            // deleted only if it is present.
                            foreach (string item in ComUtls.SplitByEnter(photos))
                            {
                                string avatarURI = Context.Server.MapPath(item.Trim());
                                DbSession.Default.Delete<tbFiles>(tbFiles._.Path == item.Trim());
                                if (File.Exists(avatarURI))
                                {
                                    File.Delete(avatarURI);
                                }
                            }
                        }
                        // The main photo's tbFiles row is deleted only when its file exists on
                        // disk. The first-page image is deleted from disk without touching
                        // tbFiles.
                        if (!string.IsNullOrEmpty(path) && File.Exists(Context.Server.MapPath(path)))
                        {
                            DbSession.Default.Delete<tbFiles>(tbFiles._.Path == path);
                            File.Delete(Context.Server.MapPath(path));
                        }
                        if (!string.IsNullOrEmpty(firstpage) && File.Exists(Context.Server.MapPath(firstpage)))
                        {
                            File.Delete(Context.Server.MapPath(firstpage));
                        }
                    }
                    catch { }
                }
                // The row delete runs even when the lookup found no row for the id.
                DbSession.Default.Delete<tbProduct>(tbProduct._.ID == idlist[i]);
                idtab.Dispose();
            }
            // The script is written straight into the response ahead of the page output. It alerts
            // the user and then calls listView().
            Response.Write("<script language=javascript>");
            Response.Write("alert('彻底删除成功！');");
            Response.Write("listView();");
            Response.Write("</script>");
            BindBatch();
        }

        #region 属性

        protected new System.Web.Profile.DefaultProfile Profile
        { get { return (System.Web.Profile.DefaultProfile)(Context.Profile); } }

        protected new ASP.global_asax ApplicationInstance
        { get { return (ASP.global_asax)(Context.ApplicationInstance); } }
        #endregion
        /// <summary>
        /// The fields requested from VW_Product for the repeater are built once when the page
        /// object is constructed.
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields(new Field[] { VW_Product._.Title, VW_Product._.Hits
            ,VW_Product._.isBest,VW_Product._.UserPrice,VW_Product._.Price,VW_Product._.ColumnName
            ,VW_Product._.isCommend,VW_Product._.isTop,VW_Product._.PageURL,VW_Product._.AgencyPrice
            ,VW_Product._.MPageURL,VW_Product._.Delay,VW_Product._.ColumnID,VW_Product._.PhotoPath});

    }
}
