// A payment gateway of the tests' own.
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace IXTEZO.Web.Tests
{
    /// <summary>A payment gateway of the tests' own on a free loopback port: "paid" to every question (Alipay notify_verify, WeChat orderquery).</summary>
    public sealed class Gateway : IDisposable
    {
        /// <summary>
        /// Serves every request on the chosen prefix until Dispose closes it.
        /// </summary>
        private readonly HttpListener listener = new HttpListener();
        public readonly string Url;

        public Gateway()
        {
            // Port 0 lets the system pick a free port. The probe then releases it so the
            // HttpListener can bind the same number.
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext c = listener.GetContext();
                        // Paths ending in "orderquery" get XML whose return, result and
                        // trade-state codes are all SUCCESS. Any other path gets the plain text
                        // "true".
                        string answer = c.Request.Url.AbsolutePath.EndsWith("orderquery")
                            ? "<xml><return_code>SUCCESS</return_code><result_code>SUCCESS</result_code><trade_state>SUCCESS</trade_state></xml>" : "true";
                        byte[] bytes = Encoding.UTF8.GetBytes(answer);
                        c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() { listener.Close(); }
    }
}
