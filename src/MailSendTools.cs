using IXTEZO;

/// <summary>邮件群发: sends one mail per address through ComUtls.SendMail (the site's SMTP settings).</summary>
public static partial class MailSendTools
{
    /// <summary>Sends the mail to each non-empty address; true when every one was sent.</summary>
    public static bool SendMails(string[] to, string subject, string body, bool isHtml, int times)
    {
        bool all = true;
        foreach (string address in to)
        {
            if (address.Trim().Length > 0 && !ComUtls.SendMail(address.Trim(), subject, body, isHtml, times))
            {
                all = false;
            }
        }
        return all;
    }
}
