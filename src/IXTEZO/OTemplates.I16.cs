namespace IXTEZO
{
    public static partial class OTemplates
    {
        /// <summary>The mail with the link that sets a new password ({site_domain} {site_name} {time} {link}).</summary>
        public static string ResetPasswordByMailNotify
        {
            get { return MailTemplate("ResetPasswordByMailNotify"); }
        }

        /// <summary>The mail with the new password set by the security question ({site_domain} {site_name} {time} {new_pin} {ip} {username} {email}).</summary>
        public static string FindingPinNotify
        {
            get { return MailTemplate("FindingPinNotify"); }
        }
    }
}
