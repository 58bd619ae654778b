using System.IO;
using System.Web.Hosting;
using IXTEZO.Web.API;

namespace IXTEZO.Web.Mobile
{
    /// <summary>手机版图片: copies of an item's pictures under /Mobile for the mobile site.</summary>
    public static partial class CreateMobile
    {
        /// <summary>Copies one of the item's gallery pictures to /Mobile{path}.</summary>
        public static void UploadFileAndSaveOthersPhoto(string columnId, ColumnType type, string path)
        {
            CopyToMobile(path);
        }

        private static void CopyToMobile(string path)
        {
            path = (path ?? string.Empty).Trim();
            if (!path.StartsWith("/") || path.Contains("..")) return;
            string source = HostingEnvironment.MapPath(path);
            if (source == null || !File.Exists(source)) return;
            string target = HostingEnvironment.MapPath("/Mobile" + path);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(source, target, true);
        }
    }
}
