// The back end's products and projects: comments, attribute definitions, categories and items,
// through HTTP.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using IXTEZO.Entities;
using Xunit;
using static IXTEZO.Web.Tests.WebForms;

namespace IXTEZO.Web.Tests
{
    /// <summary>
    /// Shares the collection, and so the one site and database, with the other back-end tests; each
    /// test marks its rows with titles or user names of its own.
    /// </summary>
    [Collection("site")]
    public class CatalogueAdminTests
    {
        private readonly SiteFixture site;

        public CatalogueAdminTests(SiteFixture site)
        {
            this.site = site;
        }

        #region helpers
        /// <summary>
        /// Seeds a disabled comment of the given kind straight into the table, with empty text for
        /// the columns an editor would fill, and gives back its ID; the lookup by content needs
        /// that content unique in the shared database.
        /// </summary>
        private int AddComment(int columnId, string user, string content, int points)
        {
            site.Db.Save(new tbComment { ColumnID = columnId, UserName = user, Content = content, Integral = points, Enable = false, Title = "", LastIP = "", FeedBack = "" });
            return site.Db.From<tbComment>().Where(tbComment._.Content == content).ToFirst().ID;
        }
        /// <summary>Adds a product attribute through its editor (which also empties the cached attribute trees) and gives its ID.</summary>
        private int AddAttribute(HttpClient client, string title, string control, params string[] items)
        {
            // ctype is posted as "Is" plus the control name, e.g. "IsTextBox", from which the
            // editor sets the control type.
            var fields = new List<string> { "txtTitle", title, "ctype", "Is" + control, "btnSave", "保存" };
            // Every option goes with an empty itemID, which marks it as new; the editor pairs item
            // and itemID fields by position, as AttributeOptionsAreAddedRenamedAndDropped shows.
            foreach (string item in items) fields.AddRange(new[] { "item", item, "itemID", "" });
            // The answer is not checked; a failed save shows up when the lookup below finds no
            // row.
            Post(client, "/Manager/product_attribute_edit.aspx", fields.ToArray());
            return site.Db.From<tbProductAttributeColumn>().Where(tbProductAttributeColumn._.Title == title).ToFirst().ID;
        }
        #endregion

        [Fact]
        public void ACommentGetsItsReplyInTheEditor()
        {
            // A comment of kind 1 with no user name and no points.
            int id = AddComment(1, "", "评论6b", 0);
            using (var client = site.Admin())
            {
                // The reply posted in txtFeedBack is stored in the FeedBack column.
                Post(client, "/Manager/ProductComment/product_comment_edit.aspx?oid=" + id, "txtSubjectID", "0", "txtContent", "评论6b", "txtFeedBack", "谢谢", "chkEnable", "on", "btnSave", "保存");
                Assert.Equal("谢谢", site.Db.From<tbComment>().Where(tbComment._.ID == id).ToFirst().FeedBack);
            }
        }

        [Fact]
        public void ANewEnabledCommentSavedInAnEditorAwardsItsPoints()
        {
            using (var client = site.Admin())
            {
                // The same check runs against each comment editor in turn.
                foreach (string page in new[] { "news_comment_edit", "project_commend_edit", "ProductComment/product_comment_edit", "help_comment_edit", "download_comment_edit", "agent_comment_edit" })
                {
                    // A fresh name of eight hex digits from a new GUID keeps each round's user
                    // apart from other rounds and tests.
                    string u = "w" + Guid.NewGuid().ToString("N").Substring(0, 8);
                    site.Db.Save(new tbUser { UserName = u, UserWealth = 1 });
                    Post(client, "/Manager/" + page + ".aspx", "txtSubjectID", "0", "txtUserName", u, "txtIntegral", "4", "txtContent", "c " + u, "ddlRanking", "50",
                        "txtInputTime", "2026-01-01", "chkEnable", "on", "btnSave", "保存");
                    // A new, enabled comment worth 4 points raises the writer's wealth from 1 to
                    // 5, so each editor adds the points once on saving.
                    Assert.Equal(5, site.Db.From<tbUser>().Where(tbUser._.UserName == u).ToFirst().UserWealth);
                }
            }
        }

        [Fact]
        public void EnablingTickedCommentsAwardsPointsPastOneWithoutAUserName()
        {
            using (var client = site.Admin())
            {
                // Each list page is paired with the comment kind it shows.
                foreach (var page in new[] { Tuple.Create("download_comment", 6), Tuple.Create("help_comment", 5), Tuple.Create("project_comment", 3) })
                {
                    string[] users = { "e" + Guid.NewGuid().ToString("N").Substring(0, 8), "e" + Guid.NewGuid().ToString("N").Substring(0, 8) };
                    foreach (string u in users) site.Db.Save(new tbUser { UserName = u, UserWealth = 1 });
                    // Three comments, all worth 4, are ticked in this order: one by the first
                    // user, one with no user name, one by the second user.
                    string ids = string.Join(",", AddComment(page.Item2, users[0], "c " + users[0], 4), AddComment(page.Item2, "", "c0 " + users[0], 4), AddComment(page.Item2, users[1], "c " + users[1], 4));
                    // Enabling all three in one postback must go on past the nameless comment:
                    // both named writers end at 1 + 4 = 5.
                    Post(client, "/Manager/" + page.Item1 + ".aspx", "__EVENTTARGET", "lnkBtnEnable", "chkItem", ids);
                    foreach (string u in users)
                        Assert.Equal(5, site.Db.From<tbUser>().Where(tbUser._.UserName == u).ToFirst().UserWealth);
                }
            }
        }

        [Fact]
        public void PurgingWithNothingTickedDeletesNothing()
        {
            using (var client = site.Admin())
            {
                // Each entry names a list page, its delete or purge link button and its table,
                // split on spaces; vPage and WeiPage share tbWeiPage, but their markers differ by
                // page name.
                foreach (string[] page in new[] { "products LinkButton9 tbProduct", "news lnkBtnDel tbNews", "agent LinkButton9 tbAgent", "projects LinkButton9 tbProject",
                    "help lnkBtnDel tbHelp", "downloads lnkBtnPurge tbDownload", "vPage LinkButton1 tbWeiPage", "WeiPage LinkButton1 tbWeiPage" }.Select(p => p.Split(' ')))
                {
                    // A marker row is inserted with raw SQL so the count below can show that it
                    // survives.
                    site.Db.Excute("INSERT INTO " + page[2] + " (Title) VALUES ('留6" + page[0] + "')");
                    // The button is posted with no chkItem field at all; PostFor gives the whole
                    // response so its status code can be checked.
                    var answer = PostFor(client, "/Manager/" + page[0] + ".aspx", "__EVENTTARGET", page[1]);
                    Assert.True(answer.StatusCode == HttpStatusCode.OK, page[0] + ": " + answer.StatusCode);
                    // The marker must still be there exactly once; the count goes through Int64
                    // because the scalar's type depends on the database driver.
                    Assert.Equal(1L, Convert.ToInt64(site.Db.FromSql("SELECT COUNT(*) FROM " + page[2] + " WHERE Title = '留6" + page[0] + "'").ToScalar()));
                }
            }
        }

        [Fact]
        public void AttributeOptionsAreAddedRenamedAndDropped()
        {
            using (var client = site.Admin())
            {
                // Two new options, each with an empty itemID; ctype IsDropDownList is stored as
                // "dropdownlist".
                Post(client, "/Manager/product_attribute_edit.aspx", "txtTitle", "颜色6", "ctype", "IsDropDownList", "item", "红", "item", "蓝", "itemID", "", "itemID", "", "btnSave", "保存");
                var attr = site.Db.From<tbProductAttributeColumn>().Where(tbProductAttributeColumn._.Title == "颜色6").ToFirst();
                Assert.Equal("dropdownlist", attr.ControlType);
                // ValueList holds the option value IDs wrapped in commas, such as ",7,8,";
                // trimming the commas and splitting gives the two IDs.
                string[] ids = attr.ValueList.Trim(',').Split(',');
                Assert.Equal(2, ids.Length);
                Assert.Contains("颜色6", Get(client, "/Manager/product_attribute.aspx"));
                string editor = Get(client, "/Manager/product_attribute_edit.aspx?oid=" + attr.ID);
                Assert.Contains("value=\"蓝\"", editor);
                // The editor offers a blank row for a new option.
                string blank = Regex.Match(editor, "<input type=\"text\" name=\"item\" /><input type=\"hidden\" name=\"itemID\" value=\"([^\"]+)\"").Groups[1].Value;
                // Fields pair by position: the empty item with ids[0] drops that option, "绿" with
                // ids[1] renames it, and "黄" with the blank row's ID adds a new option.
                Post(client, "/Manager/product_attribute_edit.aspx?oid=" + attr.ID, "txtTitle", "颜色6", "ctype", "IsDropDownList", "item", "", "item", "绿", "item", "黄", "itemID", ids[0], "itemID", ids[1], "itemID", blank, "btnSave", "保存");
                attr = site.Db.From<tbProductAttributeColumn>().Where(tbProductAttributeColumn._.ID == attr.ID).ToFirst();
                // The renamed option keeps ids[1] and now leads the list, since the first option
                // was dropped.
                Assert.StartsWith("," + ids[1] + ",", attr.ValueList);
                // The option titles follow the posted order.
                Assert.Equal(new[] { "绿", "黄" }, attr.ValueList.Trim(',').Split(',').Select(v => site.Db.From<tbProductAttributeValue>().Where(tbProductAttributeValue._.ID == int.Parse(v)).ToFirst().Title));
                // Dropping an option deletes its value row, not only its place in ValueList.
                Assert.Null(site.Db.From<tbProductAttributeValue>().Where(tbProductAttributeValue._.ID == int.Parse(ids[0])).ToFirst());
            }
        }
            [Fact]
        public void ACategoryKeepsItsAttributesInThePickedOrder()
        {
            var a = new tbProductAttributeColumn { Title = "甲6", ControlType = "textbox", ParentID = 1, Enable = true, ValueList = "", TxtValues = "", ShortDesc = "" };
            var b = new tbProductAttributeColumn { Title = "乙6", ControlType = "textbox", ParentID = 1, Enable = true, ValueList = "", TxtValues = "", ShortDesc = "" };
            // Save gives back the new row's ID, used below as the attribute IDs.
            int ida = site.Db.Save(a), idb = site.Db.Save(b);
            using (var client = site.Admin())
            {
                // attrid is posted twice, b before a; the order of these fields is the order the
                // category keeps.
                Post(client, "/Manager/product_column_edit.aspx", "ddlMenus", "1", "txtTitle", "分类6", "txtFileName", "c6", "txtDirectory", "/Product/",
                    "attrid", idb.ToString(), "attrid", ida.ToString(), "enable", "rdoEnableYes", "ddlRanking", "50", "btnSave", "保存");
                var column = site.Db.From<tbProductColumn>().Where(tbProductColumn._.Title == "分类6").ToFirst();
                // Attribute holds the IDs comma-joined in posted order, not sorted.
                Assert.Equal(idb + "," + ida, column.Attribute);
                // The friendly name goes into tbExpandURL with UrlType product.
                Assert.Equal("c6", site.Db.From<tbExpandURL>().Where(tbExpandURL._.ColumnID == column.ID && tbExpandURL._.UrlType == "product").ToFirst().ExpandURL);
                string editor = Get(client, "/Manager/product_column_edit.aspx?oid=" + column.ID);
                // The editor lists the category's attributes in the stored order, so 乙6 comes
                // before 甲6.
                Assert.True(editor.IndexOf("乙6") < editor.IndexOf("甲6") && editor.IndexOf("甲6") > 0);
                Assert.Contains("分类6", Get(client, "/Manager/product_columns.aspx"));
            }
        }
            [Fact]
        public void ImportingAttributesHandsThemBackInThePickedOrder()
        {
            int ida = site.Db.Save(new tbProductAttributeColumn { Title = "丙6", ControlType = "textbox", ParentID = 1, Enable = true, ValueList = "", TxtValues = "", ShortDesc = "" });
            int idb = site.Db.Save(new tbProductAttributeColumn { Title = "丁6", ControlType = "textbox", ParentID = 1, Enable = true, ValueList = "", TxtValues = "", ShortDesc = "" });
            using (var client = site.Admin())
            {
                Assert.Contains("丁6", Get(client, "/Manager/ImportedProductColumnAttribute.aspx"));
                // ids lists the picked attributes, b before a.
                string answer = Post(client, "/Manager/ImportedProductColumnAttribute.aspx", "ids", idb + "," + ida, "btnSave", "导入");
                // Searching for "ID": plus the number and a comma keeps ID 12 from matching inside
                // 123; b must be listed first and a after it.
                int b = answer.IndexOf("\"ID\":" + idb + ","), a = answer.IndexOf("\"ID\":" + ida + ",");
                Assert.True(b > 0 && a > b);
                // The project import page must show its root entry as well.
                Assert.Contains("方案根目录", Get(client, "/Manager/ImportedProjectColumnAttribute.aspx"));
            }
        }
            [Fact]
        public void AProductIsAddedWithAttributesAndTabsCopiedDeletedAndPurged()
        {
            using (var client = site.Admin())
            {
                int spec = AddAttribute(client, "规格6", "TextBox");
                // A category saved straight to the table with the one attribute, its own directory
                // and an extra tab title.
                int column = site.Db.Save(new tbProductColumn { Title = "产品分类6", ParentID = 1, Enable = true, Attribute = spec.ToString(), Directory = "/Product6/", ExtendTag = "参数" });
                // The full editor form: a text-box attribute is posted as "txt" plus its ID, the
                // price goes in OtherField_Price, and hdAllTitle with hdAllContent carry the extra
                // tab.
                Func<string, string, string[]> form = (title, file) => new[] { "txtTitle", title, "ddlColumnsSource", column.ToString(), "hdnSelectedColumn", column.ToString(),
                    "txt" + spec, "10cm", "OtherField_Price", "99.5", "hdAllTitle", "参数", "hdAllContent", "内容6", "txtFileName", file,
                    "enable", "rdoEnableYes", "ddlRanking", "50", "btnSave", "保存" };
                // btnColumn reloads the editor for the chosen category, which must then render the
                // attribute's text box.
                Assert.Contains("name=\"txt" + spec + "\"", Post(client, "/Manager/products_edit.aspx", "ddlColumnsSource", column.ToString(), "hdnSelectedColumn", column.ToString(), "btnColumn", "读取属性"));
                Post(client, "/Manager/products_edit.aspx", form("产品6", "p6"));
                var product = site.Db.From<tbProduct>().Where(tbProduct._.Title == "产品6").ToFirst();
                // Attribute values are stored as ID||value pairs between $$ marks: with spec 12
                // this gives "$$12||10cm$$".
                Assert.Equal("$$" + spec + "||10cm$$", product.Attribute);
                Assert.Equal(99.5m, product.Price);
                // Each attribute value is also stored as a row of its own under the product.
                Assert.Equal("10cm", site.Db.From<tbProductAttribute>().Where(tbProductAttribute._.ProductID == product.ID).ToFirst().KeyValue);
                Assert.Equal("内容6", site.Db.From<tbProductDetailExtend>().Where(tbProductDetailExtend._.ProductID == product.ID).ToFirst().Content);
                // FirstPage is the category's directory plus the friendly file name and .html, and
                // that static page is written under the site directory.
                Assert.Equal("/Product6/p6.html", product.FirstPage);
                Assert.Contains("产品6", System.IO.File.ReadAllText(System.IO.Path.Combine(site.SiteDir, "Product6", "p6.html")));
                Assert.Contains("value=\"10cm\"", Get(client, "/Manager/products_edit.aspx?oid=" + product.ID));

                // A copy with an empty file name still saves and carries the attribute string over
                // unchanged.
                Post(client, "/Manager/products_edit.aspx?oid=" + product.ID + "&action=copy", form("产品6副本", ""));
                var copy = site.Db.From<tbProduct>().Where(tbProduct._.Title == "产品6副本").ToFirst();
                Assert.Equal(product.Attribute, copy.Attribute);
                // The quick-edit page answers with a script callback rather than a success text.
                Assert.Contains("callback(", Post(client, "/Manager/productModification.aspx?oid=" + copy.ID, "txtTitle", "产品6快改", "ddlColumns", column.ToString(), "txtFileName", "", "btnSave", "保存"));
                // Button2 on the editor only flags the copy as deleted; LinkButton9 on the list
                // then purges it.
                Assert.Contains("删除成功", Post(client, "/Manager/products_edit.aspx?oid=" + copy.ID, "Button2", "删除"));
                Assert.True(site.Db.From<tbProduct>().Where(tbProduct._.ID == copy.ID).ToFirst().isDelete);
                Assert.Contains("彻底删除成功", Post(client, "/Manager/products.aspx", "chkItem", copy.ID.ToString(), "__EVENTTARGET", "LinkButton9"));
                Assert.Null(site.Db.From<tbProduct>().Where(tbProduct._.ID == copy.ID).ToFirst());
            }
        }

        [Fact]
        public void AProjectIsAddedWithARadioAttributeAndQuicklyEdited()
        {
            // A radio-list attribute and a project category that uses it, seeded straight into the
            // tables.
            int size = site.Db.Save(new tbProjectAttributeColumn { Title = "尺寸6", ControlType = "radiobuttonlist", ParentID = 1, Enable = true, ValueList = "", TxtValues = "", ShortDesc = "" });
            int column = site.Db.Save(new tbProjectColumn { Title = "方案分类6", ParentID = 1, Enable = true, Attribute = size.ToString(), Directory = "/Project6/", ExtendTag = "" });
            using (var client = site.Admin())
            {
                // The radio attribute's choice arrives in the hidden field "hd" plus its ID.
                Post(client, "/Manager/projects_edit.aspx", "txtTitle", "方案6", "ddlColumnsSource", column.ToString(), "hdnSelectedColumn", column.ToString(), "hd" + size, "大",
                    "hdAllTitle", "", "hdAllContent", "", "txtFileName", "", "enable", "rdoEnableYes", "ddlRanking", "50", "btnSave", "保存");
                var project = site.Db.From<tbProject>().Where(tbProject._.Title == "方案6").ToFirst();
                // Stored in the same $$ID||value$$ form as products.
                Assert.Equal("$$" + size + "||大$$", project.Attribute);
                Assert.Contains("方案6", Get(client, "/Manager/projects.aspx"));
                // Projects have a quick-edit page of their own, which also answers with a script
                // callback.
                Assert.Contains("callback(", Post(client, "/Manager/ProductProjects/products_project_edit.aspx?oid=" + project.ID, "txtTitle", "方案6改", "ddlColumns", column.ToString(), "txtFileName", "", "btnSave", "保存"));
                Assert.Equal("方案6改", site.Db.From<tbProject>().Where(tbProject._.ID == project.ID).ToFirst().Title);
            }
        }
        [Fact]
        public void EachKindOfAttributeControlIsSavedAndShownAgain()
        {
            using (var client = site.Admin())
            {
                // One attribute per control kind; the three list kinds get the same two options.
                int box = AddAttribute(client, "文本6", "TextBox"), area = AddAttribute(client, "多行6", "Textarea"), list = AddAttribute(client, "下拉6", "DropDownList", "值甲6", "值乙6"),
                    radio = AddAttribute(client, "单选6", "RadioButtonList", "值甲6", "值乙6"), checks = AddAttribute(client, "多选6", "CheckBoxList", "值甲6", "值乙6");
                // The category lists the attributes in this order, which fixes the order of the
                // stored pairs.
                int column = site.Db.Save(new tbProductColumn { Title = "控件6", ParentID = 1, Enable = true, Attribute = string.Join(",", box, area, list, radio, checks), Directory = "/Product/", ExtendTag = "" });
                // Field prefixes differ by kind: txt for text box and text area, dpl for the
                // drop-down, hd for the radio list and the check-box list, the latter holding the
                // ticked values comma-joined.
                Post(client, "/Manager/products_edit.aspx", "txtTitle", "控件产品6", "ddlColumnsSource", column.ToString(), "hdnSelectedColumn", column.ToString(),
                    "txt" + box, "一", "txt" + area, "二", "dpl" + list, "值乙6", "hd" + radio, "值甲6", "hd" + checks, "值甲6,值乙6",
                    "hdAllTitle", "", "hdAllContent", "", "txtFileName", "", "enable", "rdoEnableYes", "ddlRanking", "50", "btnSave", "保存");
                var product = site.Db.From<tbProduct>().Where(tbProduct._.Title == "控件产品6").ToFirst();
                // With IDs 1 to 5 this reads "$$1||一$$2||二$$3||值乙6$$4||值甲6$$5||值甲6,值乙6$$":
                // neighbouring pairs share one $$ mark.
                Assert.Equal(string.Format("$${0}||一$${1}||二$${2}||值乙6$${3}||值甲6$${4}||值甲6,值乙6$$", box, area, list, radio, checks), product.Attribute);
                string editor = Get(client, "/Manager/products_edit.aspx?oid=" + product.ID);
                Assert.Contains("value=\"一\" name=\"txt" + box + "\"", editor);
                // The text area's value sits in its body, not in a value attribute.
                Assert.Matches("name=\"txt" + area + "\"[^>]*>\\s*二</textarea>", editor);
                Assert.Contains("<option selected=\"selected\" value=\"值乙6\">", editor);
                // The radio list comes back under the name "rad" plus the ID, with the stored
                // value ticked.
                Assert.Contains("name=\"rad" + radio + "\" value=\"值甲6\" checked=\"checked\"", editor);
                // Check boxes are named "cbl" plus the ID, "$" and an index; both stored values
                // must come back ticked.
                Assert.Equal(2, Regex.Matches(editor, "name=\"cbl" + checks + "\\$\\d\" checked=\"checked\"").Count);
            }
        }
            [Fact]
        public void TheFirstVisitOfTheAttributePopUpSetsUpTheRootsOnce()
        {
            using (var client = site.Admin())
            {
                // The visit alone must set ProductAttriColumnInitialize to true in the site's
                // Web.config, read here from disk.
                Get(client, "/Manager/productAttributeColumn.aspx");
                string config = System.IO.File.ReadAllText(System.IO.Path.Combine(site.SiteDir, "Web.config"));
                Assert.Contains("key=\"ProductAttriColumnInitialize\" value=\"true\"", config);
            }
        }
    }
}
