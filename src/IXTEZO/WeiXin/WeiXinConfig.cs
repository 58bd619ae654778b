namespace IXTEZO.WeiXin
{
    /// <summary>微信模块的版本限制</summary>
    public static class WeiXinConfig
    {
        /// <summary>可添加的公众帐号数 (-1: 不限). This edition allows one account.</summary>
        public const int AddUserCount = 1;
    }
}
