using System;

namespace IXTEZO.WeiXin.Entityies
{
    /// <summary>
    /// 微信自定义菜单项: one button of an account's custom menu, kept in the menu file
    /// (WeiXinTools.Deserialize/SerObject). PID "0" marks a top-level item; Key holds the
    /// tbWeiXinKeyWord id of a click item, URL the address of a view item.
    /// </summary>
    [Serializable]
    public class WXMenu
    {
        public string ID { get; set; }
        public string PID { get; set; }
        public int UID { get; set; }
        public string Title { get; set; }
        /// <summary>click | view</summary>
        public string Type { get; set; }
        public string Key { get; set; }
        public string URL { get; set; }
        public int Order { get; set; }
        public int Enable { get; set; }
        /// <summary>点击次数</summary>
        public int Count { get; set; }
    }
}
