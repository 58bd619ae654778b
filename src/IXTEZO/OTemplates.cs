using System.IO;
using System.Web.Hosting;

namespace IXTEZO
{
    /// <summary>
    /// 邮件模板: the bodies of the mails the site sends, kept as files ~/Config/MailTemplates/{name}.html
    /// with {placeholders} the sender fills in.
    /// </summary>
    public static partial class OTemplates
    {
        /// <summary>The mail to a franchise applicant.</summary>
        public static string AgencyApplication
        {
            get { return MailTemplate("AgencyApplication"); }
        }

        private static string MailTemplate(string name)
        {
            string file = HostingEnvironment.MapPath("~/Config/MailTemplates/" + name + ".html");
            return File.Exists(file) ? File.ReadAllText(file) : string.Empty;
        }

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
