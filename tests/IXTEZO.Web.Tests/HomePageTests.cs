/*
 * Checks the public home page over HTTP. The page must render with the title, keywords and
 * stylesheet from the seeded settings. Once the mobile switches in Web.config are turned on, a
 * phone user agent must be redirected to the mobile domain. An unknown page must answer 404. The
 * mobile test rewrites Web.config and always writes the original text back in a finally block.
 */
using System.Net;
using System.Net.Http;
using Xunit;

namespace IXTEZO.Web.Tests
{
    /// <summary>
    /// Shares one started site with the other "site" classes, and runs one test at a time with
    /// them.
    /// </summary>
    [Collection("site")]
    public class HomePageTests
    {
        private readonly SiteFixture site;

        public HomePageTests(SiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void HomePageRendersTheIndexTemplateWithTheSiteSeo()
        {
            using (var client = site.Client())
            {
                var answer = client.GetAsync("/").Result;
                string html = answer.Content.ReadAsStringAsync().Result;
                Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
                // The title and meta come from the seeded global settings through SetColumnSeo,
                // and the style the page adds is written through the template.
                Assert.Contains("<title>企业网站</title>", html);
                Assert.Contains("content=\"企业网站,网站建设\"", html);
                Assert.Contains("/Skins/Default/index.css", html);
            }
        }

        [Fact]
        public void APhoneIsSentToTheMobileSiteWhenItIsOn()
        {
            string config = System.IO.Path.Combine(site.SiteDir, "Web.config");
            string original = System.IO.File.ReadAllText(config);
            try
            {
                // Flips two appSettings by plain text replacement. If the file's text differs,
                // nothing changes and the redirect check fails.
                site.WriteWebConfig(original
                    .Replace("key=\"MEnableMobile\" value=\"false\"", "key=\"MEnableMobile\" value=\"true\"")
                    .Replace("key=\"MSiteDomain\" value=\"\"", "key=\"MSiteDomain\" value=\"http://m.localhost/\""));
                using (var client = site.Client(followRedirects: false))
                {
                    // A user agent naming an iPhone and "Mobile" marks the request as coming from
                    // a phone.
                    client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (iPhone; CPU iPhone OS 16_0 like Mac OS X) Mobile");
                    var answer = client.GetAsync("/").Result;
                    Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
                    Assert.Equal("http://m.localhost/", answer.Headers.Location.ToString());
                }
            }
            finally
            {
                // Writes back the text read before the change, even when an assertion has failed.
                site.WriteWebConfig(original);
            }
        }

        [Fact]
        public void MissingPageAnswers404()
        {
            using (var client = site.Client())
            {
                // An unknown .aspx path must answer 404 rather than redirecting to an error page.
                Assert.Equal(HttpStatusCode.NotFound, client.GetAsync("/no-such-page.aspx").Result.StatusCode);
            }
        }
    }
}
