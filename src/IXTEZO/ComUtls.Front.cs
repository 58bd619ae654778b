using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Web;
using System.Web.Caching;
using System.Web.UI.WebControls;
using BlueCrystal.Data;

namespace IXTEZO
{
    /// <summary>
    /// 通用工具 (the members the public site's pages use): parsing, list conditions, drop-down
    /// binding, the site's cache and mail.
    /// </summary>
    public static partial class ComUtls
    {
        public static string FormatDateTime(DateTime value)
        {
            return value.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// The SQL condition of a page's list: each entry's key is "Field,type,skipvalue,operator"
        /// (type int, char or fixed), its value the operand. An entry whose value equals its skip
        /// value adds nothing; char values are quoted, fixed ones (e.g. GETDATE()) written as given.
        /// The conditions are joined with AND.
        /// </summary>
        public static string GetSQLWhere(SortedList conditions)
        {
            List<string> parts = new List<string>();
            foreach (DictionaryEntry entry in conditions)
            {
                string[] key = entry.Key.ToString().Split(',');
                string value = entry.Value == null ? string.Empty : entry.Value.ToString();
                if (key.Length < 4 || value == key[2])
                {
                    continue;
                }
                string operand;
                switch (key[1].ToLower())
                {
                    case "int":
                        operand = ParseInt(value, 0).ToString();
                        break;
                    case "fixed":
                        operand = value;
                        break;
                    default:
                        operand = "'" + value.Replace("'", "''") + "'";
                        break;
                }
                parts.Add(string.Format("[{0}] {1} {2}", key[0], key[3], operand));
            }
            return string.Join(" AND ", parts);
        }

        public static void BindDataToDropDownList(DropDownList list, DataView source, string textField, string valueField)
        {
            list.DataSource = source;
            list.DataTextField = textField;
            list.DataValueField = valueField;
            list.DataBind();
        }

        /// <summary>
        /// Sends a mail through the SMTP server of the site's settings (OConfig.SMTP), trying up to
        /// times times. On failure the errors are kept in HttpContext.Items["error"] (Exception[]).
        /// </summary>
        public static bool SendMail(string to, string subject, string body, bool isHtml, int times)
        {
            List<Exception> errors = new List<Exception>();
            for (int i = 0; i < Math.Max(1, times); i++)
            {
                try
                {
                    using (MailMessage mail = new MailMessage())
                    {
                        string sender = OConfig.SMTP.Sender;
                        mail.From = new MailAddress(sender, OConfig.SMTP.DisplayName, Encoding.UTF8);
                        mail.To.Add(to);
                        mail.Subject = subject;
                        mail.SubjectEncoding = Encoding.UTF8;
                        mail.Body = body;
                        mail.BodyEncoding = Encoding.UTF8;
                        mail.IsBodyHtml = isHtml;
                        using (SmtpClient client = new SmtpClient(OConfig.SMTP.Server, OConfig.SMTP.Port))
                        {
                            if (OConfig.SMTP.Username.Length > 0)
                            {
                                client.Credentials = new NetworkCredential(OConfig.SMTP.Username, OConfig.SMTP.Password);
                            }
                            client.Send(mail);
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    errors.Add(ex);
                }
            }
            if (HttpContext.Current != null)
            {
                HttpContext.Current.Items["error"] = errors.ToArray();
            }
            return false;
        }
    }
}
