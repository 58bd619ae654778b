// The back end's attachments and picture library through HTTP: folders made in the upload dialogs,
// uploads through /Manager/upload.ashx and the attachment editor, the pickers, resizing and deleting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using IXTEZO.Entities;
using Newtonsoft.Json.Linq;
using Xunit;
using static IXTEZO.Web.Tests.WebForms;

namespace IXTEZO.Web.Tests
{
    /// <summary>
    /// Classes in xUnit's "site" collection, FrontNavigationTests among them, share one SiteFixture
    /// instance and run one at a time. So the folders, rows and files one test makes are still
    /// there for the next.
    /// </summary>
    [Collection("site")]
    public class FilesAdminTests
    {
        private readonly SiteFixture site;

        public FilesAdminTests(SiteFixture site)
        {
            this.site = site;
        }

        #region helpers
        /// <summary>
        /// Collects the hidden inputs whose names start with two underscores, which is how ASP.NET
        /// WebForms names its postback state such as __VIEWSTATE. The pattern needs the attributes
        /// in the order name, id, value. Values are HTML-decoded so they go back as the page
        /// received them, and a list is returned so Post can replace entries.
        /// </summary>
        private static List<KeyValuePair<string, string>> Hidden(string page)
        {
            return Regex.Matches(page, "<input type=\"hidden\" name=\"(__[^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .Cast<Match>().Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value))).ToList();
        }

        /// <summary>Opens the page, then posts its form to its action (where a dialog was transferred to another page) with the fields (and the page as referrer).</summary>
        private string Post(HttpClient client, string path, params string[] fields)
        {
            string page = Get(client, path);
            var form = Hidden(page);
            // Fields come as name/value pairs, so fields[i] is a name and fields[i + 1] its value,
            // and an odd count throws. An existing entry of that name is removed first, which is
            // how a given __EVENTTARGET replaces the page's own empty one.
            for (int i = 0; i < fields.Length; i += 2)
            {
                form.RemoveAll(f => f.Key == fields[i]);
                form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            }
            // The action is HTML-decoded, since a query in it arrives with &amp;. A rooted action
            // is used as is and a relative one is put under /Manager/, e.g.
            // "GalleryWindow.aspx?x=1" posts to /Manager/GalleryWindow.aspx?x=1. Without an action
            // the opened path is kept.
            string action = WebUtility.HtmlDecode(Regex.Match(page, "<form method=\"post\" action=\"([^\"]+)\"").Groups[1].Value);
            if (action.Length > 0) path = action.StartsWith("/") ? action : "/Manager/" + action;
            var request = new HttpRequestMessage(HttpMethod.Post, path) { Content = new FormUrlEncodedContent(form) };
            // The Referer is built from the path after that change, so it names the action page
            // rather than the page first opened.
            request.Headers.Referrer = new Uri(site.BaseUrl + path);
            return client.SendAsync(request).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The upload token the dialog hands to its uploader.</summary>
        private static string Token(HttpClient client, string dialog)
        {
            // Reads the value of the dialog's sessionid input and HTML-decodes it.
            return WebUtility.HtmlDecode(Regex.Match(Get(client, dialog), "name=\"sessionid\" value=\"([^\"]*)\"").Groups[1].Value);
        }

        /// <summary>
        /// Builds the multipart form upload.ashx reads: sessionid only when a token is given,
        /// ddlColumns with the target column ID, and the bytes under "file" with the given file
        /// name, whose extension decides acceptance. type "picture" adds ?type=picture for the
        /// picture library, and null leaves the query off for ordinary files. It posts through
        /// site.Client(), not the admin client the token was read with.
        /// </summary>
        private HttpResponseMessage Upload(string type, string token, int column, string name, byte[] bytes)
        {
            var content = new MultipartFormDataContent();
            if (token != null) content.Add(new StringContent(token), "sessionid");
            content.Add(new StringContent(column.ToString()), "ddlColumns");
            content.Add(new ByteArrayContent(bytes), "file", name);
            return site.Client().PostAsync("/Manager/upload.ashx" + (type == null ? "" : "?type=" + type), content).Result;
        }

        /// <summary>A 24-bit BMP picture of the size.</summary>
        private static byte[] Bmp(int width, int height)
        {
            // Each row of 24-bit pixels is padded up to a multiple of four bytes. Width 40 gives
            // 120, already aligned, so 40×30 is 54 + 120 × 30 = 3654 bytes; width 41 gives 123,
            // plus 3 is 126, masked down to 124. The 54 is the 14-byte file header plus the
            // 40-byte info header.
            int stride = (width * 3 + 3) & ~3, size = 54 + stride * height;
            var b = new byte[size];
            // Header fields: signature "BM", file size at offset 2, pixel data offset at 10, info
            // header size at 14, width and height at 18 and 22, one plane at 26 and 24 bits per
            // pixel at 28. BitConverter writes in machine byte order, which is little-endian on
            // x86 and x64 as BMP expects.
            b[0] = (byte)'B'; b[1] = (byte)'M';
            BitConverter.GetBytes(size).CopyTo(b, 2);
            BitConverter.GetBytes(54).CopyTo(b, 10);
            BitConverter.GetBytes(40).CopyTo(b, 14);
            BitConverter.GetBytes(width).CopyTo(b, 18);
            BitConverter.GetBytes(height).CopyTo(b, 22);
            b[26] = 1; b[28] = 24;
            // Pixel bytes take the wrapping pattern i * 7, so the picture is not one flat colour.
            for (int i = 54; i < size; i++) b[i] = (byte)(i * 7);
            return b;
        }

        private string Disk(string url)
        {
            // The leading slash is trimmed because Path.Combine returns a rooted second argument
            // unchanged and would drop SiteDir. E.g. "/UploadFiles/Files/ht/x.pdf" maps to
            // SiteDir\UploadFiles\Files\ht\x.pdf.
            return Path.Combine(site.SiteDir, url.TrimStart('/'));
        }
        #endregion

        [Fact]
        public void DialogsCreateFoldersNamedByPinyin()
        {
            var client = site.Admin();
            // Each dialog is posted with btnCreate under parent column 1 (ddlColumns01) and a
            // Chinese title, and the page it answers with must hold its success text.
            Assert.Contains("保存成功", Post(client, "/Manager/filesWindow.aspx", "ddlColumns01", "1", "txtTitle", "资料", "btnCreate", "新建目录"));
            Assert.Contains("保存成功", Post(client, "/Manager/GalleryWindow.aspx", "ddlColumns01", "1", "txtTitle", "测试", "btnCreate", "新建目录"));
            var files = site.Db.From<tbFilesColumn>().Where(tbFilesColumn._.Title == "资料").ToFirst();
            var pictures = site.Db.From<tbPictureColumn>().Where(tbPictureColumn._.Title == "测试").ToFirst();
            // A folder's Path is the upper-case pinyin initials of its title: 资料 (zi liao) gives
            // ZL and 测试 (ce shi) gives CS.
            Assert.Equal("ZL", files.Path);
            Assert.Equal("CS", pictures.Path);
            // The dialogs' column pickers list the folder with its ID as value and its directory
            // in lower case.
            Assert.Contains("value=\"" + files.ID + "\" directory=\"zl\"", Get(client, "/Manager/filesWindow.aspx?max=5"));
            Assert.Contains("value=\"" + pictures.ID + "\" directory=\"cs\"", Get(client, "/Manager/GalleryWindow.aspx"));
        }

        [Fact]
        public void UploadedFilesLandInTheirFolderAreListedAndDeleted()
        {
            var client = site.Admin();
            // Made like the folders above: 合同 (he tong) gives ht and 产品图 (chan pin tu) gives cpt.
            Post(client, "/Manager/filesWindow.aspx", "ddlColumns01", "1", "txtTitle", "合同", "btnCreate", "新建目录");
            Post(client, "/Manager/GalleryWindow.aspx", "ddlColumns01", "1", "txtTitle", "产品图", "btnCreate", "新建目录");
            int fileColumn = site.Db.From<tbFilesColumn>().Where(tbFilesColumn._.Title == "合同").ToFirst().ID;
            int pictureColumn = site.Db.From<tbPictureColumn>().Where(tbPictureColumn._.Title == "产品图").ToFirst().ID;

            // The answers are JSON holding the saved file's url, and its id, as the resize test
            // reads it. The PDF goes to the files library with no type and the BMP to the picture
            // library with type=picture.
            var file = JObject.Parse(Upload(null, Token(client, "/Manager/filesWindow.aspx"), fileColumn, "contract11.pdf", Encoding.ASCII.GetBytes("%PDF-1.4 eleven")).Content.ReadAsStringAsync().Result);
            var picture = JObject.Parse(Upload("picture", Token(client, "/Manager/GalleryWindow.aspx"), pictureColumn, "shot11.bmp", Bmp(40, 30)).Content.ReadAsStringAsync().Result);
            string fileUrl = (string)file["url"], pictureUrl = (string)picture["url"];
            // Uploads land under /UploadFiles/Files/ or /UploadFiles/Picture/ in the lower-case
            // folder of their column.
            Assert.StartsWith("/UploadFiles/Files/ht/", fileUrl);
            Assert.StartsWith("/UploadFiles/Picture/cpt/", pictureUrl);
            Assert.True(File.Exists(Disk(fileUrl)));
            Assert.True(File.Exists(Disk(pictureUrl)));
            // The files row is found by its Path, which equals the returned url; the picture's
            // column is read through the VW_Picture view as a DataTable.
            var row = site.Db.From<tbFiles>().Where(tbFiles._.Path == fileUrl).ToFirst();
            Assert.Equal(".pdf", row.Ext);
            Assert.Equal(fileColumn, row.ColumnID);
            Assert.Equal(pictureColumn, Convert.ToInt32(site.Db.From<VW_Picture>().Where(VW_Picture._.Path == pictureUrl).ToDataTable().Rows[0]["ColumnID"]));

            // Both pickers and the file list must already show the new urls.
            Assert.Contains(fileUrl, Get(client, "/Manager/searchFiles.aspx"));
            Assert.Contains(pictureUrl, Get(client, "/Manager/SearchImages.aspx"));
            Assert.Contains(fileUrl, Get(client, "/Manager/files.aspx"));

            // __EVENTTARGET LinkDel raises the list's delete link, with chkItem carrying the
            // checked row ID. Both the file on disk and its row must then be gone.
            Post(client, "/Manager/files.aspx", "__EVENTTARGET", "LinkDel", "chkItem", row.ID.ToString());
            Assert.False(File.Exists(Disk(fileUrl)));
            Assert.Equal(0, site.Db.Count<tbFiles>(tbFiles._.ID == row.ID));
        }

        [Fact]
        public void AttachmentEditorSavesAnUploadedFile()
        {
            var client = site.Admin();
            string page = Get(client, "/Manager/files_edit.aspx");
            var content = new MultipartFormDataContent();
            // The editor takes an upload, so its form goes as multipart: first its hidden WebForms
            // fields, then the named fields, then the file under fu1.
            foreach (var f in Hidden(page)) content.Add(new StringContent(f.Value), f.Key);
            // The flat array is paired by index: Select numbers each string and i / 2 puts entries
            // 0 and 1 in group 0, 2 and 3 in group 1, and so on. Each group's first string is the
            // field name and its last the value, e.g. txtTitle = 说明书11.
            foreach (var f in new[] { "txtTitle", "说明书11", "ddlColumns", "1", "txtShortDesc", "手册", "ddlRanking", "50", "txtInputTime", "2026-01-02 03:04:05", "Button1", "保存" }.Select((v, i) => new { v, i }).GroupBy(x => x.i / 2))
                content.Add(new StringContent(f.Last().v), f.First().v);
            content.Add(new ByteArrayContent(Encoding.ASCII.GetBytes("%PDF-1.4 manual")), "fu1", "manual.pdf");
            var request = new HttpRequestMessage(HttpMethod.Post, "/Manager/files_edit.aspx") { Content = content };
            request.Headers.Referrer = new Uri(site.BaseUrl + "/Manager/files_edit.aspx");
            // Only what the save leaves behind is checked, so the answer is waited for and
            // dropped.
            client.SendAsync(request).Wait();
            var row = site.Db.From<tbFiles>().Where(tbFiles._.Title == "说明书11").ToFirst();
            Assert.Equal(".pdf", row.Ext);
            // A file saved from the editor goes straight into /UploadFiles/Files/ under a 17-digit
            // name with its own extension, not into a column folder.
            Assert.Matches("^/UploadFiles/Files/\\d{17}\\.pdf$", row.Path);
            Assert.True(File.Exists(Disk(row.Path)));
        }

        [Fact]
        public void PictureLibraryResizesAndDeletesPictures()
        {
            var client = site.Admin();
            // A 1200×60 BMP goes into picture column 1; the answer gives both the row ID and the
            // url.
            var answer = JObject.Parse(Upload("picture", Token(client, "/Manager/GalleryWindow.aspx"), 1, "wide11.bmp", Bmp(1200, 60)).Content.ReadAsStringAsync().Result);
            int id = (int)answer["id"];
            string url = (string)answer["url"];
            // LinkCompress with qt 800 rewrites the checked picture in place. The new width is
            // read from the BMP header at offset 18, the row's Revision must become 1 and its
            // ContentSize must equal the new byte count.
            Post(client, "/Manager/picture.aspx", "__EVENTTARGET", "LinkCompress", "chkItem", id.ToString(), "qt", "800");
            var row = site.Db.From<VW_Picture>().Where(VW_Picture._.ID == id).ToDataTable().Rows[0];
            byte[] bytes = File.ReadAllBytes(Disk(url));
            Assert.Equal(803, BitConverter.ToInt32(bytes, 18));
            Assert.Equal(1, Convert.ToInt32(row["Revision"]));
            Assert.Equal(bytes.Length, Convert.ToInt32(row["ContentSize"]));

            // Deleting goes through the same postback pattern as in files.aspx, and it removes
            // both the file and the row.
            Post(client, "/Manager/picture.aspx", "__EVENTTARGET", "LinkDel", "chkItem", id.ToString());
            Assert.False(File.Exists(Disk(url)));
            Assert.Equal(0, site.Db.Count<VW_Picture>(VW_Picture._.ID == id));
        }

        [Fact]
        public void UploadWithoutAValidTokenOrAllowedTypeIsRefused()
        {
            var client = site.Admin();
            string token = Token(client, "/Manager/filesWindow.aspx");
            // The row count is taken once before the four refused uploads and must be the same
            // after them.
            int before = site.Db.Count<tbFiles>(null);
            // Missing tokens, and tokens with their first four characters dropped, get 403. A
            // valid token with an .exe name, or with a .pdf sent as a picture, gets 400.
            Assert.Equal(HttpStatusCode.Forbidden, Upload(null, null, 1, "a.pdf", new byte[] { 1 }).StatusCode);
            Assert.Equal(HttpStatusCode.Forbidden, Upload(null, token.Substring(4), 1, "a.pdf", new byte[] { 1 }).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, Upload(null, token, 1, "a.exe", new byte[] { 1 }).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, Upload("picture", token, 1, "a.pdf", new byte[] { 1 }).StatusCode);
            Assert.Equal(before, site.Db.Count<tbFiles>(null));
        }
    }
}
