/*
 * Accepts one posted file from the manager's upload dialogs, checks the dialog token, the
 * extension and the target column, saves the file under a time-stamped name and records it as a
 * picture or an attachment row, replying with JSON. Each check fails with its own status code
 * before anything touches disk, so a rejected upload leaves no file or row behind.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 上传处理 (/Manager/upload.ashx): where the upload dialogs (filesWindow/Html5Files,
    /// GalleryWindow/Html5Gallery) post a file. The form field sessionid carries the dialog's token
    /// (ColumnTools.GetPermissionID), ddlColumns the chosen folder; query string type=picture puts
    /// the file into the picture library (tbPicture), else among the attachments (tbFiles). The file
    /// is saved under /UploadFiles/Picture/ or /UploadFiles/Files/ in the folder's directory.
    /// Answers JSON: {"id":…,"url":…} or {"error":…}.
    /// </summary>
    public class UploadHandler : IHttpHandler
    {
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            HttpRequest req = context.Request;
            context.Response.ContentType = "application/json";
            if (!ColumnTools.CheckPermissionID(req.Form["sessionid"]))
            {
                Answer(context, 403, new { error = "上传凭证无效或已过期，请重新打开上传窗口。" });
                return;
            }
            bool picture = "picture".Equals(req.QueryString["type"], StringComparison.OrdinalIgnoreCase);
            // Only the first file in the request is used; any others are ignored.
            HttpPostedFile file = req.Files.Count > 0 ? req.Files[0] : null;
            if (file == null || file.ContentLength == 0)
            {
                Answer(context, 400, new { error = "未选择上传文件。" });
                return;
            }
            string ext = Path.GetExtension(file.FileName).ToLower();
            string allowExt = UploadTools.ExtTable[picture ? "image" : "file"].ToString();
            // The allowed list is split on commas and matched exactly against the lowercased
            // extension with its dot, e.g. ".jpg"; a file without an extension is always refused.
            if (string.IsNullOrEmpty(ext) || Array.IndexOf(allowExt.Split(','), ext) == -1)
            {
                Answer(context, 400, new { error = "请选择“" + allowExt + "”后缀文件上传。" });
                return;
            }
            // ddlColumns falls back to 1 when it cannot be read as a number; the ID must still
            // exist among the columns of the chosen library.
            int columnId = ComUtls.ParseInt(req.Form["ddlColumns"], 1);
            DataRow[] columns = AdminTools.GetColumsByCacheByOrderBySID(picture ? "picture" : "files").Select("ID=" + columnId);
            if (columns.Length == 0)
            {
                Answer(context, 400, new { error = "目录不存在。" });
                return;
            }
            // The column's directory is lowercased and stripped of slashes, e.g. "News/" gives
            // /UploadFiles/Picture/news/, and the file is named by the current time to the
            // millisecond (yyyyMMddHHmmssfff) plus the extension.
            string directory = columns[0]["directory"].ToString().ToLower().Trim('/');
            string folder = (picture ? "/UploadFiles/Picture/" : "/UploadFiles/Files/") + (directory.Length > 0 ? directory + "/" : "");
            string url = folder + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ext;
            string dest = context.Server.MapPath(url);
            // CreateDirectory does nothing when the folder exists, so the first upload into a new
            // column still succeeds.
            Directory.CreateDirectory(Path.GetDirectoryName(dest));
            file.SaveAs(dest);
            // Size is read back from the saved file; pictures store bytes, attachments whole
            // kilobytes (1500 bytes becomes 1).
            int size = (int)new FileInfo(dest).Length;
            string title = Path.GetFileNameWithoutExtension(file.FileName);

            int id;
            if (picture)
            {
                id = DbSession.Default.Save(new tbPicture { ColumnID = columnId, Title = title, Path = url, ContentSize = size, Revision = 0, OrderID = 50, Enable = true, InputTime = DateTime.Now });
            }
            else
            {
                id = DbSession.Default.Save(new tbFiles { ColumnID = columnId, Title = title, Path = url, FileName = Path.GetFileName(file.FileName), Description = string.Empty, IsThumb = false, ContentSize = size / 1024, Ext = ext, UpdateTime = DateTime.Now, OrderID = 50, Enable = true, InputTime = DateTime.Now });
            }
            Answer(context, 200, new { id = id, url = url, title = title });
        }

        private static void Answer(HttpContext context, int status, object result)
        {
            // The status is set before the body is written, while headers can still change.
            context.Response.StatusCode = status;
            context.Response.Write(Newtonsoft.Json.JsonConvert.SerializeObject(result));
        }
    }
}
