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
    }
}
