/*
 * Lists projects from the VW_Project view with paging, optionally narrowed by the istop, iscommend
 * and isbest query-string filters. On the first request, BindRepeatAndPager fills the repeater
 * with the ShowedFields columns. On postbacks, the link buttons run their action and then call
 * BindBatch again to refresh the list. The permanent delete button removes each checked project
 * along with its image files, their tbFiles records and its static first page.
 */
using System;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Web;
using System.IO;
using BlueCrystal.Data;


namespace IXTEZO.Web.Manager
{
    public class projects : IXTEZO.Web.UI.AdminPageSet
    {
        protected HtmlHead Head1;
        protected Repeater rptMain;
        protected HtmlTableRow noItemYet;
        protected LinkButton lnkBtnDel;
        protected LinkButton LinkButton2;
        protected LinkButton LinkButton1;
        protected LinkButton LinkButton9;
        protected LinkButton LinkButton3;
        protected LinkButton LinkButton4;
        protected LinkButton LinkButton5;
        protected LinkButton LinkButton6;
        protected LinkButton LinkButton7;
        protected LinkButton LinkButton8;
        protected Oran.WebControl.IndexNavigator pagerMain;

        protected override string ItemName
        {
            get { return "方案服务中心"; }
        }

        protected override string TableName
        {
            get { return "tbProject"; }
        }

        /// <summary>
        /// The columns read from VW_Project for each row in the list.
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields(
                                          VW_Project._.Title, VW_Project._.Hits,
                                          VW_Project._.isBest, VW_Project._.UserPrice,
                                          VW_Project._.Price, VW_Project._.ColumnName,
                                          VW_Project._.isCommend, VW_Project._.isTop,
                                           VW_Project._.PageURL, VW_Project._.AgencyPrice,
                                          VW_Project._.MPageURL,VW_Project._.Delay,VW_Project._.ColumnID,VW_Project._.PhotoPath);
       


        protected void Page_PreLoad(object sender, EventArgs e)
        {
         
        }

        protected void Page_Load(object sender, EventArgs e)
        {


            // Postbacks skip binding here; each click handler rebinds after its action.
            if (IsPostBack)
            {
               

                return;
            }
            BindBatch();

        }

        protected virtual void BindBatch()
        {
            // Each filter adds a clause to SqlWhere from its query-string value; with the format "
            // and isTop={0}", a value of 1 would yield " and isTop=1".
            SqlWhere += GetWhere<int>("istop", " and isTop={0}");
            SqlWhere += GetWhere<int>("iscommend", " and isCommend={0}");
            SqlWhere += GetWhere<int>("isbest", " and isBest={0}");
            BindRepeatAndPager("VW_Project", ShowedFields, SqlWhere, SqlOrder);
        }

        protected virtual void LinkButton_Click(object sender, System.EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch);
        }
        protected virtual void LinkButton_Click2(object sender, System.EventArgs e)
        {
            // Nothing is deleted if no row is checked, since the form value is then null; a
            // non-numeric ID throws at Convert.ToInt32.
            if (Request.Form["chkItem"] == null)
            {
                return;
            }
            // Checked boxes named chkItem post their values as one comma list, so "12,15" gives
            // two IDs.
            string[] ids = Request.Form["chkItem"].ToString().Split(',');
            //彻底删除
            for (int i = 0; i < ids.Length; i++)
            {
                DataTable dt = db.From<tbProject>().Select(tbProject._.ID, tbProject._.PhotoPath, tbProject._.OtherPhotos, tbProject._.FirstPage).Where(tbProject._.ID == Convert.ToInt32(ids[i].ToString())).ToDataTable();
                if (dt.Rows.Count > 0)
                {
                    string photopath = dt.Rows[0]["PhotoPath"].ToString().Trim();
                    string otherpath = dt.Rows[0]["OtherPhotos"].ToString().Trim();
                    string firstpage = dt.Rows[0]["FirstPage"].ToString().Trim();
                    try
                    {
                        if (!string.IsNullOrEmpty(otherpath))
                        {
                            // OtherPhotos holds one path per line. Each path has its tbFiles
                            // record removed, and its file too if it exists.
                            foreach (string p in ComUtls.SplitByEnter(otherpath))
                            {
                                string _path = HttpContext.Current.Server.MapPath(p.Trim());
                                db.Delete<tbFiles>(tbFiles._.Path == p.Trim());
                                if (File.Exists(_path))
                                {
                                    File.Delete(_path);
                                }
                            }
                        }


                        if (!string.IsNullOrEmpty(photopath))
                        {
                            // For the main photo, the tbFiles record is removed only when the file
                            // exists on disk.
                            if (File.Exists(HttpContext.Current.Server.MapPath(photopath)))
                            {
                                db.Delete<tbFiles>(tbFiles._.Path == photopath);
                                File.Delete(HttpContext.Current.Server.MapPath(photopath));
                            }
                        }
                        // The static first page is deleted from disk only; no tbFiles record is
                        // removed for it.
                        if (!string.IsNullOrEmpty(firstpage))
                        {
                            if (File.Exists(HttpContext.Current.Server.MapPath(firstpage)))
                            {
                                File.Delete(HttpContext.Current.Server.MapPath(firstpage));
                            }
                        }
                    }
                    catch
                    {


                    }


                }
                // Any error during file cleanup is swallowed, so the project row is still deleted;
                // this happens even when the lookup found no row.
                db.Delete<tbProject>(tbProject._.ID == ids[i]);
                dt.Dispose();
            }
            // The script shows a success alert and calls listView() in the browser, then the list
            // is rebound without the deleted rows.
            Response.Write("<script language=javascript>alert('彻底删除成功！');listView();</script>");
            BindBatch();
        }

      
    }
}
