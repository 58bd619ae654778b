// A small SMTP server on 127.0.0.1 for the mail jobs: it accepts every message and keeps its
// recipients and raw text, so a test can read what the site sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace IXTEZO.Web.Tests
{
    /// <summary>
    /// Each accepted connection is served on its own background thread, and finished messages go
    /// into one shared list that WaitFor polls. A test creates the sink, points the site at Port,
    /// and disposes it to stop accepting.
    /// </summary>
    public class SmtpSink : IDisposable
    {
        public class Mail
        {
            /// <summary>
            /// Recipients in the order their RCPT commands arrived, with the angle brackets
            /// removed.
            /// </summary>
            public List<string> To = new List<string>();
            /// <summary>
            /// Every DATA line up to the lone dot, headers included, each ended by
            /// Environment.NewLine.
            /// </summary>
            public string Text;

            /// <summary>The decoded body (base64 or quoted-printable).</summary>
            public string Body
            {
                get
                {
                    // Splits at every blank line. The first part is the header block and the rest
                    // is rejoined with single newlines, so H, blank, A, blank, B gives head H and
                    // body A newline B.
                    string[] parts = Regex.Split(Text, "\r?\n\r?\n");
                    string head = parts[0], body = string.Join("\n", parts.Skip(1));
                    // The encoding is chosen by searching the whole header block
                    // case-insensitively, and base64 is checked first. Every character outside the
                    // base64 alphabet, line breaks included, is dropped before decoding as UTF-8.
                    if (head.IndexOf("base64", StringComparison.OrdinalIgnoreCase) >= 0)
                        return Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Replace(body, "[^A-Za-z0-9+/=]", "")));
                    if (head.IndexOf("quoted-printable", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        var bytes = new List<byte>();
                        // Soft line breaks, an equals sign ending a line, are removed first so
                        // wrapped lines join up again before bytes are read.
                        body = Regex.Replace(body, "=\r?\n", "");
                        // Each =XX becomes one byte from its two hex digits, every other character
                        // is taken as its own byte, and the bytes are then read as UTF-8:
                        // caf=C3=A9 gives 63 61 66 C3 A9, which reads as café.
                        for (int i = 0; i < body.Length; i++)
                            if (body[i] == '=' && i + 2 < body.Length) { bytes.Add(Convert.ToByte(body.Substring(i + 1, 2), 16)); i += 2; }
                            else bytes.Add((byte)body[i]);
                        return Encoding.UTF8.GetString(bytes.ToArray());
                    }
                    // Any other transfer encoding returns the body as it stands.
                    return body;
                }
            }
        }

        /// <summary>
        /// Port 0 lets the system choose a free loopback port; Port reads it back after the
        /// constructor has started the listener.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Shared by every Serve thread and by WaitFor, so each access takes a lock on it.
        /// </summary>
        private readonly List<Mail> mails = new List<Mail>();

        public SmtpSink()
        {
            listener.Start();
            // A background thread, so a sink that is never disposed does not keep the test process
            // alive.
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>The first mail to the address, waiting up to 20 seconds; null when none came.</summary>
        public Mail WaitFor(string to)
        {
            // Polls every 100 ms against the wall clock. Mails are never removed, so asking twice
            // for the same address returns the same first mail.
            for (DateTime until = DateTime.Now.AddSeconds(20); DateTime.Now < until; Thread.Sleep(100))
            {
                lock (mails)
                {
                    // The recipient match is exact and case-sensitive.
                    Mail mail = mails.FirstOrDefault(m => m.To.Contains(to));
                    if (mail != null) return mail;
                }
            }
            return null;
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    // Stopping the listener in Dispose makes AcceptTcpClient throw, and the
                    // catches below end this loop quietly.
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var reader = new StreamReader(client.GetStream(), Encoding.UTF8))
            using (var writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true })
            {
                writer.WriteLine("220 sink");
                var mail = new Mail();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Only the first four characters decide the command, so RCPT TO:<x> counts as
                    // RCPT while MAIL FROM:<y> falls through to the plain 250 reply.
                    string command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                    if (command == "DATA")
                    {
                        writer.WriteLine("354 go on");
                        var text = new StringBuilder();
                        // Reads until the lone dot line or the end of the stream; the dot line
                        // itself is not stored.
                        while ((line = reader.ReadLine()) != null && line != ".")
                            text.AppendLine(line);
                        mail.Text = text.ToString();
                        // The mail is published under the lock, then a fresh one begins so a
                        // second message on the same connection collects its own recipients.
                        lock (mails) mails.Add(mail);
                        mail = new Mail();
                        writer.WriteLine("250 ok");
                    }
                    else if (command == "RCPT")
                    {
                        mail.To.Add(line.Substring(line.IndexOf('<') + 1).TrimEnd('>'));
                        writer.WriteLine("250 ok");
                    }
                    else if (command == "QUIT")
                    {
                        writer.WriteLine("221 bye");
                        return;
                    }
                    else
                    {
                        // Every other command is accepted; HELO and EHLO get the server name back.
                        writer.WriteLine(command == "EHLO" || command == "HELO" ? "250 sink" : "250 ok");
                    }
                }
            }
        }

        public void Dispose()
        {
            // Ends the accept loop, while connections already being served keep running on their
            // own threads.
            listener.Stop();
        }
    }
}
