// IsWebUploader for the back end's home page (home.aspx?t=config), while ColumnTools.cs is not in
// the build yet; ColumnTools.cs holds the same member, so this file goes once that one is built.
using System.IO;
using IXTEZO.Utls;

public partial class ColumnTools
{
    private static bool? _IsWebUploader = null;

    /// <summary>Whether the HTML5 uploader is used: app setting IsWebUploader when set, else whether
    /// html5gallery.aspx is in the back end's folder.</summary>
    public static bool IsWebUploader
    {
        get
        {
            if (_IsWebUploader == null)
            {
                string isWebUploader = NVEngine.Tools.NewTools.GetAppWebConfig("IsWebUploader", false);
                if (string.IsNullOrEmpty(isWebUploader))
                {
                    string overridemanagerpath = NVEngine.Tools.NewTools.GetAppWebConfig("overridemanagerpath");
                    _IsWebUploader = File.Exists(IOUtls.GetMapPath("/" + overridemanagerpath.Trim('/') + "/html5gallery.aspx"));
                }
                else
                {
                    _IsWebUploader = isWebUploader.Equals("true");
                }
            }
            return (bool)_IsWebUploader;
        }
    }
}
