// The back end's ads, friend links, keywords, tags, videos, online service and order-ending notes,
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
    /// Exercises the back end's promotion editors through an admin client. Each test adds a record
    /// through its editor page, reads the stored entity back through the fixture's typed queries,
    /// and checks that the lists and pickers show it. Categories come from AddColumn, which posts
    /// the common category form and finds the new row by its title, so titles must be unique in the
    /// database the "site" collection shares. Several tests set Hits directly in the database and
    /// then save again, to show that an edit keeps counters the form does not carry.
    /// </summary>
    [Collection("site")]
    public class PromotionAdminTests
    {
        private readonly SiteFixture site;

        public PromotionAdminTests(SiteFixture site)
        {
            this.site = site;
        }

        #region helpers
        /// <summary>Adds a category through its editor (ddlTree: under the root) and gives its ID.</summary>
        private int AddColumn<T>(HttpClient client, string page, string title, Func<T, string> titleOf, Func<T, int> idOf) where T : BlueCrystal.Data.Entity, new()
        {
            // The answer must contain the success text, so a failed save stops here rather than in
            // the lookup below.
            Assert.Contains("成功", Post(client, "/Manager/" + page, "txtTitle", title, "ddlTree", "1", "txtShortDesc", "", "ddlRanking", "50", "chkEnable", "on", "Button1", "保存"));
            // Loads every row of T and keeps the one with this title. Single throws when the title
            // is missing or appears twice.
            return idOf(site.Db.From<T>().ToList().Single(c => titleOf(c) == title));
        }
        #endregion

        [Fact]
        public void AdsAreAddedToAnAreaEditedAndDisabled()
        {
            using (var client = site.Admin())
            {
                // Ad areas use the generic category helper with tbAdColumn's Title and ID.
                int area = AddColumn<tbAdColumn>(client, "ad_column_add.aspx", "首页横幅8", c => c.Title, c => c.ID);
                Assert.Contains("首页横幅8", Get(client, "/Manager/ad_column.aspx"));
                // Builds the whole ad form for a given title, so the add and the edit post the
                // same fields. The picture path goes in the hidden hdBannerPath, and the area goes
                // in ddlColumns.
                Func<string, string[]> ad8 = title => new[] { "txtTitle", title, "ddlColumns", area.ToString(), "txtKeyName", "K8", "ddlPhoto", "1",
                    "hdBannerPath", "/upload/a.jpg", "txtWidth", "100", "txtHeight", "50", "txtURL", "http://example.com", "ddlRanking", "50", "chkEnable", "on", "Button2", "保存" };
                Assert.Contains("成功", Post(client, "/Manager/ads_edit.aspx", ad8("广告8")));
                // Found by its key name K8, which stays the same after the title is changed.
                var ad = site.Db.From<tbAd>().Where(tbAd._.KeyName == "K8").ToFirst();
                Assert.Equal(area, ad.ColumnID);
                Assert.Equal("/upload/a.jpg", ad.PhotoPath);
                // No end date is posted, yet the stored EndDate lies more than nine years ahead.
                Assert.True(ad.EndDate > DateTime.Now.AddYears(9));
                // Hits are set outside the form, so the edit below can show it does not reset
                // them.
                site.Db.Excute("UPDATE tbAd SET Hits = 7 WHERE ID = " + ad.ID);
                Assert.Contains("成功", Post(client, "/Manager/ads_edit.aspx?oid=" + ad.ID, ad8("广告8改")));
                Assert.Equal("广告8改", site.Db.From<tbAd>().Where(tbAd._.ID == ad.ID).ToFirst().Title);
                Assert.Equal(7, site.Db.From<tbAd>().Where(tbAd._.ID == ad.ID).ToFirst().Hits);   // an edit keeps the hits
                // lnkBtnDisable is the list's disable postback for the ticked rows.
                Assert.Contains("禁用广告成功", Post(client, "/Manager/ads.aspx", "chkItem", ad.ID.ToString(), "__EVENTTARGET", "lnkBtnDisable"));
                Assert.False(site.Db.From<tbAd>().Where(tbAd._.ID == ad.ID).ToFirst().Enable);
            }
        }

        [Fact]
        public void TheRootAreaIsNotOpenedForEditing()
        {
            using (var client = site.Admin())
            {
                // Sent with the raw client call so that the answer's status and Location are seen
                // as sent, which holds only while the admin client does not follow redirects.
                var answer = client.GetAsync("/Manager/ad_column_add.aspx?oid=1").Result;
                Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
                // Area 1 sends the browser to the error page instead of opening its editor.
                Assert.Contains("error_cs.aspx", answer.Headers.Location.OriginalString);
            }
        }

        [Fact]
        public void FriendLinksAreAddedAndApprovingAnApplicationCreatesALink()
        {
            using (var client = site.Admin())
            {
                int column = AddColumn<tbFriendLinkColumn>(client, "friend_link_column_edit.aspx", "合作伙伴8", c => c.Title, c => c.ID);
                Assert.Contains("成功", Post(client, "/Manager/friend_links_edit.aspx", "txtTitle", "示例8", "ddlColumns", column.ToString(), "txtURL", "http://a.example",
                    "ddlRanking", "50", "chkEnable", "on", "Button1", "保存"));
                // The link is stored under the chosen category.
                Assert.Equal(column, site.Db.From<tbFriendLink>().Where(tbFriendLink._.Title == "示例8").ToFirst().ColumnID);
                Assert.Contains("示例8", Get(client, "/Manager/friend_links.aspx"));

                using (var visitor = site.Client())                                 // a visitor applies through the page's form
                {
                    // The page must include apply.js. The form's action is read from the page, so
                    // the post goes wherever the page sends it.
                    string page = Get(visitor, "/FriendLink/FriendLink.aspx");
                    Assert.Contains("/js/apply.js", page);
                    // Posted with the field names the apply form uses. Only an HTTP 200 is checked
                    // here; the stored row below shows what was kept.
                    Assert.Equal(HttpStatusCode.OK, Send(visitor, Regex.Match(page, "<form id=\"applyForm\" action=\"([^\"]+)\"").Groups[1].Value, new Dictionary<string, string>
                        { { "Name", "申请站8" }, { "Url", "http://b.example" }, { "Type", "0" }, { "UserName", "张三" }, { "Email", "a@b.c" }, { "Content", "简介8" } }).StatusCode);
                }
                int apply = site.Db.From<tbApply>().Where(tbApply._.Name == "申请站8").ToFirst().ID;
                // A new application starts at State 0.
                Assert.Equal(0, site.Db.From<tbApply>().Where(tbApply._.ID == apply).ToFirst().State);
                Assert.Contains("申请站8", Get(client, "/Manager/applys.aspx"));
                // The editor shows the applicant's text inside its textarea.
                Assert.Contains("简介8</textarea>", Get(client, "/Manager/applys_edit.aspx?oid=" + apply));
                // The approval form as the editor posts it, with chkEnable ticked.
                string[] approve = { "txtName", "申请站8", "txtURL", "http://b.example", "TxtType", "0", "TxtUserName", "张三", "TxtContent", "简介8", "chkEnable", "on", "Button1", "保存" };
                Assert.Contains("成功", Post(client, "/Manager/applys_edit.aspx?oid=" + apply, approve));
                // Saving moves State to 1 and creates a friend link from the application's name
                // and URL.
                Assert.Equal(1, site.Db.From<tbApply>().Where(tbApply._.ID == apply).ToFirst().State);
                var link = site.Db.From<tbFriendLink>().Where(tbFriendLink._.Title == "申请站8").ToFirst();
                Assert.Equal("http://b.example", link.URL);
                // The created link goes under category 1, not under the category added above.
                Assert.Equal(1, link.ColumnID);
                Assert.Contains("成功", Post(client, "/Manager/applys_edit.aspx?oid=" + apply, approve));   // saved again: still one link, the content kept
                // A second save must not add a second link; Single fails on zero rows or on more
                // than one.
                Assert.Single(site.Db.From<tbFriendLink>().Where(tbFriendLink._.Title == "申请站8").ToList());
                Assert.Equal("简介8", site.Db.From<tbApply>().Where(tbApply._.ID == apply).ToFirst().Content);
            }
        }

        [Fact]
        public void KeywordsAndTheirCategoriesAreListedAndPicked()
        {
            using (var client = site.Admin())
            {
                int column = AddColumn<tbKeywordColumn>(client, "keyword_column_edit.aspx", "产品词8", c => c.Title, c => c.ID);
                // txtMode 2 is stored as Mode, and no length is posted.
                Assert.Contains("成功", Post(client, "/Manager/keywords_edit.aspx", "txtTitle", "ERP8", "ddlColumns", column.ToString(), "txtURL", "http://erp.example",
                    "txtMode", "2", "ddlRanking", "50", "chkEnable", "on", "Button2", "保存"));
                var keyword = site.Db.From<tbKeyword>().Where(tbKeyword._.Title == "ERP8").ToFirst();
                // Len is stored as 4, the character count of ERP8, even though the form sends no
                // length.
                Assert.Equal(4, keyword.Len);
                Assert.Equal(2, keyword.Mode);
                Assert.Contains("ERP8", Get(client, "/Manager/keywords.aspx"));
                Assert.Contains("产品词8", Get(client, "/Manager/keyword_column.aspx"));
                // The picker lists categories as li elements and keywords as span elements, each
                // with its ID in oid and its text in title.
                string picker = Get(client, "/Manager/selectkeyword.aspx");
                Assert.Contains("<li oid=\"" + column + "\" title=\"产品词8\">", picker);
                Assert.Contains("<span oid=\"" + keyword.ID + "\" title=\"ERP8\">", picker);
            }
        }

        [Fact]
        public void TagsAndTheirCategoriesAreListedPickedAndQuickAdded()
        {
            using (var client = site.Admin())
            {
                int column = AddColumn<tbTagColumn>(client, "tag_column_edit.aspx", "热门8", c => c.Title, c => c.ID);
                Assert.Contains("热门8", Get(client, "/Manager/tag_column.aspx"));
                // Posted for both the add and the edit. txtLen 3 is sent, but the stored length of
                // this tag is not checked.
                string[] cms8 = { "txtTitle", "CMS8", "ddlColumns", column.ToString(), "txtURL", "", "txtLen", "3", "ddlRanking", "50", "chkEnable", "on", "Button2", "保存" };
                Assert.Contains("成功", Post(client, "/Manager/tags_edit.aspx", cms8));
                Assert.Contains("CMS8", Get(client, "/Manager/tags.aspx"));
                int cms = site.Db.From<tbTag>().Where(tbTag._.Title == "CMS8").ToFirst().ID;
                // Hits are set outside the form, so the edit can show they are kept.
                site.Db.Excute("UPDATE tbTag SET Hits = 7 WHERE ID = " + cms);
                Assert.Contains("成功", Post(client, "/Manager/tags_edit.aspx?oid=" + cms, cms8));
                Assert.Equal(7, site.Db.From<tbTag>().Where(tbTag._.ID == cms).ToFirst().Hits);   // an edit keeps the hits
                // Quick-add from the tag picker, with the category in ddlColumnsSource and btnSave
                // as the button.
                Assert.Contains("成功", Post(client, "/Manager/selecttag.aspx", "txtTitle", "abc8", "ddlColumnsSource", column.ToString(), "btnSave", "添加"));
                var tag = site.Db.From<tbTag>().Where(tbTag._.Title == "abc8").ToFirst();
                Assert.Equal(column, tag.ColumnID);
                // Len comes out as 4, the length of abc8, although no length was posted.
                Assert.Equal(4, tag.Len);
                string picker = Get(client, "/Manager/selecttag.aspx");
                Assert.Contains("title=\"CMS8\"", picker);
                Assert.Contains("<span oid=\"" + tag.ID + "\" title=\"abc8\">", picker);
            }
        }

        [Fact]
        public void ChoosingACategoryAndAKeywordInAFieldNarrowsTheTagList()
        {
            using (var client = site.Admin())
            {
                int a = AddColumn<tbTagColumn>(client, "tag_column_edit.aspx", "甲类23", c => c.Title, c => c.ID);
                int b = AddColumn<tbTagColumn>(client, "tag_column_edit.aspx", "乙类23", c => c.Title, c => c.ID);
                // TA23 goes under the first category, and TB23 and TC23 go under the second.
                foreach (var tag in new[] { Tuple.Create("TA23", a), Tuple.Create("TB23", b), Tuple.Create("TC23", b) })
                    Post(client, "/Manager/tags_edit.aspx", "txtTitle", tag.Item1, "ddlColumns", tag.Item2.ToString(), "txtURL", "", "txtLen", "3", "ddlRanking", "50", "chkEnable", "on", "Button2", "保存");
                // The list filters by the category's sid from VW_TagColumn, not by its ID.
                string sid = (string)site.Db.FromSql("SELECT sid FROM VW_TagColumn WHERE ID = " + b).ToScalar();
                string list = Get(client, "/Manager/tags.aspx?cid=" + sid);
                // The category list reloads the page when it is changed.
                Assert.Contains("onchange=\"location.href=", list);
                Assert.Contains("TB23", list);
                // Only the second category's tags are listed, so TA23 is absent.
                Assert.DoesNotContain("TA23", list);
                // Adding field=Title and keyword=C23 narrows the list further to titles containing
                // C23, so TC23 matches and TB23 does not.
                list = Get(client, "/Manager/tags.aspx?cid=" + sid + "&field=Title&keyword=C23");
                Assert.Contains("TC23", list);
                Assert.DoesNotContain("TB23", list);
            }
        }

        [Fact]
        public void NewKeywordAndTagCategoriesShowAtOnceInTheListsAndPickers()
        {
            using (var client = site.Admin())
            {
                // Each list and picker is read once before the categories are added, so the checks
                // below show they do not keep the earlier category list.
                foreach (string page in new[] { "keywords.aspx", "tags.aspx", "selectkeyword.aspx", "selecttag.aspx" })
                    Get(client, "/Manager/" + page);
                AddColumn<tbKeywordColumn>(client, "keyword_column_edit.aspx", "新词类23", c => c.Title, c => c.ID);
                AddColumn<tbTagColumn>(client, "tag_column_edit.aspx", "新标签类23", c => c.Title, c => c.ID);
                // The new categories sit under the root and appear in the list's dropdown with the
                // ├ prefix.
                Assert.Contains("├ 新词类23</option>", Get(client, "/Manager/keywords.aspx"));
                Assert.Contains("├ 新标签类23</option>", Get(client, "/Manager/tags.aspx"));
                Assert.Contains("title=\"新词类23\"", Get(client, "/Manager/selectkeyword.aspx"));
                Assert.Contains("title=\"新标签类23\"", Get(client, "/Manager/selecttag.aspx"));
            }
        }

        [Fact]
        public void VideosAreAddedToACategoryWithTheirThumbnail()
        {
            using (var client = site.Admin())
            {
                Get(client, "/Manager/video_edit.aspx");   // the categories it offers are read before this one is added
                int column = AddColumn<tbVideoColumn>(client, "video_column_edit.aspx", "宣传片8", c => c.Title, c => c.ID);
                Assert.Contains("宣传片8", Get(client, "/Manager/video_column.aspx"));
                // Two thumbnail fields are posted, hdThumbnail and hdThumbnail01, along with
                // ddlMode 2 and the video URL.
                string[] v8 = { "txtTitle", "公司介绍8", "txtKeyName", "v8", "ddlColumns", column.ToString(), "ddlMode", "2",
                    "hdThumbnail", "/upload/t.jpg", "hdThumbnail01", "/upload/t1.jpg", "txtVideoURL", "/upload/v.mp4", "ddlRanking", "50", "chkEnable", "on", "Button1", "保存" };
                Assert.Contains("成功", Post(client, "/Manager/video_edit.aspx", v8));
                var video = site.Db.From<tbVideo>().Where(tbVideo._.KeyName == "v8").ToFirst();
                // The stored PhotoPath is the hdThumbnail01 value, not the hdThumbnail one.
                Assert.Equal("/upload/t1.jpg", video.PhotoPath);
                site.Db.Excute("UPDATE tbVideo SET Hits = 7 WHERE ID = " + video.ID);
                Assert.Contains("成功", Post(client, "/Manager/video_edit.aspx?oid=" + video.ID, v8));
                Assert.Equal(7, site.Db.From<tbVideo>().Where(tbVideo._.ID == video.ID).ToFirst().Hits);   // an edit keeps the hits
                // The list row shows the title, the key name and the category name in adjacent
                // cells.
                Assert.Matches("公司介绍8</td><td>v8</td><td>宣传片8", Get(client, "/Manager/video.aspx"));
            }
        }

        [Fact]
        public void OnlineServiceGroupsAndAccountsAreAdded()
        {
            using (var client = site.Admin())
            {
                // The group editor's file name is hyphenated, unlike the group list's.
                Assert.Contains("成功", Post(client, "/Manager/im-service-groups-edit.aspx", "txtName", "售前8", "txtSite", "www", "ddlRanking", "50", "chkEnable", "on", "Button1", "保存"));
                int group = site.Db.From<tbIMGroup>().Where(tbIMGroup._.Name == "售前8").ToFirst().ID;
                Assert.Contains("售前8", Get(client, "/Manager/im_service_groups.aspx"));
                Assert.Contains("成功", Post(client, "/Manager/im_service_edit.aspx", "txtTitle", "QQ", "txtAccount", "88888", "txtName", "小王8", "ddlGroups", group.ToString(),
                    "ddlRanking", "50", "chkEnable", "on", "btnSave", "保存"));
                // The account is stored under the group through Gid.
                Assert.Equal(group, site.Db.From<tbIMService>().Where(tbIMService._.Account == "88888").ToFirst().Gid);
                Assert.Contains("小王8", Get(client, "/Manager/im_service.aspx"));
                int account = site.Db.From<tbIMService>().Where(tbIMService._.Account == "88888").ToFirst().ID;
                // Saves with action=copy and an oid, posting new values; the answers are not
                // checked.
                Post(client, "/Manager/im-service-groups-edit.aspx?oid=" + group + "&action=copy", "txtName", "售后8", "txtSite", "www", "ddlRanking", "50", "chkEnable", "on", "Button1", "保存");
                Post(client, "/Manager/im_service_edit.aspx?oid=" + account + "&action=copy", "txtTitle", "QQ", "txtAccount", "88889", "txtName", "小李8", "ddlGroups", group.ToString(),
                    "ddlRanking", "50", "chkEnable", "on", "btnSave", "保存");
                // After both copy saves, the source group and the source account keep their
                // original name and account number.
                Assert.Equal("售前8", site.Db.From<tbIMGroup>().Where(tbIMGroup._.ID == group).ToFirst().Name);
                Assert.Equal("88888", site.Db.From<tbIMService>().Where(tbIMService._.ID == account).ToFirst().Account);
            }
        }

        [Fact]
        public void OrderEndingNotesAreAddedAndEdited()
        {
            using (var client = site.Admin())
            {
                // Added without an oid first, then edited with one; the title stays and only the
                // description changes.
                Assert.Contains("成功", Post(client, "/Manager/ending_column_add.aspx", "txtTitle", "已收货满意8", "txtShortDesc", "谢谢", "ddlRanking", "50", "chkEnable", "on", "btnSave", "保存"));
                int id = site.Db.From<tbEndingColumn>().Where(tbEndingColumn._.Title == "已收货满意8").ToFirst().ID;
                Assert.Contains("已收货满意8", Get(client, "/Manager/ending_column.aspx"));
                Assert.Contains("成功", Post(client, "/Manager/ending_column_add.aspx?oid=" + id, "txtTitle", "已收货满意8", "txtShortDesc", "谢谢2", "ddlRanking", "50", "chkEnable", "on", "btnSave", "保存"));
                Assert.Equal("谢谢2", site.Db.From<tbEndingColumn>().Where(tbEndingColumn._.ID == id).ToFirst().ShortDesc);
            }
        }
    }
}
