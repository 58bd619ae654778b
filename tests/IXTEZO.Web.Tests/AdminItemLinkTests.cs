// The back end's item and category lists link each row's mobile version and quick edit, through HTTP.
using System;
using System.Linq;
using System.Net;
using Xunit;
using static IXTEZO.Web.Tests.WebForms;

namespace IXTEZO.Web.Tests
{
    [Collection("site")]
    public class AdminItemLinkTests
    {
        private readonly SiteFixture site;

        public AdminItemLinkTests(SiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void EachListRowLinksItsMobileVersionAndQuickEditWhichOpenTheRow()
        {
            // The list, the table of its rows, then the pages each row links.
            var lists = new[]
            {
                new[] { "news.aspx", "tbNews", "MobileNews_edit" },
                new[] { "products.aspx", "tbProduct", "productModification", "MobileProducts_edit" },
                new[] { "projects.aspx", "tbProject", "ProductProjects/products_project_edit", "MobileProjects_edit" },
                new[] { "agent.aspx", "tbAgent", "agentModification", "MobileAgents_edit" },
                new[] { "news_columns.aspx", "tbNewsColumn", "MobileNews_column_edit" },
                new[] { "product_columns.aspx", "tbProductColumn", "MobileProduct_column_edit" },
                new[] { "project_column.aspx", "tbProjectColumn", "MobileProject_column_edit" },
                new[] { "help_columns.aspx", "tbHelpColumn", "MobileHelp_column_edit" },
            };
            using (var client = site.Admin())
                foreach (var list in lists)
                {
                    // The quick edits show the title, the mobile editors the mobile title, the
                    // mobile category editors the mobile template folder (TempPath's second part).
                    string mark = "link35" + list[1];
                    site.Db.Excute(list[1].EndsWith("Column")
                        ? "INSERT INTO " + list[1] + " (ParentID, Title, TempPath, Enable) VALUES (1, '" + mark + "', 'T01$$$" + mark + "', 1)"
                        : "INSERT INTO " + list[1] + " (Title, MTitle, ColumnID, FirstPage, Enable) VALUES ('" + mark + "', '" + mark + "', 1, '/html/l35/i.html', 1)");
                    int id = Convert.ToInt32(site.Db.FromSql("SELECT MAX(ID) FROM " + list[1]).ToDataTable().Rows[0][0]);
                    string rows = Get(client, "/Manager/" + list[0]);
                    foreach (string page in list.Skip(2))
                    {
                        string href = page + ".aspx?oid=" + id;
                        Assert.Contains("href=\"" + href + "\"", rows);
                        var answer = client.GetAsync("/Manager/" + href).Result;
                        Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
                        Assert.Contains(mark, Text(answer));
                    }
                }
        }
    }
}
