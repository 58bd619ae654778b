// The back end's mobile versions of items and categories, the thumbnail batch, micro pages and
// promo pages, through HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using IXTEZO.Entities;
using Xunit;
using static IXTEZO.Web.Tests.WebForms;

namespace IXTEZO.Web.Tests
{
    /// <summary>
    /// Drives the back end's mobile editing pages through an admin HTTP client and checks what they
    /// leave behind: rows read back with raw SQL, files under the started site's folder, and pages
    /// fetched again. Each test inserts its own category and item rows with Insert, posts the
    /// WebForms page, then asserts on the saved columns, the generated mobile HTML or thumbnails,
    /// and on the file being removed along with its row. The collection gives the class its own
    /// SiteFixture.
    /// </summary>
    [CollectionDefinition("mobileadmin")]
    public class MobileAdminCollection : ICollectionFixture<SiteFixture> { }

    // A started site of their own: the thumbnail sizes and the batch rewrite app settings and every
    // product and project category's size, which other tests read.
    [Collection("mobileadmin")]
    public class MobileAdminTests
    {
        private const string Photo = "/Skins/Default/img/logo.gif";
        private readonly SiteFixture site;

        public MobileAdminTests(SiteFixture site)
        {
            this.site = site;
        }

        #region helpers
        /// <summary>
        /// Runs an INSERT and returns the highest ID of its table, taken as the third
        /// space-separated word: "INSERT INTO tbNews (Title..." splits into INSERT, INTO, tbNews,
        /// so the table name must be followed by a space.
        /// </summary>
        private int Insert(string sql)
        {
            site.Db.Excute(sql);
            return Convert.ToInt32(Cell("SELECT MAX(ID) FROM " + sql.Split(' ')[2]));
        }

        private object Cell(string sql)
        {
            return site.Db.FromSql(sql).ToDataTable().Rows[0][0];
        }

        /// <summary>
        /// The leading slash is trimmed because Path.Combine returns a rooted second argument
        /// unchanged, which would drop the site folder.
        /// </summary>
        private string SiteFile(string url)
        {
            return Path.Combine(site.SiteDir, url.TrimStart('/'));
        }
        #endregion

        [Fact]
        public void TheMobileTemplateChooserListsTheShippedMobileTemplatesOfTheTypeAsked()
        {
            // Each pair is the chooser's page parameter and the folder under Template/Mobile it
            // must list, e.g. mobilenvindextemps lists
            // /Template/Mobile/Index/Product01/index.html.
            using (var client = site.Admin())
                foreach (var page in new[] { new[] { "mobilenvtemps", "List" }, new[] { "mobilenvindextemps", "Index" }, new[] { "mobiledetailedpagetemps", "DetailedTemp" } })
                    Assert.Contains("data-name=\"Product01\" data-path=\"/Template/Mobile/" + page[1] + "/Product01/index.html\"", Get(client, "/Manager/nvtemps.aspx?type=product&page=" + page[0]));
        }

        [Fact]
        public void MobileEditorsSaveTheMobileFieldsAndRebuildTheMobilePages()
        {
            using (var client = site.Admin())
            {
                foreach (var kind in new[] { "News", "Product", "Project", "Agent" })
                {
                    // The category directory fixes the paths: for Product, dir is /html/mproduct/,
                    // FirstPage is /html/mproduct/i1.html and the mobile page is expected at
                    // /Mobile/html/mproduct/i1.html.
                    string dir = "/html/m" + kind.ToLower() + "/";
                    int column = Insert("INSERT INTO tb" + kind + "Column (ParentID, Title, Directory, Enable) VALUES (1, 'c', '" + dir + "', 1)");
                    int id = Insert("INSERT INTO tb" + kind + " (Title, ColumnID, FirstPage, DetaiPageURL, Enable) VALUES ('t', " + column + ", '" + dir + "i1.html', '" + kind + "01$$$" + kind + "01', 1)");
                    // News's editor is MobileNews_edit.aspx while the other kinds add an s, as in
                    // MobileProducts_edit.aspx.
                    string page = "/Manager/Mobile" + (kind == "News" ? "News" : kind + "s") + "_edit.aspx?oid=" + id;
                    Assert.Contains("成功", Post(client, page, "txtMobileTitle", "m-" + kind, "content_txtContent", "<p>mc</p>", "drpMAgent", "model1", "btnSave", "保存"));
                    // drpMAgent is stored as PageModel and MobilePage is FirstPage prefixed with
                    // /Mobile, so one concatenated cell checks all four columns.
                    Assert.Equal("m-" + kind + "|<p>mc</p>|model1|/Mobile" + dir + "i1.html",
                        Cell("SELECT MTitle || '|' || MContent || '|' || PageModel || '|' || MobilePage FROM tb" + kind + " WHERE ID = " + id));
                    Assert.True(File.Exists(SiteFile("/Mobile" + dir + "i1.html")), kind);
                }
                Assert.Contains("<div class=\"content\"><p>mc</p></div>", File.ReadAllText(SiteFile("/Mobile/html/mproduct/i1.html")));
                Assert.Contains("<div class=\"content\"><p>mc</p></div>", File.ReadAllText(SiteFile("/Mobile/html/mproject/i1.html")));

                // The product's page model names its mobile template.
                Directory.CreateDirectory(SiteFile("/Template/Mobile/DetailedTemp/ProductM1"));
                File.WriteAllText(SiteFile("/Template/Mobile/DetailedTemp/ProductM1/index.html"), "<p>m1 $!thisobj.MTitle</p>");
                int product = Convert.ToInt32(Cell("SELECT ID FROM tbProduct WHERE MTitle = 'm-Product'"));
                Post(client, "/Manager/MobileProducts_edit.aspx?oid=" + product, "txtMobileTitle", "m-Product", "drpMAgent", "ProductM1", "btnSave", "保存");
                // The file equals the template output, which renders $!thisobj.MTitle, so choosing
                // ProductM1 replaced the page's template.
                Assert.Equal("<p>m1 m-Product</p>", File.ReadAllText(SiteFile("/Mobile/html/mproduct/i1.html")));
            }
        }

        [Fact]
        public void CategorySizeChangeRemakesItsItemsThumbnailsAndKeepsTheMobileTemplate()
        {
            File.Copy(SiteFile(Photo), SiteFile("/UploadFiles/sized.gif"), true);
            int column = Insert("INSERT INTO tbNewsColumn (ParentID, Title, PhotoPath, Width, Height, Enable) VALUES (1, 'sized', '/UploadFiles/sized.gif', 100, 80, 1)");
            Insert("INSERT INTO tbNews (Title, ColumnID, PhotoPath, Enable) VALUES ('p', " + column + ", '" + Photo + "', 1)");
            // Thumbnails sit under /Mobile at the photo's path plus _<width>X<height>.jpg; this
            // stale 100X80 file must be gone once the size becomes 200X150.
            string old = SiteFile("/Mobile" + Photo + "_100X80.jpg");
            Directory.CreateDirectory(Path.GetDirectoryName(old));
            File.WriteAllText(old, "old");
            using (var client = site.Admin())
            {
                Assert.Contains("成功", Post(client, "/Manager/MobileNews_column_edit.aspx?oid=" + column, "ddlMShowDetail", "3",
                    "txtWidth", "200", "txtHeight", "150", "hdDefaultTemplate", "mc12", "btnSave", "保存"));
            }
            Assert.Equal("3|200|150", Cell("SELECT MShowDetail || '|' || Width || '|' || Height FROM tbNewsColumn WHERE ID = " + column));
            Assert.True(File.Exists(SiteFile("/Mobile" + Photo + "_200X150.jpg")));
            // The category's own photo, copied in above, is resized as well, not only its items'
            // photos.
            Assert.True(File.Exists(SiteFile("/Mobile/UploadFiles/sized.gif_200X150.jpg")));
            Assert.False(File.Exists(old));
            // The default mobile template is kept in App_Data/ColumnExtend.xml, not in the column
            // row.
            Assert.Contains("<DefaultMcTemplate>mc12</DefaultMcTemplate>", File.ReadAllText(SiteFile("/App_Data/ColumnExtend.xml")));
        }

        [Fact]
        public void BatchSavesTheSizesAndItsEndpointMakesThumbnailsUntilComplete()
        {
            int column = Insert("INSERT INTO tbProductColumn (ParentID, Title, Directory, Enable) VALUES (1, 'b', '/html/mb/', 1)");
            Insert("INSERT INTO tbProduct (Title, ColumnID, PhotoPath, FirstPage, Enable, ShowTime) VALUES ('b', " + column + ", '" + Photo + "', '/html/mb/b1.html', 1, '2020-01-01')");
            // Name and size pairs; each becomes a width field and a height field with the same
            // value, e.g. txtProductListW=90 and txtProductListH=90.
            var sizes = new[] { "ProductList", "90", "ProductDetail", "200", "NewsList", "70", "HelpList", "70", "AgentList", "70", "ProjectList", "80", "ProjectDetail", "210" };
            var fields = new List<string> { "btnSave", "保存并生成" };
            for (int i = 0; i < sizes.Length; i += 2)
                fields.AddRange(new[] { "txt" + sizes[i] + "W", sizes[i + 1], "txt" + sizes[i] + "H", sizes[i + 1] });
            using (var client = site.Admin())
            {
                Assert.Contains("Start();", Post(client, "/Manager/MobileBatchImg.aspx", fields.ToArray()));
                Assert.Contains("value=\"210\" name=\"txtProjectDetailH\"", Get(client, "/Manager/MobileBatchImg.aspx"));
                // The batch save writes the product list width to every product category, so none
                // may differ from 90.
                Assert.Equal(0L, Convert.ToInt64(Cell("SELECT COUNT(*) FROM tbProductColumn WHERE Width <> 90")));
                // Only the first call passes checkOneLoad=true; the following calls repeat while
                // the answer still says generation, at most 30 times, and the last answer must
                // read complete.
                string answer = Get(client, "/Manager/MobileBatchImg_exporting.aspx?ids=4,5,12,253,277&SelectCount=10&checkOneLoad=true");
                for (int i = 0; i < 30 && answer.Contains("\"State\":\"generation\""); i++)
                    answer = Get(client, "/Manager/MobileBatchImg_exporting.aspx?ids=4,5,12,253,277&SelectCount=10");
                Assert.Equal("{\"State\":\"complete\"}", answer);
            }
            Assert.True(File.Exists(SiteFile("/Mobile" + Photo + "_90X90.jpg")));
        }

        [Fact]
        public void BatchEndpointAnswersNodataWhenNoChosenSectionHasItems()
        {
            // No section in ids=999 has items, so the first call answers nodata.
            using (var client = site.Admin())
                Assert.Equal("{\"State\":\"nodata\"}", Get(client, "/Manager/MobileBatchImg_exporting.aspx?ids=999&checkOneLoad=true"));
        }

        [Fact]
        public void MicroPageIsWrittenUnderMobileWeiPageAndPurgedWithItsRow()
        {
            using (var client = site.Admin())
            {
                Assert.Contains("成功", Post(client, "/Manager/WeiPage_edit.aspx", "txtTitle", "关于12", "txtFileName", "about12", "chkHead", "on",
                    "content_txtContent", "<p width=\"600\">Hi <u>u</u></p>", "ddlRanking", "50", "chkEnable", "on", "txtInputTime", "2026-01-01", "Button1", "保存"));
                var page = site.Db.From<tbWeiPage>().Where(tbWeiPage._.Title == "关于12").ToFirst();
                // The file name gets .html under /Mobile/WeiPage/, the QR code kind is mc, and the
                // content is cleaned: the width attribute is dropped and u becomes an underlined
                // span.
                Assert.Equal("/Mobile/WeiPage/about12.html|mc|<p>Hi <span style='text-decoration:underline;'>u</span></p>", page.URL + "|" + page.QrCode + "|" + page.Content);
                var served = client.GetAsync(page.URL).Result;
                Assert.Equal("text/html", served.Content.Headers.ContentType.MediaType);
                Assert.Contains("<h1>关于12</h1>", Text(served));
                Assert.Contains("/Mobile/WeiPage/about12", Get(client, "/Manager/WeiPage.aspx"));
                site.Db.Excute("UPDATE tbWeiPage SET Enable = 0 WHERE ID = " + page.ID);
                Assert.Contains("name=\"chkEnable\" />", Get(client, "/Manager/WeiPage_edit.aspx?oid=" + page.ID));   // a disabled page opens with 启用 unticked
                // Deleting posts back LinkButton1 with the row's ID ticked in chkItem, and must
                // remove both the row and its HTML file.
                Post(client, "/Manager/WeiPage.aspx", "__EVENTTARGET", "LinkButton1", "chkItem", page.ID.ToString());
                Assert.Null(site.Db.From<tbWeiPage>().Where(tbWeiPage._.ID == page.ID).ToFirst());
                Assert.False(File.Exists(SiteFile(page.URL)));
            }
        }

        [Fact]
        public void PromoPageIsWrittenUnderSpreadAndPurgedWithItsRow()
        {
            using (var client = site.Admin())
            {
                Assert.Contains("成功", Post(client, "/Manager/vPage_edit.aspx", "txtTitle", "推广12", "txtFileName", "promo12.html", "txtDirectory", "",
                    "txtShortDesc", "d", "content_txtContent", "<p>Promo</p>", "ddlRanking", "50", "chkEnable", "on", "txtInputTime", "2026-01-01", "Button1", "保存"));
                var page = site.Db.From<tbWeiPage>().Where(tbWeiPage._.Title == "推广12").ToFirst();
                // Here the QR code kind is pc, the file name is kept as given, and ShortDesc holds
                // the description and the directory joined by $#$.
                Assert.Equal("/Spread/promo12.html|pc|d$#$/Spread/", page.URL + "|" + page.QrCode + "|" + page.ShortDesc);
                Assert.Contains("<p>Promo</p>", Get(client, page.URL));
                site.Db.Excute("UPDATE tbWeiPage SET Enable = 0 WHERE ID = " + page.ID);
                Assert.Contains("name=\"chkEnable\" />", Get(client, "/Manager/vPage_edit.aspx?oid=" + page.ID));   // a disabled page opens with 启用 unticked
                Post(client, "/Manager/vPage.aspx", "__EVENTTARGET", "LinkButton1", "chkItem", page.ID.ToString());
                Assert.Null(site.Db.From<tbWeiPage>().Where(tbWeiPage._.ID == page.ID).ToFirst());
                Assert.False(File.Exists(SiteFile(page.URL)));
            }
        }
    }
}
