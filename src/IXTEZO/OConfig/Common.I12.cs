using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class Common
    {
        /// <summary>资讯/产品/方案/招商加盟上传目录 (global settings UploadedFolderNews, ...Product, ...Project, ...Agent), ending with a slash.</summary>
        public static string UploadedFolderNews { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("UploadedFolderNews"), "/UploadFiles/News/"); } }
        public static string UploadedFolderProduct { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("UploadedFolderProduct"), "/UploadFiles/Product/"); } }
        public static string UploadedFolderProject { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("UploadedFolderProject"), "/UploadFiles/Project/"); } }
        public static string UploadedFolderAgent { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("UploadedFolderAgent"), "/UploadFiles/Agent/"); } }
    }
}
