using System.Net;
using System.Net.Http;
using Xunit;

namespace IXTEZO.Web.Tests
{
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
        public void MissingPageAnswers404()
        {
            using (var client = site.Client())
            {
                Assert.Equal(HttpStatusCode.NotFound, client.GetAsync("/no-such-page.aspx").Result.StatusCode);
            }
        }
    }
}
