using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class Common
    {
        /// <summary>方案/招商加盟上传目录 (global settings UploadedFolderProject, ...Agent), ending with a slash.</summary>
        public static string UploadedFolderProject { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("UploadedFolderProject"), "/UploadFiles/Project/"); } }
        public static string UploadedFolderAgent { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("UploadedFolderAgent"), "/UploadFiles/Agent/"); } }
    }
}
