// Opening and posting back WebForms pages over HTTP, shared by the page tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;

namespace IXTEZO.Web.Tests
{
    public static class WebForms
    {
        public static string Get(HttpClient client, string path)
        {
            return Text(client.GetAsync(path).Result);
        }

        public static string Text(HttpResponseMessage answer)
        {
            return answer.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The text of the message page an answer redirects to (its Msg parameter, base64).</summary>
        public static string Msg(HttpResponseMessage answer)
        {
            Match m = Regex.Match(answer.Headers.Location == null ? "" : answer.Headers.Location.OriginalString, "Msg=([^&]*)");
            return m.Success ? Encoding.UTF8.GetString(Convert.FromBase64String(WebUtility.UrlDecode(m.Groups[1].Value))) : "";
        }

        /// <summary>Posts the form fields to the path, with the page itself as referrer (the back end refuses other sources).</summary>
        public static HttpResponseMessage Send(HttpClient client, string path, IEnumerable<KeyValuePair<string, string>> form)
        {
            string body = string.Join("&", form.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value)));
            var request = new HttpRequestMessage(HttpMethod.Post, path) { Content = new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded") };
            request.Headers.Referrer = new Uri(client.BaseAddress, path);
            return client.SendAsync(request).Result;
        }

        /// <summary>Posts the given page's hidden fields back with the fields (a field given replaces a hidden one of its name).</summary>
        public static HttpResponseMessage PostPage(HttpClient client, string path, string page, params string[] fields)
        {
            var form = Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .Cast<Match>().Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value))).ToList();
            for (int i = 0; i < fields.Length; i += 2)
                form.RemoveAll(f => f.Key == fields[i]);
            for (int i = 0; i < fields.Length; i += 2)
                form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return Send(client, path, form);
        }

        /// <summary>Opens the page, then posts its form back with the fields.</summary>
        public static HttpResponseMessage PostFor(HttpClient client, string path, params string[] fields)
        {
            return PostPage(client, path, Get(client, path), fields);
        }

        /// <summary>Opens the page, posts its form back with the fields; the answer's text.</summary>
        public static string Post(HttpClient client, string path, params string[] fields)
        {
            return Text(PostFor(client, path, fields));
        }
    }
}
