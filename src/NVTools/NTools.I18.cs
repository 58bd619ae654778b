using IXTEZO.Web.API;

namespace NVTools
{
    public static partial class NTools
    {
        /// <summary>
        /// 手机版中心页模板: {temppath}/Mobile/Index/{Section}{NN}/index.html, NN the preview number
        /// when that template exists, else 01.
        /// </summary>
        public static string GetMobileIndexTempPath(ColumnType type, string preview)
        {
            string section = Tools.GetSection(type).ToString();
            string path = TempFile("Mobile/Index", TempName(section, preview));
            return Exists(path) ? path : TempFile("Mobile/Index", section + "01");
        }

        /// <summary>
        /// 手机版列表页模板: {temppath}/Mobile/List/{Section}{NN}/index.html, NN the preview number
        /// when that template exists, else 01.
        /// </summary>
        public static string GetMobileColumnTempPath(string sid, ColumnType type, string preview)
        {
            string section = Tools.GetSection(type).ToString();
            string path = TempFile("Mobile/List", TempName(section, preview));
            return Exists(path) ? path : TempFile("Mobile/List", section + "01");
        }
    }
}
