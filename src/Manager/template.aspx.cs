/*
 * List page for static page templates from VW_Template, open only to super admins.
 * LinkButton1_Click walks the directory named by each template column's ColumnType. It registers a
 * tbTemplate for each index.html found in that directory or in one of its immediate
 * subdirectories. Pages already registered with the same PageURL are skipped. GetHashTable derives
 * the title and thumbnail from files beside index.html, and GetPath turns physical paths into
 * site-relative URLs.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.Admin.Tools;
using System.IO;
using NVEngine.Tools;

namespace IXTEZO.Web.Manager
{
	public class template : AdminPageSet
	{
        #region(basectrl)

        /// <summary>
        /// GetFields is called with no fields.
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields();

		#endregion

        #region()
        protected override string ItemName
        {
            get { return "静态页模板"; }
        }

        protected override string TableName
        {
            get { return "tbTemplate"; }
        }

        protected void Page_PreLoad(object sender, System.EventArgs e)
        {

        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Anyone who is not a super admin is redirected before any binding, and the return
            // stops the rest of the load.
            if (!OSession.Admin.IsSuperAdmin)
            {
                RedirectErrorPage("对不起，超级管理员才具有编辑模块的权限。");
                return;
            }
            // Postbacks skip binding here; the click handlers rebind themselves.
            if (IsPostBack) return;            
            BindBatch();

        }
	
		

        protected virtual void BindBatch()
        {
            // SqlWhere and SqlOrder are the inherited values, passed through unchanged.
            BindRepeatAndPager("VW_Template", ShowedFields, SqlWhere, SqlOrder);
        }
        protected virtual void LinkButton_Click(object sender, System.EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch );
        }

        protected Hashtable GetHashTable(string dempath, string path, VW_TemplateColumn temppColumn)
        {
            Hashtable table = new Hashtable();
            // The default title is the column title plus "01"; a .txt file in the folder replaces
            // it.
            table.Add("Title", temppColumn.Title + "01");
            table.Add("ShortDesc", string.Empty);
            table.Add("PhotoPath", string.Empty);

            path = IXTEZO.Utls.IOUtls.GetMapPath(path);

            string[] files = Directory.GetFiles(path);
            foreach (string file in files)
            {
                string path1 = GetPath(dempath, file);
                // A .txt file sets the title to the column title, "——" and the GetFileName result;
                // any other path containing "small" becomes PhotoPath. When several files match,
                // the last one in GetFiles order wins.
                if (path1.EndsWith(".txt"))
                {
                    table["Title"] = temppColumn.Title + "——" + NewTools.GetFileName(path1);
                }
                else if (path1.Contains("small"))
                {
                    table["PhotoPath"] = path1; 
                }
            }
            return table;
        }

        public string GetPath(string dempath, string file)
        {
            // Both sides are lower-case, so the prefix match ignores case. With dempath "d:\site\"
            // and file "D:\Site\tpl\a\small.jpg", the result is "/tpl/a/small.jpg".
            return "/"+file.ToLower().Replace(dempath, string.Empty).Replace("\\", "/").Trim('/');
        }

        protected void Save(string dempath, string path, VW_TemplateColumn temppColumn)
        {
            // PageURL is the directory plus "/index.html"; an existing row with that URL means
            // nothing is saved, so repeated scans add no duplicates.
            string path1 = path.TrimEnd('/') + "/index.html";
            tbTemplate templ = DbSession.Default.From<tbTemplate>().Where(tbTemplate._.PageURL == path1).ToFirst();

            if (templ != null) return;

            Hashtable table = GetHashTable(dempath, path, temppColumn);

            templ = new tbTemplate();
            templ.ColumnID = temppColumn.ID;
            templ.Content = string.Empty;
            templ.Enable = true;
            templ.Flag = false;
            templ.FullPage = false;
            templ.InputTime = DateTime.Now;
            templ.PageURL = path1;//路径
            templ.PhotoName = string.Empty;
            templ.PhotoPath = table["PhotoPath"].ToString();
            templ.ShortDesc = string.Empty;
            templ.Title = table["Title"].ToString(); //静态页名称
            DbSession.Default.Save(templ);
        }

        protected virtual void LinkButton1_Click(object sender, System.EventArgs e)
	    {
	        IList<VW_TemplateColumn> temppColumn = DbSession.Default.From<VW_TemplateColumn>()
                .Where(VW_TemplateColumn._.ColumnType != "").ToList();

            if (temppColumn.Count > 0)
	        {
                string dempath = Context.Server.MapPath("/").ToLower();
	            foreach (VW_TemplateColumn temp in temppColumn)
	            {
                    // The path is lower-cased and its trailing slashes trimmed; a value of only
                    // "/" becomes empty and is skipped.
                    string path = temp.ColumnType.ToLower().TrimEnd('/');
	                if (!string.IsNullOrEmpty(path))
	                {
                        string path1 = IXTEZO.Utls.IOUtls.GetMapPath(path);
                        if (Directory.Exists(path1))
                        {
                            // An index.html directly in the folder registers the folder itself.
                            // Otherwise each immediate subdirectory that has one is registered
                            // under its site-relative path; deeper levels are not searched.
                            if (File.Exists(path1 + "//index.html")) Save(dempath, path, temp);
                            else
                            {
                                string[] paths = Directory.GetDirectories(path1);
                                foreach (string path2 in paths)
                                {
                                    path = GetPath(dempath, path2);
                                    if (File.Exists(path2 + "//index.html")) Save(dempath, path, temp);
                                }
                            }
                        }
	                }
	            }
	        }

            // The list is rebound after the scan even when nothing was added.
            BindBatch();
	    }

        #endregion

        #region
        #region
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected ManagerUserControl.RightColumn RightColumn1;
        protected System.Web.UI.HtmlControls.HtmlForm Form2;
        #endregion

        #region

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
        }

        #endregion
        #endregion
	}
}
