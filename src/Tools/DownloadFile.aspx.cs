/*
 * Streams a file from the upload area as an attachment, with no login or extension checks. On the
 * first request dFile takes the "filepath" query value through FilePath, which lowercases it,
 * strips ".." and "~" and requires "/uploadfiles/". It maps that value to a disk path and confirms
 * the normalised path lies in an uploadfiles folder. When the file exists, it writes the file with
 * download headers and ends the response.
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
using IXTEZO.BLL;
using IXTEZO.Web.UI;
using NVEngine;
using System.IO;
using NVTools;
namespace IXTEZO.Web.Tools
{
    public partial class DownloadFile : UserPage, IRequiresSessionState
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


        #region  重写UserPage 的事件
        protected override void OnPreLoad(EventArgs e)
        {
            // Clears the base page's PostReleaseRequestState flag before the base pre-load logic
            // runs.
            PostReleaseRequestState = false;
            base.OnPreLoad(e);
        }
        #endregion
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
                // A missing file produces no output from this method.
                if (FileInfo.Exists)
                {
                    Response.Clear();
                    // The name is URL-encoded for the header and Content-Length carries the byte
                    // size. The octet-stream type together with the attachment disposition asks
                    // the browser to save the file rather than display it.
                    Response.AddHeader("Content-Disposition", "attachment; filename=" + Server.UrlEncode(FileInfo.Name));
                    Response.AddHeader("Content-Length", FileInfo.Length.ToString());
                    Response.ContentType = "application/octet-stream";
                    Response.Filter.Close();
                    Response.WriteFile(FileInfo.FullName);
                    // Ends the request so nothing is appended after the file bytes.
                    Response.End();
                }
            }
            else
            {
                ShowMsgPage("请先选择需要下载的文件地址错误！", IXTEZO.OEnum.Common.MessageType.Error);
            }
        }

        private static bool IsInUploadFolder(string path)
        {
            string sep = Path.DirectorySeparatorChar.ToString();
            string full = Path.GetFullPath(path);
            return full.IndexOf(sep + "uploadfiles" + sep, StringComparison.OrdinalIgnoreCase) >= 0;
        }

    }
}
