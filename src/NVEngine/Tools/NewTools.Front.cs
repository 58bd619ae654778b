namespace NVEngine.Tools
{
    public static partial class NewTools
    {
        /// <summary>A file's name without its folder and extension: the name a script or style is added under.</summary>
        public static string GetFileName(string path)
        {
            return System.IO.Path.GetFileNameWithoutExtension((path ?? string.Empty).Split('?')[0]);
        }

        /// <summary>The same as NVTools.Tools.GetScripts.</summary>
        public static string GetScripts(bool clear)
        {
            return NVTools.Tools.GetScripts(clear);
        }

        /// <summary>The same as NVTools.Tools.GetStyles.</summary>
        public static string GetStyles(bool clear)
        {
            return NVTools.Tools.GetStyles(clear);
        }
    }
}
