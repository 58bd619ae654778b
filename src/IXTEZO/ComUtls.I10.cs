namespace IXTEZO
{
    public static partial class ComUtls
    {
        /// <summary>Sends a mail through the site's SMTP account, trying once.</summary>
        public static bool SendMail(string to, string subject, string body, bool isHtml)
        {
            return SendMail(to, subject, body, isHtml, 1);
        }
    
        /// <summary>The names of the fonts installed on this machine.</summary>
        public static System.Collections.Generic.List<string> GetInstalledFonts()
        {
            using (System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection())
            {
                return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(fonts.Families, f => f.Name));
            }
        }
    }
}
