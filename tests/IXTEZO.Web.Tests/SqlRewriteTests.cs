// Tests of the T-SQL -> SQLite rewrite in the BlueCrystal.Data stand-in: each case runs SQL the
// pages give (copied from the page named beside it) against a real SQLite file, so it fails when
// the rewrite breaks.
using System;
using System.Data;
using System.IO;
using System.Linq;
using BlueCrystal.Data;
using Xunit;

namespace IXTEZO.Web.Tests
{
    public class SqlRewriteTests : IDisposable
    {
        // SQLite dialect with SQL Server type names, as src/App_Data/schema.sql is written.
        private const string Schema = @"
-- the test's tables (a comment with an apostrophe: it's skipped)
CREATE TABLE tbNews (ID integer PRIMARY KEY AUTOINCREMENT, Title nvarchar(200) NOT NULL DEFAULT '', Enable bit NOT NULL DEFAULT 1,
  PhotoPath nvarchar(200) NOT NULL DEFAULT '', MobilePath nvarchar(200) NOT NULL DEFAULT '', PageURL nvarchar(200) NOT NULL DEFAULT '',
  sid varchar(50), ShowTime datetime, Hits int);
CREATE VIEW VW_News AS SELECT n.*, 'News: ' || n.Title AS Label FROM tbNews n;
CREATE VIEW VW_All AS SELECT ID AS OID, Title FROM tbNews;
CREATE TABLE tbProductAttributeColumn (ID integer PRIMARY KEY AUTOINCREMENT, Title nvarchar(50), Enable bit, OrderID int);
CREATE TABLE tbProjectColumn (ID integer PRIMARY KEY AUTOINCREMENT, Attribute varchar(200));
CREATE TABLE tbPicture (ID integer PRIMARY KEY AUTOINCREMENT, ContentSize int, Revision int);
CREATE TABLE tbUser (ID integer PRIMARY KEY AUTOINCREMENT, UserName nvarchar(50), UserBirthday datetime, InputTime datetime);
CREATE TABLE tbSystemMenu (ID integer PRIMARY KEY, Title nvarchar(50), Enable bit, ParentID int);
INSERT INTO tbNews (Title, Enable, PhotoPath, sid, ShowTime, Hits) VALUES ('past', 1, 'a.jpg', '0001,0002', '2000-01-01 00:00:00', 5);
INSERT INTO tbNews (Title, Enable, PhotoPath, sid, ShowTime, Hits) VALUES ('future', 1, 'b.jpg', '0001,0002', '2999-01-01 00:00:00', NULL);
INSERT INTO tbNews (Title, Enable, PhotoPath, sid, ShowTime) VALUES ('off', 0, '', '0001', '2000-01-01 00:00:00');
INSERT INTO tbProductAttributeColumn (Title, Enable, OrderID) VALUES ('one', 1, 50), ('two', 1, 50), ('three', 1, 50);
INSERT INTO tbProjectColumn (Attribute) VALUES ('1,5'), ('51');
INSERT INTO tbPicture (ContentSize, Revision) VALUES (100, 1);
INSERT INTO tbSystemMenu (ID, Title, Enable) VALUES (4, 'news', 1), (5, 'product', 0), (12, 'project', 1);
";
        private readonly string file = Path.Combine(Path.GetTempPath(), "rewrite-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly DbSession db;

        public SqlRewriteTests()
        {
            db = new DbSession("Data Source=" + file);
            db.Excute(Schema);
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        private int Count(string sql) { return db.FromSql(sql).ToScalar<int>(); }

        [Fact]
        public void PlainSqliteScriptsPassUntouched()
        {
            Assert.Equal(Schema, SqlRewriter.Rewrite(Schema));
            Assert.Equal(3, Count("select count(*) from tbNews"));
        }

        [Fact]
        public void QuotedTextIsNeverRewritten()
        {
            const string sql = "select 'select top 5 + getdate() isnull(x) N''y''' as T";   // not from a page: every rule inside quotes
            Assert.Equal(sql, SqlRewriter.Rewrite(sql));
            // SiteTools.cs
            Assert.Equal(1, db.Excute("update tbSystemMenu set Title='订单满意度反馈',ParentID=7 where ID=12"));
            Assert.Equal("订单满意度反馈", db.FromSql("select Title from tbSystemMenu where ID=12").ToScalar());
        }

        [Fact]
        public void BracketsAndTop()
        {
            // News/Page01.aspx.cs
            var first = db.FromSql("select top 1 * from vw_news where Enable=1 and ID=2").ToDataTable();
            Assert.Equal("future", first.Rows.Cast<DataRow>().Single()["Title"]);
            // Manager/WXNews_lite.aspx.cs
            Assert.Equal(2, db.FromSql("select * from [tbSystemMenu] where [id] in(4,5,12,253,277) and [enable]=1").ToDataTable().Rows.Count);
            // Manager/MobileBatchImg_exporting.aspx.cs: TOP with ORDER BY, LIMIT goes last
            var dt = db.FromSql("select top 2 MobilePath,PhotoPath,PageURL,ID from vw_news where PhotoPath!='' and ID > 0 order by id asc").ToDataTable();
            Assert.Equal(new[] { 1, 2 }, dt.Rows.Cast<DataRow>().Select(r => (int)r["ID"]));
            Assert.Equal("select * from (select ID from t order by ID desc LIMIT 1) f -- c",
                SqlRewriter.Rewrite("select * from (select top 1 ID from t order by ID desc) f -- c"));
        }

        [Fact]
        public void GetDateDateAddAndConvert()
        {
            // UserControls/Product/commend.ascx.cs (and NEWID for the random order)
            var dt = db.FromSql("select top 10 sid,title,photopath,pageurl from vw_news where enable=1 and showtime<getdate() order by newid()").ToDataTable();
            Assert.Equal("past", dt.Rows.Cast<DataRow>().Single()["title"]);
            // Manager/users.aspx.cs: the end date is inclusive
            db.Excute("insert into tbUser (UserName, InputTime) values ('a', '2024-01-05 23:59:00'), ('b', '2024-01-06 00:00:01')");
            string where = "1=1" + string.Format(" and InputTime < DATEADD(DD,1,CONVERT(datetime,'{0}'))", "2024-01-05");
            Assert.Equal(1, Count("select count(*) from tbUser where " + where));
            // GETDATE() is local time as text 'yyyy-MM-dd HH:mm:ss'
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd HH"), db.FromSql("select getdate()").ToScalar<string>().Substring(0, 13));
        }

        [Fact]
        public void DateDiffInYears()
        {
            db.Excute(string.Format("insert into tbUser (UserName, UserBirthday) values ('young', '{0}-06-01'), ('old', '{1}-06-01')", DateTime.Now.Year - 20, DateTime.Now.Year - 40));
            // Manager/user_export.ascx.cs
            string where = string.Concat(" and datediff(yy,", "UserBirthday", " ,getdate())>= ", 18, " and datediff(yy,", "UserBirthday", " ,getdate())<= ", 30);
            Assert.Equal("young", db.FromSql("select UserName from tbUser where 1=1" + where).ToScalar());
        }

        [Fact]
        public void LenAndIsNull()
        {
            db.Excute("insert into tbUser (UserName) values (''), ('  '), ('x')");
            // Manager/email_export.aspx.cs: LEN ignores trailing spaces
            Assert.Equal(1, Count("select count(*) from tbUser where 1=1 and len(UserName)>0 "));
            Assert.Equal(2, Count("select count(*) from tbUser where 1=1 and len(UserName)=0 "));
            // no page gives isnull in SQL; the rewrite still maps it to ifnull
            Assert.Equal(5, Count("select sum(isnull(Hits,0)) from tbNews"));
        }

        [Fact]
        public void CharIndexCastAndStringPlusKeepTheTickedOrder()
        {
            // Manager/product_column_edit.aspx.cs
            var dt = db.FromSql(string.Format("select * from tbProductAttributeColumn where ID in({0}) order by CHARINDEX(',' + cast(ID AS varchar)+',',',{0},',0) asc", "3,1,2")).ToDataTable();
            Assert.Equal(new[] { 3, 1, 2 }, dt.Rows.Cast<DataRow>().Select(r => (int)r["ID"]));
            // Manager/ImportedProductColumnAttribute.aspx.cs: the same order as an OrderByClip
            var order = new OrderByClip("CHARINDEX(','+cast(ID AS varchar)+',',',2,3,1,',0) asc");
            var list = db.From<tbProductAttributeColumn>().Where(tbProductAttributeColumn._.Enable == true && tbProductAttributeColumn._.ID.In("2,3,1".Split(','))).OrderBy(order).ToList();
            Assert.Equal(new[] { 2, 3, 1 }, list.Select(x => x.ID));
        }

        [Fact]
        public void PlusJoinsStringsButStillAddsNumbers()
        {
            // Manager/ProjectAttributeColumn.cs: swap id 1 for 9 in comma lists
            db.FromSql(string.Format("update tbProjectColumn set Attribute = replace(rtrim(ltrim(replace(' ' + replace(Attribute,',',' ') + ' ',' {0} ',' {1} '))),' ',',') where ',' + Attribute + ',' like '%,{0},%'", 1, 9)).Execute();
            Assert.Equal(new[] { "9,5", "51" }, db.FromSql("select Attribute from tbProjectColumn order by ID").ToDataTable().Rows.Cast<DataRow>().Select(r => (string)r[0]));
            // Manager/picture.aspx.cs
            db.FromSql(string.Format("update tbPicture set ContentSize={1},Revision=Revision+1 where id={0}", 1, 42)).Execute();
            Assert.Equal(2, Count("select Revision from tbPicture where ID=1"));
            // ColumnTools.MENU_COLUMN_PERMISSION_0: '...' + Title and a.sid + '%'
            var dt = db.FromSql("select 4 as ID,ID as ParentID,'　├-' + Title as Title,(select count(ID) from VW_News b where Enable=1 and b.sid like a.sid + '%') as Count from VW_News a where ID=3").ToDataTable();
            Assert.Equal("　├-off", dt.Rows[0]["Title"]);
            Assert.Equal(2, dt.Rows[0]["Count"]);
        }

        [Fact]
        public void SchemaQueries()
        {
            // ColumnTools.CheckTableExist: dbo.SysObjects, object_id and N'...'
            string exists = @"SELECT  COUNT(*) FROM dbo.SysObjects WHERE ID = object_id(N'[{0}]')";
            Assert.Equal(1, Count(string.Format(exists, "tbNews")));
            Assert.Equal(1, Count(string.Format(exists, "TBNEWS")));
            Assert.Equal(0, Count(string.Format(exists, "tbImports")));
            // Search/Index.aspx.cs: the view's columns, names matched regardless of case
            Assert.Equal(1, Count("select count(1) from information_schema.columns where TABLE_NAME='VW_ALL' and COLUMN_NAME in('OID')"));
            Assert.Equal(0, Count("select count(1) from information_schema.columns where TABLE_NAME='VW_ALL' and COLUMN_NAME in('Attribute')"));
            // Manager/BatchReplacement.aspx.cs: type names without their length, joined with +
            string tabName = "tbNews";
            var dt = db.FromSql("select COLUMN_NAME+'[' + DATA_TYPE + ']' as DATA_TYPE " + "from information_schema.columns where TABLE_NAME='" + tabName + "' " + "and COLUMN_NAME not in('ID','Directory','DefaultTag','BannerPath','TempPath') " + "and DATA_TYPE in('varchar','text')").ToDataTable();
            Assert.Equal(new[] { "sid[varchar]" }, dt.Rows.Cast<DataRow>().Select(r => (string)r[0]));
        }

        [Fact]
        public void CreateTableOnPrimaryWithIdentityAndInsertWithoutColumnList()
        {
            // Manager/daorus_edit.aspx.cs: the imported sheet's table
            db.Excute(@"
CREATE TABLE [tbGeneration_t]
(
	[ID] [int] IDENTITY(1,1) NOT NULL,
	[field0] [nvarchar](100) ,
	[field1] [float] null,
	CONSTRAINT [PK_tbGeneration_t] PRIMARY KEY CLUSTERED
	([ID] ASC) ON [PRIMARY]) ON [PRIMARY]");
            // Manager/SiteMap.aspx.cs: no column list, so the identity column is left out
            db.Excute("INSERT INTO [tbGeneration_t] ([field0],[field1]) VALUES ('a','1.5');");
            db.Excute("insert into tbGeneration_t values('b', 2)");
            var dt = db.FromSql("select * from tbGeneration_t order by ID").ToDataTable();
            Assert.Equal(new[] { "1:a", "2:b" }, dt.Rows.Cast<DataRow>().Select(r => r["ID"] + ":" + r["field0"]));
        }

        public class tbProductAttributeColumn : Entity
        {
            public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
            public static class _
            {
                public static readonly Field ID = new Field("ID", "tbProductAttributeColumn");
                public static readonly Field Enable = new Field("Enable", "tbProductAttributeColumn");
            }
        }
    }
}
