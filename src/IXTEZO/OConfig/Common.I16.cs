using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class Common
    {
        /// <summary>The folder member avatars are uploaded to (global setting UploadedFolderAvatar), ending with a slash.</summary>
        public static string UploadedFolderAvatar { get { return NewTools.GetNotNullOrEmpty(NewTools.GetGlobal("UploadedFolderAvatar"), "/UploadFiles/Avatar/"); } set { NewTools.SaveGlobal("UploadedFolderAvatar", value); } }
    }
}
