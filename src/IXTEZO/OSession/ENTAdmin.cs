using System;
using System.Collections.Generic;

namespace IXTEZO.OSession
{
    /// <summary>
    /// 当前管理员: the signed-in administrator as the back end sees him: his account and the menu
    /// rights he holds ("menuID-code" items of tbAdmin.Authority).
    /// </summary>
    public class ENTAdmin
    {
        public int ID { get; set; }
        public string UserName { get; set; }
        public string ChnName { get; set; }
        public string UserPassword { get; set; }
        public bool isSystem { get; set; }
        public DateTime LastLogin { get; set; }
        public string LastIP { get; set; }
        public List<string> PermissionIDS { get; set; }

        /// <summary>The product model the back end runs as: menus are shown whose ModelType holds it
        /// (app setting CurrentAuth, default "1").</summary>
        public string CurrentAuth
        {
            get { return NVEngine.Tools.NewTools.GetNotNullOrEmpty(NVEngine.Tools.NewTools.GetAppWebConfig("CurrentAuth"), "1"); }
        }
    }
}
