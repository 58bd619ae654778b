using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.WeiXin.Entityies;

namespace IXTEZO.WeiXin
{
    /// <summary>
    /// 微信工具: the account chosen in the back end (kept in the session), the custom-menu file
    /// (~/App_Data/WXMenu.xml), the accounts' default replies and the platform's signature check.
    /// </summary>
    public static class WeiXinTools
    {
        private const string SessionKey = "IXTEZO.WeiXinUserID";
        private static readonly object fileLock = new object();

        private static string MenuFile
        {
            get { return HttpContext.Current.Server.MapPath("~/App_Data/WXMenu.xml"); }
        }

        #region 当前帐户
        /// <summary>The account chosen in the session; without one, the newest enabled account (-1: none).</summary>
        public static int GetUserSessionid()
        {
            return ComUtls.ParseInt(GetUserSessionids(), -1);
        }

        public static string GetUserSessionids()
        {
            object id = HttpContext.Current.Session[SessionKey];
            if (id != null) return id.ToString();
            tbWeiXinUsers u = DbSession.Default.From<tbWeiXinUsers>().Where(tbWeiXinUsers._.Enable == 1)
                .OrderBy(tbWeiXinUsers._.InputTime.Desc).ToFirst();
            return u == null ? "-1" : u.ID.ToString();
        }

        /// <summary>Stores the chosen account in the session.</summary>
        public static string GetUserSessionids(string id)
        {
            HttpContext.Current.Session[SessionKey] = id;
            return id;
        }
        #endregion

        /// <summary>The account's default reply: its keyword with the lowest id (0: none).</summary>
        public static int GetDefaultKeyWord(int uid)
        {
            tbWeiXinKeyWord k = DbSession.Default.From<tbWeiXinKeyWord>().Where(tbWeiXinKeyWord._.UID == uid)
                .OrderBy(tbWeiXinKeyWord._.ID.Asc).ToFirst();
            return k == null ? 0 : k.ID;
        }

        #region 自定义菜单
        public static List<WXMenu> Deserialize()
        {
            lock (fileLock)
            {
                if (!File.Exists(MenuFile)) return new List<WXMenu>();
                using (FileStream fs = File.OpenRead(MenuFile))
                    return (List<WXMenu>)new XmlSerializer(typeof(List<WXMenu>)).Deserialize(fs);
            }
        }

        public static void SerObject(List<WXMenu> list)
        {
            lock (fileLock)
            {
                using (FileStream fs = File.Create(MenuFile))
                    new XmlSerializer(typeof(List<WXMenu>)).Serialize(fs, list);
            }
        }

        /// <summary>All menu items, in their order.</summary>
        public static List<WXMenu> GetWXMenulist()
        {
            return Deserialize().OrderBy(p => p.Order).ToList();
        }

        /// <summary>Replaces the stored item of the same ID.</summary>
        public static void UpdateMune(WXMenu menu)
        {
            List<WXMenu> list = Deserialize();
            int i = list.FindIndex(p => p.ID == menu.ID);
            if (i < 0) return;
            list[i] = menu;
            SerObject(list);
        }
        #endregion

        /// <summary>
        /// The platform's check: SHA1 of the sorted token, timestamp and nonce equals the signature.
        /// The token is that of account qc (its id), or of any enabled account when qc names none.
        /// </summary>
        public static bool CheckSignature(string signature, string timestamp, string nonce, string qc)
        {
            int id = ComUtls.ParseInt(qc, 0);
            List<tbWeiXinUsers> users = DbSession.Default.From<tbWeiXinUsers>()
                .Where(id > 0 ? tbWeiXinUsers._.ID == id : tbWeiXinUsers._.Enable == 1).ToList();
            foreach (tbWeiXinUsers u in users)
            {
                string[] arr = { u.Token ?? "", timestamp ?? "", nonce ?? "" };
                Array.Sort(arr, StringComparer.Ordinal);
                using (SHA1 sha = SHA1.Create())
                {
                    byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(string.Concat(arr)));
                    string hex = BitConverter.ToString(hash).Replace("-", "");
                    if (string.Equals(hex, signature, StringComparison.OrdinalIgnoreCase)) return true;
                }
            }
            return false;
        }

        public static void LogInfo(string title, string name, string message)
        {
            Log.Info(title + name + message);
        }
    }
}
