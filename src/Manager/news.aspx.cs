/*
 * Lists news items from VW_News with optional top, recommend and best filters, and permanently
 * deletes checked items. Ordinary link actions go through ActionLinkButton_Click and rebind via
 * BindBatch. LinkButton_Click2 removes each checked row together with its photo and first-page
 * files, then rebinds.
 */
using System;
using System.Data;
using System.Reflection;
using IXTEZO.Web.UI;
using IXTEZO.Admin.Tools;
using System.IO;
using IXTEZO.OSite;
using IXTEZO.Entities;
using BlueCrystal.Data;

namespace IXTEZO.Web.Manager
{
    public partial class news : AdminPageSet
    {
        #region 页面配置
        protected override string ItemName { get { return "资讯"; } }
        protected override string TableName { get { return "tbNews"; } }
        protected string ShowedFields = IXTEZO.ComUtls.GetFields(VW_News._.Title, VW_News._.Hits,
         VW_News._.isBest, VW_News._.ColumnName, VW_News._.isCommend, VW_News._.isTop, VW_News._.PageURL, VW_News._.MPageURL, VW_News._.Delay, VW_News._.ColumnID, VW_News._.PhotoPath);
        #endregion

        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack == true)
                return;

            BindBatch();
        }

        protected virtual void BindBatch()
        {
            // Each filter comes from its own query value and is appended to SqlWhere, so all three
            // can narrow the list together.
            SqlWhere += GetWhere<int>("istop", " and isTop={0}");
            SqlWhere += GetWhere<int>("iscommend", " and isCommend={0}");
            SqlWhere += GetWhere<int>("isbest", " and isBest={0}");

            this.BindRepeatAndPager("VW_News", ShowedFields, SqlWhere, SqlOrder);
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            this.ActionLinkButton_Click(sender, e, BindBatch);
        }
        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
            //回收站删除，彻底删除
            if (Request.Form["chkItem"] == null)
            {
                return;
            }
            // The checked boxes share the name chkItem, so their values arrive as one
            // comma-separated string such as 3,7,12.
            string[] idlist = Request.Form["chkItem"].ToString().Split(',');
            for (int i = 0; i < idlist.Length; i++)
            {
                DataTable Dt = DbSession.Default.From<tbNews>().Select(tbNews._.ID, tbNews._.PhotoPath, tbNews._.FirstPage).
                    Where(tbNews._.ID == Convert.ToInt32(idlist[i].ToString())).ToDataTable();

                if (Dt.Rows.Count > 0)
                {
                    string photoUrl = Dt.Rows[0]["PhotoPath"].ToString().Trim();
                    string firstUrl = Dt.Rows[0]["FirstPage"].ToString().Trim();
                    // Any exception from the file checks or deletions is swallowed by the empty
                    // catch, so the news row is still deleted and the loop goes on.
                    try
                    {
                        // The tbFiles record is removed only when the photo file exists on disk;
                        // the first-page file below is deleted without touching tbFiles.
                        if (!string.IsNullOrEmpty(photoUrl)
                            && File.Exists(Context.Server.MapPath(photoUrl)))
                        {
                            //删除附件
                            DbSession.Default.Delete<tbFiles>(tbFiles._.Path == photoUrl);
                            //删除物理文件
                            File.Delete(Context.Server.MapPath(photoUrl));
                        }
                        if (!string.IsNullOrEmpty(firstUrl)
                            && File.Exists(Context.Server.MapPath(firstUrl)))
                        {
                            //删除物理文件
                            File.Delete(Context.Server.MapPath(firstUrl));
                        }
                    }
                    catch { }
                }

                // The row delete runs whether or not the query above found the row.
                DbSession.Default.Delete<tbNews>(tbNews._.ID == idlist[i]);

                Dt.Dispose();
            }

            // The script shows an alert and calls listView in the browser; BindBatch then
            // refreshes the list on the server.
            Response.Write("<script language=javascript>alert('彻底删除成功！');listView();</script>");
            BindBatch();
        }
    }
}
