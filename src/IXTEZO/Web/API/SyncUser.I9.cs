using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;
using NVEngine.Tools;

namespace IXTEZO.Web.API
{
    /// <summary>
    /// 会员同步接口: the XML the site posts to the other sites of API_Urls (and answers on
    /// /API/UserResponse.aspx) so that members are created, updated, signed in and deleted on all of them.
    /// sPE_Items holds each element's value under "p_" + element name; the con* fields are their indexes.
    /// </summary>
    public partial class SyncUser
    {
        private static readonly string[] Names = { "action", "address", "answer", "appid", "birthday", "city", "email", "gender", "jointime", "message", "mobile", "msn", "password", "province", "qq", "question", "savecookie", "sex", "status", "syskey", "telephone", "truename", "userip", "username", "userstatus", "zipcode" };

        public SortedList sPE_Items = new SortedList();
        public XmlDocument sMyXmlDoc;
        public List<string> errorInfor = new List<string>();
        public int conAction, conAddress, conAnswer, conBirthday, conCity, conEmail, conGender, conJointime, conMessage, conMobile, conMsn, conPassword,
            conProvince, conQQ, conQuestion, conSavecookie, conSex, conStatus, conSyskey, conTelephone, conTruename, conUserip, conUsername, conUserstatus, conZipcode;

        public SyncUser()
        {
            foreach (string name in Names) sPE_Items.Add("p_" + name, "");
            sPE_Items["p_appid"] = "ixtezo";
            conAction = Index("action"); conAddress = Index("address"); conAnswer = Index("answer"); conBirthday = Index("birthday");
            conCity = Index("city"); conEmail = Index("email"); conGender = Index("gender"); conJointime = Index("jointime");
            conMessage = Index("message"); conMobile = Index("mobile"); conMsn = Index("msn"); conPassword = Index("password");
            conProvince = Index("province"); conQQ = Index("qq"); conQuestion = Index("question"); conSavecookie = Index("savecookie");
            conSex = Index("sex"); conStatus = Index("status"); conSyskey = Index("syskey"); conTelephone = Index("telephone");
            conTruename = Index("truename"); conUserip = Index("userip"); conUsername = Index("username"); conUserstatus = Index("userstatus");
            conZipcode = Index("zipcode");
        }

        private int Index(string name) { return sPE_Items.IndexOfKey("p_" + name); }

        /// <summary>Whether members are synchronised (app setting API_Enable).</summary>
        public bool API_Enable { get { return ComUtls.ParseBool(NewTools.GetAppWebConfig("API_Enable"), false); } }

        /// <summary>The key the sites share (app setting API_Key).</summary>
        public string API_Key { get { return NewTools.GetAppWebConfig("API_Key"); } }

        /// <summary>The other sites' API addresses (app setting API_Urls, separated by |).</summary>
        public string[] arrUrlsSP2 { get { return NewTools.GetAppWebConfig("API_Urls").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries); } }

        public bool FindError { get { return errorInfor.Count > 0; } }

        public void AddErrorString(string message) { errorInfor.Add(message); }

        public static string QS(string name) { return HttpContext.Current.Request.QueryString[name] ?? string.Empty; }

        /// <summary>The 16-character MD5 (characters 9 to 24 of the lower-case hex digest).</summary>
        public static string ShortMD5(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""))).Replace("-", "").ToLower().Substring(8, 16);
            }
        }

        /// <summary>Gender between the protocol and tbUser.UserSex: "1" or 男 gives 1, anything else 0.</summary>
        public int exchangeGender(object value)
        {
            string v = Convert.ToString(value);
            return v == "1" || v == "男" ? 1 : 0;
        }

        public bool createXmlDom()
        {
            sMyXmlDoc = new XmlDocument();
            return true;
        }

        /// <summary>A new document &lt;root&gt; with an element per item: empty ones for a request, the items' values for an answer.</summary>
        public void prepareXML(bool isRequest)
        {
            createXmlDom();
            XmlElement root = sMyXmlDoc.CreateElement("root");
            sMyXmlDoc.AppendChild(sMyXmlDoc.CreateXmlDeclaration("1.0", "utf-8", null));
            sMyXmlDoc.AppendChild(root);
            foreach (DictionaryEntry item in sPE_Items)
            {
                XmlElement node = sMyXmlDoc.CreateElement(item.Key.ToString().Substring(2));
                string key = item.Key.ToString();
                node.InnerText = isRequest && key != "p_appid" ? "" : Convert.ToString(item.Value);
                root.AppendChild(node);
            }
        }

        /// <summary>Reads every element of the loaded document into the items (prepareData(true)).</summary>
        public void prepareData(bool fromXml)
        {
            if (!fromXml || sMyXmlDoc == null) return;
            foreach (string name in Names) sPE_Items["p_" + name] = getNodeText("p_" + name);
        }

        public void setNodeText(string key, string value)
        {
            sPE_Items[key] = value ?? "";
            XmlNode node = sMyXmlDoc.DocumentElement.SelectSingleNode(key.Substring(2));
            if (node != null) node.InnerText = value ?? "";
        }

        public string getNodeText(string key)
        {
            XmlNode node = sMyXmlDoc == null || sMyXmlDoc.DocumentElement == null ? null : sMyXmlDoc.DocumentElement.SelectSingleNode(key.Substring(2));
            return node == null ? "" : node.InnerText.Trim();
        }

        /// <summary>Posts the document to each API address; an answer whose status is not 0 (or a failed post) adds its message as an error.</summary>
        public void SendPost()
        {
            byte[] data = Encoding.UTF8.GetBytes(sMyXmlDoc.OuterXml);
            foreach (string url in arrUrlsSP2)
            {
                try
                {
                    var request = (HttpWebRequest)WebRequest.Create(url);
                    request.Method = "POST";
                    request.ContentType = "text/xml";
                    request.ContentLength = data.Length;
                    using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
                    var answer = new XmlDocument();
                    using (var response = request.GetResponse()) using (Stream s = response.GetResponseStream()) answer.Load(s);
                    XmlNode status = answer.DocumentElement.SelectSingleNode("status");
                    if (status == null || status.InnerText.Trim() != "0")
                    {
                        XmlNode message = answer.DocumentElement.SelectSingleNode("message");
                        AddErrorString(message == null ? "同步失败" : message.InnerText);
                    }
                }
                catch (Exception ex)
                {
                    AddErrorString(ex.Message);
                }
            }
        }

        /// <summary>Writes the document as the answer.</summary>
        public void WriteXml()
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "text/xml";
            response.Write(sMyXmlDoc.OuterXml);
            response.End();
        }

        /// <summary>Writes an answer with status 1 and the first error as its message.</summary>
        public void WriteErrXml()
        {
            sPE_Items["p_status"] = "1";
            sPE_Items["p_message"] = errorInfor.Count > 0 ? errorInfor[0] : "";
            prepareXML(false);
            WriteXml();
        }
    }
}
