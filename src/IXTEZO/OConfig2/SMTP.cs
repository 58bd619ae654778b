/*
 * Gives the rest of the program typed static access to site-wide settings: each property reads or
 * writes one global setting by name through NewTools.GetGlobal and NewTools.SaveGlobal, turning
 * numbers and yes/no values to and from text on the way. No field holds a value, so every read
 * goes back to NewTools and sees the latest write. ResetHeaderFooter drops application cache
 * entries under the shared key prefix. GetMunelist reads the menu file found under the
 * application's physical root.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web;
using NVEngine.Tools;
using System.Web.Hosting;

namespace IXTEZO.OConfig2
{
    /// <summary>
    /// 邮件与站点设置: the mail settings and the header and footer put around mails, kept in the
    /// application cache under keys starting CachePrefix.
    /// </summary>
    public static partial class SMTP
    {
        /// <summary>
        /// ResetHeaderFooter removes every application cache entry whose key starts with this text,
        /// so only entries that may all be dropped together should be stored under this prefix.
        /// </summary>
        public const string CachePrefix = "OConfig2.SMTP.";

        /// <summary>Drops the cached mail header and footer, so the next mail reads them again.</summary>
        public static void ResetHeaderFooter()
        {
            // Matching keys are gathered in this first loop and removed in a second one, so the
            // cache is not changed while it is being enumerated.
            List<string> keys = new List<string>();
            foreach (DictionaryEntry entry in HttpRuntime.Cache)
            {
                string key = entry.Key.ToString();
                // Every key under the prefix is removed, not only header and footer entries: a key
                // "OConfig2.SMTP.Header" goes, and so does any other key starting
                // "OConfig2.SMTP.".
                if (key.StartsWith(CachePrefix)) keys.Add(key);
            }
            foreach (string key in keys) HttpRuntime.Cache.Remove(key);
        }

        /// <summary>The short name of the company put before section names (e.g. "XX帮助中心").</summary>
        public static string ReName { get { return NewTools.GetGlobal("ReName"); } set { NewTools.SaveGlobal("ReName", value); } }

        /// <summary>The default extension tabs of a product: "title||filePath$$…" (global setting ProductShortDescExtend).</summary>
        public static string ProductShortDescExtend { get { return NewTools.GetGlobal("ProductShortDescExtend"); } }

        // 站点信息 the settings pages write (tbGlobal by name).
        public static string BaiDu { get { return NewTools.GetGlobal("BaiDu"); } set { NewTools.SaveGlobal("BaiDu", value); } }

        public static string BeiAn { get { return NewTools.GetGlobal("BeiAn"); } set { NewTools.SaveGlobal("BeiAn", value); } }

        /// <summary>
        /// Number settings are kept as text: the getter passes the stored text to ComUtls.ParseInt
        /// with 2 as the fallback argument, and the setter writes value.ToString(), so both
        /// directions use plain integer text.
        /// </summary>
        public static int BigSize { get { return ComUtls.ParseInt(NewTools.GetGlobal("BigSize"), 2); } set { NewTools.SaveGlobal("BigSize", value.ToString()); } }

        public static string BottomCode { get { return NewTools.GetGlobal("BottomCode"); } set { NewTools.SaveGlobal("BottomCode", value); } }

        public static string BottomLogo { get { return NewTools.GetGlobal("BottomLogo"); } set { NewTools.SaveGlobal("BottomLogo", value); } }

        public static int EditSize { get { return ComUtls.ParseInt(NewTools.GetGlobal("EditSize"), 2); } set { NewTools.SaveGlobal("EditSize", value.ToString()); } }

        /// <summary>
        /// Yes/no settings are written as the lowercase text "true" or "false" and read back
        /// through ComUtls.ParseBool with false passed as the fallback argument.
        /// </summary>
        public static bool Enlablelx { get { return ComUtls.ParseBool(NewTools.GetGlobal("Enlablelx"), false); } set { NewTools.SaveGlobal("Enlablelx", value ? "true" : "false"); } }

        public static string ExpressLane { get { return NewTools.GetGlobal("ExpressLane"); } set { NewTools.SaveGlobal("ExpressLane", value); } }

        public static bool ImPosition { get { return ComUtls.ParseBool(NewTools.GetGlobal("ImPosition"), false); } set { NewTools.SaveGlobal("ImPosition", value ? "true" : "false"); } }

        /// <summary>
        /// This offset passes 160 as its fallback argument, far above the fallbacks of the other
        /// number settings here (0, 1, 2 and 5).
        /// </summary>
        public static int ImTopOffSet { get { return ComUtls.ParseInt(NewTools.GetGlobal("ImTopOffSet"), 160); } set { NewTools.SaveGlobal("ImTopOffSet", value.ToString()); } }

        public static bool IsDirectorylevel { get { return ComUtls.ParseBool(NewTools.GetGlobal("IsDirectorylevel"), false); } set { NewTools.SaveGlobal("IsDirectorylevel", value ? "true" : "false"); } }

        public static bool IsOverrideManagerPath { get { return ComUtls.ParseBool(NewTools.GetGlobal("IsOverrideManagerPath"), false); } set { NewTools.SaveGlobal("IsOverrideManagerPath", value ? "true" : "false"); } }

        public static string KeFu { get { return NewTools.GetGlobal("KeFu"); } set { NewTools.SaveGlobal("KeFu", value); } }

        public static int KeyWordsSelectCount { get { return ComUtls.ParseInt(NewTools.GetGlobal("KeyWordsSelectCount"), 5); } set { NewTools.SaveGlobal("KeyWordsSelectCount", value.ToString()); } }

        public static string ManagerLogo { get { return NewTools.GetGlobal("ManagerLogo"); } set { NewTools.SaveGlobal("ManagerLogo", value); } }

        public static string OtherLinks { get { return NewTools.GetGlobal("OtherLinks"); } set { NewTools.SaveGlobal("OtherLinks", value); } }

        /// <summary>
        /// P_img_height and P_img_width pass 0 as their fallback and have setters, unlike
        /// ProjectImgHeight and ProjectImgWidth below.
        /// </summary>
        public static int P_img_height { get { return ComUtls.ParseInt(NewTools.GetGlobal("P_img_height"), 0); } set { NewTools.SaveGlobal("P_img_height", value.ToString()); } }

        public static int P_img_width { get { return ComUtls.ParseInt(NewTools.GetGlobal("P_img_width"), 0); } set { NewTools.SaveGlobal("P_img_width", value.ToString()); } }

        /// <summary>
        /// There is no setter here, so ProjectImgHeight and ProjectImgWidth are saved outside this
        /// class; reads pass 0 as the fallback.
        /// </summary>
        public static int ProjectImgHeight { get { return ComUtls.ParseInt(NewTools.GetGlobal("ProjectImgHeight"), 0); } }

        public static int ProjectImgWidth { get { return ComUtls.ParseInt(NewTools.GetGlobal("ProjectImgWidth"), 0); } }

        public static string SinaWeibo { get { return NewTools.GetGlobal("SinaWeibo"); } set { NewTools.SaveGlobal("SinaWeibo", value); } }

        /// <summary>
        /// SmallSize passes 1 as its fallback, while BigSize and EditSize pass 2.
        /// </summary>
        public static int SmallSize { get { return ComUtls.ParseInt(NewTools.GetGlobal("SmallSize"), 1); } set { NewTools.SaveGlobal("SmallSize", value.ToString()); } }

        public static string TXWeibo { get { return NewTools.GetGlobal("TXWeibo"); } set { NewTools.SaveGlobal("TXWeibo", value); } }

        public static string TongJi { get { return NewTools.GetGlobal("TongJi"); } set { NewTools.SaveGlobal("TongJi", value); } }

        public static string kefuqq { get { return NewTools.GetGlobal("kefuqq"); } set { NewTools.SaveGlobal("kefuqq", value); } }

        public static string kefuqqs { get { return NewTools.GetGlobal("kefuqqs"); } set { NewTools.SaveGlobal("kefuqqs", value); } }

        public static string kefutel { get { return NewTools.GetGlobal("kefutel"); } set { NewTools.SaveGlobal("kefutel", value); } }

        public static string leftLx { get { return NewTools.GetGlobal("leftLx"); } set { NewTools.SaveGlobal("leftLx", value); } }

        public static string lianxfangs { get { return NewTools.GetGlobal("lianxfangs"); } set { NewTools.SaveGlobal("lianxfangs", value); } }

        /// <summary>Talk99 在线客服 (global settings "Talk99.{name}").</summary>
        public static partial class Talk99
        {
            /// <summary>
            /// Talk99 settings live under names prefixed "Talk99.", so they cannot collide with the
            /// top-level names of the outer class; the enable flag uses the same "true"/"false"
            /// text as the other yes/no settings.
            /// </summary>
            public static bool IsEnableTalk99 { get { return ComUtls.ParseBool(NewTools.GetGlobal("Talk99.IsEnableTalk99"), false); } set { NewTools.SaveGlobal("Talk99.IsEnableTalk99", value ? "true" : "false"); } }
            public static string Talk99ID { get { return NewTools.GetGlobal("Talk99.Talk99ID"); } set { NewTools.SaveGlobal("Talk99.Talk99ID", value); } }
            public static string TanTouID { get { return NewTools.GetGlobal("Talk99.TanTouID"); } set { NewTools.SaveGlobal("Talk99.TanTouID", value); } }
            public static string CallPhone { get { return NewTools.GetGlobal("Talk99.CallPhone"); } set { NewTools.SaveGlobal("Talk99.CallPhone", value); } }
            public static string GroupID { get { return NewTools.GetGlobal("Talk99.GroupID"); } set { NewTools.SaveGlobal("Talk99.GroupID", value); } }
            public static string KefuID { get { return NewTools.GetGlobal("Talk99.KefuID"); } set { NewTools.SaveGlobal("Talk99.KefuID", value); } }
            public static string ImagePath { get { return NewTools.GetGlobal("Talk99.ImagePath"); } set { NewTools.SaveGlobal("Talk99.ImagePath", value); } }
        }

        /// <summary>站点地图栏目: "prodCol|newsCol|helpCol[,true]|projectCol[,true]|agentCol[,true]" (global setting SiteMapColumn).</summary>
        public static string SiteMapColumn { get { return NewTools.GetGlobal("SiteMapColumn"); } }

        /// <summary>The header and footer menu entries of /Config/Mune.xml.</summary>
        public static List<MuneXML> GetMunelist()
        {
            // The file path is the physical path of the application root with "/Config/Mune.xml"
            // appended; nothing in this method keeps the list, so each call hands the path to
            // XMLTool.ReadMune again.
            return XMLTool.ReadMune(HostingEnvironment.MapPath("/") + "/Config/Mune.xml");
        }
    }
}
