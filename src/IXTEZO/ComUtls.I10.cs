namespace IXTEZO
{
    public static partial class ComUtls
    {
        /// <summary>Sends a mail through the site's SMTP account, trying once.</summary>
        public static bool SendMail(string to, string subject, string body, bool isHtml)
        {
            return SendMail(to, subject, body, isHtml, 1);
        }
    }
}
