namespace NVEngine.Tools
{
    public static partial class NewTools
    {
        /// <summary>A setting of the mobile site (kept with the global settings), or "" when it is not set.</summary>
        public static string GetMobileGlobal(string key)
        {
            return GetGlobal(key);
        }
    }
}
