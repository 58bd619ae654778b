/*
 * Lets a logged-in administrator move the admin site to a new folder name. Page_Load checks the
 * login and the referring page, and only a request from site_adv_config.aspx reaches deletefolder.
 * That method copies the current admin folder to the new one, rewrites matching control paths in
 * Web.config, switches PrivateSet to the new path and then removes the old folder. The copy and
 * the config rewrite must run before PrivateSet changes, since both read the old path from it.
 */
using Newtonsoft.Json;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.OConfig2;
using IXTEZO.Web.UI;
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;

namespace IXTEZO.Web.Manager
{
    public class processed : AdminBasePage, IRequiresSessionState
    {
        /// <summary>
        /// Session key under which deletefolder expects the requested new folder name.
        /// </summary>
        protected string Key = "OverrideManagerPath";

        protected void Page_Load(object sender, EventArgs e)
        {
            // A request without a valid login gets an error page linking to the login page and
            // stops here.
            if (!BLL.Admin.CheckPassport())
            {
                RedirectErrorPage("您尚未登录后台管理，请<a href='Index.aspx'>登录</a>", true);
                return;
            }
            #region 从修改管理后台二级目录
            // Reduces the referrer to its last path segment in lowercase, so
            // /admin/site_adv_config.aspx becomes /site_adv_config.aspx; a missing referrer
            // becomes an empty string and nothing runs.
            string UrlReferrer = Request.UrlReferrer == null ? "" : Request.UrlReferrer.AbsolutePath.ToLower();
            if (!string.IsNullOrEmpty(UrlReferrer))
            {
                int indexfile = UrlReferrer.LastIndexOf("/");
                UrlReferrer = indexfile > 0 ? UrlReferrer.Substring(indexfile) : UrlReferrer;
                indexfile = UrlReferrer.LastIndexOf("?");
                UrlReferrer = indexfile > 0 ? UrlReferrer.Substring(0, indexfile) : UrlReferrer;
                // The slash is trimmed only for the match, so deletefolder still gets
                // /site_adv_config.aspx; any other referring page does nothing.
                switch (UrlReferrer.Trim('/'))
                {
                    case "site_adv_config.aspx":
                        deletefolder(UrlReferrer);
                        break;

                }
            }
            #endregion
        }
        //将文件从一个目录复制到另一个目录
        private void CopyFile(string sources, string dest)
        {
            // Files overwrite existing ones at the destination, and each subdirectory recurses
            // with the matching destination path, which that call creates if missing.
            DirectoryInfo dataDir = new DirectoryInfo(sources);
            if (!System.IO.Directory.Exists(dest))
            {
                System.IO.Directory.CreateDirectory(dest);
            }
            foreach (var file in dataDir.GetFileSystemInfos())
            {
                string fileName = Path.Combine(dest, file.Name);
                if (file is FileInfo)
                {
                    System.IO.File.Copy(file.FullName, fileName, true);
                }
                else
                {
                    CopyFile(file.FullName, fileName);
                }
            }
        }
        /// <summary>
        /// 更改web.config中的内容
        /// </summary>
        /// <param name="key">旧值</param>
        /// <param name="newKey">新值</param>
        private void UpdateWebConfig(string key, string newKey)
        {
            string file = Server.MapPath("~/Web.config");
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.Load(file);
            // Only add elements under pages/controls are touched; src must start with key
            // (case-sensitive), and Replace swaps every occurrence, so ~/admin/ to ~/panel/ turns
            // ~/admin/top.ascx into ~/panel/top.ascx.
            XmlNode node = XmlDoc.SelectSingleNode("/configuration/system.web/pages/controls");
            if (node != null && node.ChildNodes.Count > 0)
            {
                string _key = string.Empty;
                foreach (XmlNode item in node.ChildNodes)
                {
                    if (item.Name.Equals("add"))
                    {
                        XmlAttribute att = item.Attributes["src"];
                        if (att != null)
                        {
                            _key = att.Value;
                            if (!string.IsNullOrEmpty(_key.Trim().ToLower()) && _key.StartsWith(key))
                            {
                                att.Value = _key.Replace(key, newKey);
                            }
                        }
                    }
                }
            }
            // Saved even when nothing matched; in ASP.NET a change to Web.config normally restarts
            // the application.
            XmlDoc.Save(file);
        }
        private void deletefolder(string UrlReferrer)
        {
            // The name is trimmed of slashes and whitespace and lowercased, so /Panel/ becomes
            // panel; a missing value stays null.
            string Session_Key = Session[this.Key] as string;
            string ActionType = QS("action");
            Session_Key = Session_Key == null ? Session_Key : Session_Key.Trim('/').Trim().ToLower();
            // A missing action, a missing name, or a name equal to the current folder ignoring
            // case gets an alert and sends the top window back to the current folder.
            if (string.IsNullOrEmpty(ActionType) || string.IsNullOrEmpty(Session_Key) || Session_Key.Equals(PrivateSet.OverrideManagerPath.ToLower()))
            {
                Response.Write("<script>alert('参数错误！');</script>");
                Response.Write("<script>window.top.location='/" + PrivateSet.OverrideManagerPath + "/';</script>");
                return;
            }
            if (UrlReferrer.Contains("site_adv_config.aspx") && ActionType.Equals("modify"))
            {
                bool IsError = false;
                try
                {
                    // Captured before PrivateSet changes, so the delete and the warning refer to
                    // the old folder.
                    string oldpath = PrivateSet.OverrideManagerPath;
                    string _destFolder = Context.Server.MapPath("/" + Session_Key + "/");
                    string _sourceFolder = IXTEZO.Utls.IOUtls.GetMapPath("/" + PrivateSet.OverrideManagerPath + "/");
                    CopyFile(_sourceFolder, _destFolder);
                    //2  更改后台目錄參數
                    UpdateWebConfig("~/" + PrivateSet.OverrideManagerPath + "/", "~/" + Session_Key + "/");
                    PrivateSet.IsOut = "/" + Session_Key + "/";
                    PrivateSet.OverrideManagerPath = Session_Key;
                    try
                    {
                        // If the recursive delete fails, the top-level files are deleted one by
                        // one and the delete retried; only a failure of the retry sets IsError.
                        System.IO.Directory.Delete(_sourceFolder, true);
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            string[] arrFileNames = System.IO.Directory.GetFiles(_sourceFolder);
                            foreach (var fileName in arrFileNames)
                            {
                                System.IO.File.Delete(fileName);
                            }
                            Directory.Delete(_sourceFolder, true);
                        }
                        catch (Exception _ex)
                        {
                            IsError = true;
                            Log.Error(_ex);
                        }
                        Log.Error(ex);
                    }
                    // Loads del_html.aspx from the new folder in a hidden iframe and moves the top
                    // window to the new home.aspx after 15 seconds, alerting first with the old
                    // folder name if files remain.
                    Response.Write(string.Format("<iframe src='{0}' height='0' width='0' scrolling='no'></iframe><script type='text/javascript'>{2}setTimeout(function () {{ window.top.location='{1}'; }},15000)</script>", "/" + PrivateSet.OverrideManagerPath + "/del_html.aspx", "/" + PrivateSet.OverrideManagerPath + "/home.aspx", IsError ? "alert('有部分文件无法删除，请手动删除“" + oldpath + "”目录！');" : ""));
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                    // IsOut is only reassigned after the copy and config rewrite succeed, so a
                    // failure there restores its earlier value.
                    PrivateSet.OverrideManagerPath = PrivateSet.IsOut.Trim('/');
                    Response.Write("更改失败：" + ex.Message);
                }
            }
        }
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
    }
}
