/*
 * Sends a file from the upload area as an attachment, limited to a set of allowed extensions and
 * optionally to logged-in members of certain groups. On the first request dFile checks the
 * "CheckUser" setting against the visitor's login. It then takes the cleaned "filepath" query
 * value, maps it to a disk path and confirms the path lies under an uploadfiles folder. When the
 * file exists and its extension is listed, it streams the file with download headers. Ext and
 * FilePath are computed once per request and cached in fields.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;
using NVEngine;
using System.IO;

namespace IXTEZO.Web.Tools
{
    public partial class Download : UserPage, IRequiresSessionState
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
        private string _Ext;

        protected string Ext
        {
            get
            {
                if (_Ext == null)
                {
                    // The list is wrapped in "|" at both ends so that only a whole extension can
                    // match: ".jpg" is tested as "|.jpg|", which appears in "|.ico|.jpg|...|",
                    // while ".jp" is tested as "|.jp|", which does not.
                    _Ext = "|" + NVEngine.Tools.NewTools.GetNotNullOrEmpty(NVEngine.Tools.NewTools.GetAppWebConfig("DownloadExts"), ".ico|.jpg|.gif|.png|.bmp|.ppt|.txt|.pdf|.rar|.zip|.apk") + "|";
                }

                return _Ext;
            }
        }

        private string _filePath;

        protected string FilePath
        {
            get
            {

                if (_filePath == null)
                {
                    _filePath = Request.QueryString["filepath"];
                    if (!string.IsNullOrEmpty(_filePath))
                    {
                        // The value is lowercased and every ".." and "~" is removed before
                        // checking that it contains "/uploadfiles/".
                        _filePath = _filePath.ToLower().Replace("..", "").Replace("~", "");
                        if (!_filePath.Contains("/uploadfiles/"))
                        {
                            ShowMsgPage("您下载的文件路径错误！", IXTEZO.OEnum.Common.MessageType.Error);
                        }
                    }
                }
                return _filePath;
            }
        }
        protected override void OnPreLoad(EventArgs e)
        {
            PostReleaseRequestState = false;
            base.OnPreLoad(e);
        }

        /// <summary>
        /// 页面加载处理过程
        /// </summary>
        /// <param name="sender">事件的源对象</param>
        /// <param name="e">EventArgs e</param>
        protected void Page_Load(object sender, EventArgs e)
        {



            if (!Page.IsPostBack)
            {
                dFile();
            }
        }

        protected void dFile()
        {
            IXTEZO.Entities.tbUser OL = null;
            bool IsLogin = IXTEZO.BLL.Mem.CheckPassport(ref OL);
            string rename = NVEngine.Tools.NewTools.GetAppWebConfig("CheckUser");
            // When "CheckUser" ends in "true", login is required. If the setting also has a
            // prefix, that prefix lists the allowed group IDs: "3,5,true" becomes ",3,5,," here,
            // so group 5 matches ",5," and group 4 does not.
            string ffS = ("," + rename.Replace("true", string.Empty) + ",");
            if (rename.EndsWith("true"))
            {
                if (!IsLogin)
                {
                    Response.Write("只有会员才能下载！");
                    // Response.End stops the request here, so nothing further is sent.
                    Response.End();
                }
                if (!rename.Equals("true"))
                {
                    if (!ffS.Contains(string.Format(",{0},", OL.UserGroupID)))
                    {
                        Response.Write("您没有权限下载！");
                        Response.End();
                    }
                }
            }
            if (FilePath != "")
            {
                string path = IXTEZO.Utls.IOUtls.GetMapPath(FilePath);
                // The disk path is checked again after mapping, in addition to the text check in
                // FilePath.
                if (!IsInUploadFolder(path))
                {
                    ShowMsgPage("您下载的文件路径错误！", IXTEZO.OEnum.Common.MessageType.Error);
                    return;
                }
                System.IO.FileInfo FileInfo = new System.IO.FileInfo(path);
                if (FileInfo.Exists)
                {
                    if (Ext.Contains(string.Format("|{0}|", FileInfo.Extension.ToLower())))
                    {
                        Response.Clear();
                        // The file name is URL-encoded for the header, and Content-Length is the
                        // file's size in bytes.
                        Response.AddHeader("Content-Disposition", "attachment; filename=" + Server.UrlEncode(FileInfo.Name));
                        Response.AddHeader("Content-Length", FileInfo.Length.ToString());
                        Response.ContentType = "application/octet-stream";
                        Response.Filter.Close();
                        Response.WriteFile(FileInfo.FullName);
                        Response.End();
                    }
                    else
                    {
                        // A file with an extension that is not allowed gets a plain-text reply
                        // listing the pipe-delimited set of allowed extensions.
                        Response.Write("只能下载" + Ext + "后缀文件！");
                    }
                }
            }
            else
            {
                ShowMsgPage("请先选择需要下载的文件地址错误！", IXTEZO.OEnum.Common.MessageType.Error);
            }
        }

        /// <summary>
        /// GetFullPath normalises the path, which must then contain a folder named uploadfiles,
        /// bounded by directory separators on both sides and in any letter case.
        /// </summary>
        private static bool IsInUploadFolder(string path)
        {
            string sep = Path.DirectorySeparatorChar.ToString();
            string full = Path.GetFullPath(path);
            return full.IndexOf(sep + "uploadfiles" + sep, StringComparison.OrdinalIgnoreCase) >= 0;
        }

    }
}
