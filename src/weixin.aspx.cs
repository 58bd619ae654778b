/*
 * WeChat server endpoint. A POST must carry a signature that passes WeiXinTools.CheckSignature.
 * Its body is then parsed and the parser's reply is written. A GET with a valid signature echoes
 * echoStr back, which completes server verification. An unsigned or invalid request ends with an
 * empty response.
 */
using System;
using IXTEZO.WeiXin;

public partial class weixin : System.Web.UI.Page
{
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)this.Context.Profile); }
    } 
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
	
    protected void Page_Load(object sender, EventArgs e)
    {
        string signature = Request.QueryString["signature"];
        string timestamp = Request.QueryString["timestamp"];
        string nonce = Request.QueryString["nonce"];
        // The extra "qc" parameter is also passed into the signature check.
        string qc = Request.QueryString["qc"];
        string echoStr = Request.QueryString["echoStr"];
        if (Request.HttpMethod.ToLower()== "post")
        {
            // A missing or wrong signature ends the request with an empty body.
            if (String.IsNullOrEmpty(signature) || !WeiXinTools.CheckSignature(signature, timestamp, nonce, qc))
            {
                return;
            }
            //写入信息
            string res = ParserFactory.Parser(Request.InputStream);
            Response.Write(res);
            return;
        }

        // Either signature or timestamp is enough to try verification; a bare GET does nothing.
        if (!String.IsNullOrEmpty(signature) || !String.IsNullOrEmpty(timestamp))
        {
            if (WeiXinTools.CheckSignature(signature, timestamp, nonce, qc))
            {
                if (!String.IsNullOrEmpty(echoStr))
                {
                    Response.Write(echoStr);
                    // The response ends right after the echo, so nothing else is added to the
                    // body.
                    Response.End();
                }
            }
        }
    }
}
