// Tests of the BlueCrystal.Data stand-in's rules the pages rest on: what Save writes, the where
// operators, result CLR types and transactions, against a real SQLite file.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using BlueCrystal.Data;
using Xunit;

namespace IXTEZO.Web.Tests
{
    public class OrmTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "orm-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly DbSession db;

        public OrmTests()
        {
            db = new DbSession("Data Source=" + file);
            db.Excute(@"CREATE TABLE tbItem (ID integer PRIMARY KEY AUTOINCREMENT, Title nvarchar(100), Enable bit NOT NULL DEFAULT 1,
  InputTime datetime, Price money, Rate float, Big bigint, Hits int NOT NULL DEFAULT 0, OrderID int, Parent int,
  Note nvarchar(50) NOT NULL DEFAULT '');
CREATE VIEW VW_Item AS SELECT i.*, i.Hits * 2 AS Twice FROM tbItem i;");
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        private int Add(string title, int orderId, bool enable = true, int hits = 0)
        {
            return db.Save(new tbItem { Title = title, OrderID = orderId, Enable = enable, Hits = hits, InputTime = new DateTime(2024, 1, 5, 10, 11, 12), Price = 19.99m });
        }

        [Fact]
        public void SaveInsertsThenUpdatesOnlyModifiedColumnsOfAnAttachedEntity()
        {
            var item = new tbItem { Title = "a", Hits = 3, Note = null };
            int id = db.Save(item);
            Assert.Equal(1, id);
            Assert.Equal(id, item.ID);                                     // a new entity takes its ID
            Assert.True(db.Get<tbItem>(id).Enable);                        // unset and null columns get their defaults
            Assert.Equal("", db.Get<tbItem>(id).Note);

            db.Excute("update tbItem set Hits = 99 where ID = 1");         // changed behind the entity's back
            var edit = new tbItem { ID = id };
            edit.Attach();
            edit.Title = "b";
            Assert.Equal(1, db.Save<tbItem>(edit));                        // attached: rows changed
            var row = db.Get<tbItem>(new object[] { id });
            Assert.Equal("b", row.Title);
            Assert.Equal(99, row.Hits);                                    // not written: not modified

            // A read entity is not attached: saving it inserts a copy and it keeps naming its row.
            row.Title = "copy";
            int copy = db.Save(row);
            Assert.Equal(2, copy);
            Assert.Equal(id, row.ID);
            Assert.Equal(99, db.Get<tbItem>(copy).Hits);
            row.Attach();
            row.Title = "root";
            db.Save(row);
            Assert.Equal("root", db.Get<tbItem>(id).Title);
            Assert.Equal("copy", db.Get<tbItem>(copy).Title);

            Assert.Equal(1, db.Delete(row));
            Assert.Null(db.Get<tbItem>(id));
        }

        [Fact]
        public void WhereOperatorsInAndLike()
        {
            Add("apple", 1, hits: 10); Add("banana", 2, hits: 20); Add("cherry", 3, enable: false, hits: 30);
            Func<WhereClip, int> count = w => db.Count<tbItem>(w);
            Assert.Equal(1, count(tbItem._.Title == "apple"));
            Assert.Equal(2, count(tbItem._.Title != "apple"));
            Assert.Equal(2, count(tbItem._.Hits > 10));
            Assert.Equal(1, count(tbItem._.Hits < 20));
            Assert.Equal(2, count(tbItem._.Hits >= 20));
            Assert.Equal(2, count(tbItem._.Hits <= 20));
            Assert.Equal(2, count(tbItem._.Enable == true));
            Assert.Equal(3, count(tbItem._.Parent == null));
            Assert.Equal(2, count(tbItem._.ID.In("1,3".Split(','))));    // strings against an int column, as the pages pass them
            Assert.Equal(2, count(tbItem._.ID.In(new List<int> { 2, 3 })));
            Assert.Equal(0, count(tbItem._.ID.In(new string[0])));
            Assert.Equal(1, count(tbItem._.Title.Like("b%")));
            Assert.Equal(2, count(tbItem._.Title.Contains("an") || tbItem._.Title.Contains("err")));
            Assert.Equal(1, count(tbItem._.Enable == true && tbItem._.Hits > 10));
            Assert.Equal(1, count(tbItem._.Enable == true & tbItem._.ID.In("2") | tbItem._.Title == "nothing"));
            Assert.Equal(1, count(new WhereClip("[ID] IN(1,2)") && tbItem._.Hits >= 20));
            WhereClip none = null;
            none = none && tbItem._.Title == "apple";                      // null joins as nothing
            Assert.True(db.Exists<tbItem>(none));
            Assert.False(!none);
            Assert.Equal(3, count(new WhereClip("1=1")));

            var names = db.From<tbItem>().Where(tbItem._.ID > 0).OrderBy(tbItem._.Enable.Asc && tbItem._.Hits.Desc).ToList().Select(x => x.Title);
            Assert.Equal(new[] { "cherry", "banana", "apple" }, names);
            Assert.Equal(2, db.Update<tbItem>(new[] { tbItem._.Enable, tbItem._.OrderID }, new object[] { false, 7 }, tbItem._.Hits < 30));
            Assert.Equal(1, db.Update<tbItem>(tbItem._.Title, "kiwi", tbItem._.ID == 1));
            Assert.Equal(3, db.Count<tbItem>(tbItem._.Enable == false));
            Assert.Equal(2, db.Delete<tbItem>(tbItem._.OrderID == 7));
        }

        [Fact]
        public void ResultsCarrySqlServerClrTypes()
        {
            Add("a", 1, hits: 4);
            db.Excute("update tbItem set Rate = 1.5, Big = 12345678901");
            var dt = db.From<VW_Item>().Where(VW_Item._.ID == 1).ToDataTable();
            var types = dt.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => c.DataType);
            Assert.Equal(typeof(int), types["ID"]);
            Assert.Equal(typeof(string), types["Title"]);
            Assert.Equal(typeof(bool), types["Enable"]);
            Assert.Equal(typeof(DateTime), types["InputTime"]);
            Assert.Equal(typeof(decimal), types["Price"]);
            Assert.Equal(typeof(double), types["Rate"]);
            Assert.Equal(typeof(long), types["Big"]);
            Assert.Equal(typeof(int), types["Twice"]);                    // computed: integers that fit
            Assert.Equal(8, dt.Rows[0]["Twice"]);
            Assert.Equal(19.99m, dt.Rows[0]["Price"]);
            Assert.Equal(new DateTime(2024, 1, 5, 10, 11, 12), dt.Rows[0]["InputTime"]);
            Assert.Equal(DBNull.Value, dt.Rows[0]["Parent"]);
            Assert.Equal("2024-01-05 10:11:12", db.FromSql("select InputTime || '' from tbItem").ToScalar());   // stored as text

            var empty = db.From<tbItem>().Select(tbItem._.ID, tbItem._.Price).Where(tbItem._.ID == 0).ToDataTable();
            Assert.Equal(new[] { typeof(int), typeof(decimal) }, empty.Columns.Cast<DataColumn>().Select(c => c.DataType));
            Assert.Equal(1, db.FromSql("select count(*) from tbItem").ToScalar());
            Assert.Equal(1, (int)db.Max<tbItem>(tbItem._.ID, new WhereClip("1=1")));
            Assert.Equal(1, (int)db.Max(tbItem._.ID, new WhereClip("1=1")));
            Assert.Equal("a", db.From<tbItem>().Select(tbItem._.Title).Where(tbItem._.ID == 1).ToScalar().ToString());

            var item = db.FromSql("select top 1 * from VW_Item where Enable=1").ToFirst<VW_Item>();
            Assert.Equal(19.99m, item.Price);
            Assert.Equal(8, item.Twice);
            Assert.Null(item.Parent);
            Add("b", 2);
            Assert.Equal(1, db.From<tbItem>().OrderBy(tbItem._.ID.Desc).ToDataTable(1).Rows.Count);
        }

        [Fact]
        public void TransactionsCommitOrRollBack()
        {
            var tran = db.BeginTran();
            tran.Save(new tbItem { Title = "gone" });
            tran.Rollback();
            tran.Close();
            Assert.Equal(0, db.Count<tbItem>(null));

            tran = db.BeginTran();
            int id = tran.Save<tbItem>(new tbItem { Title = "kept", Hits = 5 });
            tran.Excute("UPDATE tbItem SET [Hits]=[Hits]-2 WHERE [Title]='kept'");
            Assert.Equal(3, tran.From<tbItem>().Select(tbItem._.Hits).Where(tbItem._.ID == id).ToScalar());
            Assert.Equal(0, db.Count<tbItem>(null));                     // others see it only after the commit
            tran.Commit();
            tran.Close();
            tran.Rollback();                                              // after commit: nothing to undo
            tran.Close();
            Assert.Equal(3, db.Get<tbItem>(id).Hits);
        }

        public class tbItem : Entity
        {
            public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
            public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
            public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
            public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
            public decimal Price { get { return Get<decimal>("Price"); } set { Set("Price", value); } }
            public int Hits { get { return Get<int>("Hits"); } set { Set("Hits", value); } }
            public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
            public string Note { get { return Get<string>("Note"); } set { Set("Note", value); } }
            public static class _
            {
                public static readonly Field ID = new Field("ID", "tbItem");
                public static readonly Field Title = new Field("Title", "tbItem");
                public static readonly Field Enable = new Field("Enable", "tbItem");
                public static readonly Field Price = new Field("Price", "tbItem");
                public static readonly Field Hits = new Field("Hits", "tbItem");
                public static readonly Field OrderID = new Field("OrderID", "tbItem");
                public static readonly Field Parent = new Field("Parent", "tbItem");
            }
        }

        public class VW_Item : Entity
        {
            public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
            public decimal Price { get { return Get<decimal>("Price"); } set { Set("Price", value); } }
            public long Twice { get { return Get<long>("Twice"); } set { Set("Twice", value); } }
            public int? Parent { get { return Get<int?>("Parent"); } set { Set("Parent", value); } }
            public static class _
            {
                public static readonly Field ID = new Field("ID", "VW_Item");
            }
        }
    }
}
