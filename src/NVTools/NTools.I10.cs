using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Hosting;

namespace NVTools
{
    public static partial class NTools
    {
        /// <summary>
        /// The templates of a folder (each subfolder holding an index page), for the template chooser:
        /// its name with a table of Name, Path (its index page) and Src (a picture in it whose name holds "small").
        /// The list is cached for a minute under the key.
        /// </summary>
        public static List<KeyValuePair<string, Hashtable>> GetTemps(string key, string folder, string type)
        {
            List<KeyValuePair<string, Hashtable>> list = IXTEZO.ComUtls.GetCache(key) as List<KeyValuePair<string, Hashtable>>;
            if (list != null) return list;
            list = new List<KeyValuePair<string, Hashtable>>();
            VirtualPathProvider files = HostingEnvironment.VirtualPathProvider;
            if (files.DirectoryExists(folder)) folder = files.GetDirectory(folder).VirtualPath.TrimEnd('/');
            string path = HostingEnvironment.MapPath(folder);
            if (Directory.Exists(path))
            {
                foreach (string dir in Directory.GetDirectories(path).OrderBy(d => d))
                {
                    string name = Path.GetFileName(dir);
                    string index = Directory.GetFiles(dir, "index.*").FirstOrDefault();
                    if (index == null) continue;
                    string small = Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileName(f).ToLower().Contains("small"));
                    list.Add(new KeyValuePair<string, Hashtable>(name, new Hashtable
                    {
                        { "Name", name }, { "Type", type }, { "Path", folder + "/" + name + "/" + Path.GetFileName(index) },
                        { "Src", small == null ? string.Empty : folder + "/" + name + "/" + Path.GetFileName(small) }
                    }));
                }
            }
            IXTEZO.ComUtls.AddCache(key, list, System.DateTime.Now.AddMinutes(1));
            return list;
        }
    
        /// <summary>
        /// The template market's type for a template page of a column type: the type's name (news, product, ...),
        /// with "mobile" before it for the mobile pages and "index" or "detail" after it for centre and detail pages.
        /// </summary>
        public static void GetTemplateByPage(string page, IXTEZO.Web.API.ColumnType type, int level, ref string types)
        {
            page = (page ?? string.Empty).ToLower();
            string name = type.ToString().ToLower();
            if (page.EndsWith("indextemps")) name += "index";
            else if (page.EndsWith("detailedpagetemps")) name += "detail";
            types = (page.StartsWith("mobile") ? "mobile" : string.Empty) + name;
        }
}
}
