using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;
using IXTEZO.Utls;
using NVEngine.Tools;

namespace IXTEZO.Web.API
{
    /// <summary>
    /// 会员同步: the site's own user-sync protocol. One XML document (root "root", one element per
    /// item of sPE_Items) is posted to each URL of the app setting API_Urls ('|'-separated; empty:
    /// this site's own /API/UserResponse.aspx), which answers the same document with status 0 (done)
    /// or 1 and a message. Items are keyed "p_" + name; the con* fields are their indexes.
    /// App settings: API_Enable, API_Key, API_Urls.
    /// </summary>
    public partial class SyncUser
    {
        private static readonly string[] Names = { "action", "address", "answer", "birthday", "city", "email", "gender", "jointime", "message", "mobile", "msn", "password", "province", "qq", "question", "savecookie", "sex", "status", "syskey", "telephone", "truename", "userip", "username", "userstatus", "zipcode" };

        public SortedList sPE_Items = new SortedList();
        public XmlDocument sMyXmlDoc = new XmlDocument();
        public List<string> errorInfor = new List<string>();
        public int conAction, conAddress, conAnswer, conBirthday, conCity, conEmail, conGender, conJointime, conMessage, conMobile, conMsn, conPassword, conProvince, conQQ, conQuestion, conSavecookie, conSex, conStatus, conSyskey, conTelephone, conTruename, conUserip, conUsername, conUserstatus, conZipcode;

        public SyncUser()
        {
            foreach (string name in Names) sPE_Items.Add("p_" + name, string.Empty);
            Func<string, int> at = n => sPE_Items.IndexOfKey("p_" + n);
            conAction = at("action"); conAddress = at("address"); conAnswer = at("answer"); conBirthday = at("birthday"); conCity = at("city");
            conEmail = at("email"); conGender = at("gender"); conJointime = at("jointime"); conMessage = at("message"); conMobile = at("mobile");
            conMsn = at("msn"); conPassword = at("password"); conProvince = at("province"); conQQ = at("qq"); conQuestion = at("question");
            conSavecookie = at("savecookie"); conSex = at("sex"); conStatus = at("status"); conSyskey = at("syskey"); conTelephone = at("telephone");
            conTruename = at("truename"); conUserip = at("userip"); conUsername = at("username"); conUserstatus = at("userstatus"); conZipcode = at("zipcode");
        }

        public bool API_Enable { get { return string.Equals(NewTools.GetAppWebConfig("API_Enable"), "true", StringComparison.OrdinalIgnoreCase); } }

        public string API_Key { get { return NewTools.GetAppWebConfig("API_Key") ?? string.Empty; } }

        /// <summary>The sync URLs (setting API_Urls; empty: this site's own API page).</summary>
        public string[] arrUrlsSP2
        {
            get
            {
                string urls = NewTools.GetAppWebConfig("API_Urls") ?? string.Empty;
                string[] list = urls.Split(new[] { '|', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(u => u.Trim()).ToArray();
                if (list.Length > 0) return list;
                Uri self = HttpContext.Current.Request.Url;
                return new[] { self.Scheme + "://" + self.Authority + "/API/UserResponse.aspx" };
            }
        }

        public bool FindError { get { return errorInfor.Count > 0; } }

        public void AddErrorString(string message) { errorInfor.Add(message); }

        /// <summary>16 characters of the MD5 (from the 9th).</summary>
        public static string ShortMD5(string text) { return StringUtls.MD5(text ?? string.Empty).Substring(8, 16); }

        public static string QS(string name) { return HttpContext.Current.Request.QueryString[name] ?? string.Empty; }

        public bool createXmlDom() { sMyXmlDoc = new XmlDocument(); return true; }

        /// <summary>The text of the item's element in the loaded document (empty when missing).</summary>
        public string getNodeText(string key)
        {
            XmlNode node = sMyXmlDoc.DocumentElement == null ? null : sMyXmlDoc.DocumentElement.SelectSingleNode(key);
            return node == null ? string.Empty : node.InnerText.Trim();
        }

        public void setNodeText(string key, string value)
        {
            sPE_Items[key] = value ?? string.Empty;
            XmlNode node = sMyXmlDoc.DocumentElement == null ? null : sMyXmlDoc.DocumentElement.SelectSingleNode(key);
            if (node != null) node.InnerText = value ?? string.Empty;
        }

        /// <summary>Builds the document from the items (a new request first empties them).</summary>
        public void prepareXML(bool isRequest)
        {
            if (isRequest)
            {
                foreach (string name in Names) sPE_Items["p_" + name] = string.Empty;
            }
            sMyXmlDoc = new XmlDocument();
            XmlElement root = sMyXmlDoc.CreateElement("root");
            sMyXmlDoc.AppendChild(root);
            for (int i = 0; i < sPE_Items.Count; i++)
            {
                XmlElement e = sMyXmlDoc.CreateElement(sPE_Items.GetKey(i).ToString());
                e.InnerText = Convert.ToString(sPE_Items.GetByIndex(i));
                root.AppendChild(e);
            }
        }

        /// <summary>Reads every item from the loaded document (all: also the ones already read).</summary>
        public void prepareData(bool all)
        {
            for (int i = 0; i < Names.Length; i++)
            {
                string key = "p_" + Names[i];
                if (all || Convert.ToString(sPE_Items[key]) == string.Empty) sPE_Items[key] = getNodeText(key);
            }
        }

        /// <summary>Gender as the site's UserSex: 1 man, 0 woman, 2 secret (the protocol carries the same digits; male/female are read too).</summary>
        public int exchangeGender(string value)
        {
            switch ((value ?? string.Empty).Trim().ToLower())
            {
                case "1": case "male": case "男": return 1;
                case "0": case "female": case "女": return 0;
                default: return 2;
            }
        }

        /// <summary>Posts the document to each sync URL; a reply with status other than 0 (or no reply) is an error.</summary>
        public void SendPost()
        {
            byte[] body = Encoding.UTF8.GetBytes(sMyXmlDoc.OuterXml);
            foreach (string url in arrUrlsSP2)
            {
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    request.Method = "POST";
                    request.ContentType = "text/xml";
                    request.Timeout = 10000;
                    using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
                    XmlDocument reply = new XmlDocument();
                    using (WebResponse response = request.GetResponse())
                    using (Stream s = response.GetResponseStream()) reply.Load(s);
                    XmlNode status = reply.DocumentElement.SelectSingleNode("p_status");
                    if (status == null || status.InnerText.Trim() != "0")
                    {
                        XmlNode message = reply.DocumentElement.SelectSingleNode("p_message");
                        AddErrorString(message == null ? "sync refused" : message.InnerText);
                    }
                }
                catch (Exception ex)
                {
                    AddErrorString(ex.Message);
                }
            }
        }

        public void WriteXml()
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "text/xml";
            response.Write(sMyXmlDoc.OuterXml);
        }

        public void WriteErrXml()
        {
            sPE_Items["p_status"] = "1";
            sPE_Items["p_message"] = errorInfor.Count > 0 ? errorInfor[0] : string.Empty;
            prepareXML(false);
            WriteXml();
        }
    }
}
