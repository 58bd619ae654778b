using System.IO;
using System.Web.Hosting;
using BlueCrystal.Data;

namespace IXTEZO.Updata
{
    /// <summary>
    /// 自动更新: brings the database up to the entities the site uses.
    /// </summary>
    public partial class AutomaticUpdata
    {
        /// <summary>
        /// Creates the database from ~/App_Data/schema.sql when its file (~/App_Data/ixtezo.db,
        /// the connection string DbConnection) is missing.
        /// </summary>
        public static void UpdataEntities()
        {
            if (File.Exists(HostingEnvironment.MapPath("~/App_Data/ixtezo.db")))
            {
                return;
            }
            DbSession.Default.Excute(File.ReadAllText(HostingEnvironment.MapPath("~/App_Data/schema.sql")));
        }
    }
}
