using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;
using IXTEZO.Utls;
using NVEngine.Tools;

namespace IXTEZO.Web.Tools
{
    public static partial class CreateHTML
    {
        /// <summary>生成在线文档: writes the back end's online document (app setting "document") to {IsOut}document.html.</summary>
        public static void CreateDocument()
        {
            string folder = NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("IsOut"), "/Manager/");
            VirtualPathProvider files = HostingEnvironment.VirtualPathProvider;
            if (files != null && files.DirectoryExists(folder)) folder = files.GetDirectory(folder).VirtualPath;
            File.WriteAllText(IOUtls.GetMapPath(VirtualPathUtility.AppendTrailingSlash(folder) + "document.html"), NewTools.GetAppWebConfig("document"), Encoding.UTF8);
            ComUtls.RemoveCache("ShowDocument");
        }
    }
}
