// The schema (src/App_Data/schema.sql) against the entity classes: a fresh database built from the
// script has a table or view for every IXTEZO.Entities class, with a column for each of its
// properties.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;
using Xunit;

namespace IXTEZO.Web.Tests
{
    public class SchemaTests
    {
        /// <summary>src/App_Data/schema.sql, found by walking up from the test assembly's folder (its
        /// original folder: the xunit runner may run a shadow copy), or else from the current one.</summary>
        internal static string SchemaPath()
        {
            var starts = new List<string>();
            var asm = typeof(SchemaTests).Assembly;
#pragma warning disable 618
            if (!string.IsNullOrEmpty(asm.CodeBase))
                starts.Add(Path.GetDirectoryName(new Uri(asm.CodeBase).LocalPath));
#pragma warning restore 618
            starts.Add(AppDomain.CurrentDomain.BaseDirectory);
            starts.Add(Path.GetDirectoryName(asm.Location));
            starts.Add(Directory.GetCurrentDirectory());
            foreach (string start in starts)
            {
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    string path = Path.Combine(dir.FullName, "src", "App_Data", "schema.sql");
                    if (File.Exists(path))
                        return path;
                }
            }
            throw new FileNotFoundException("src/App_Data/schema.sql not found above " + string.Join(", ", starts));
        }

        /// <summary>The column names of a table or view, or an empty set when there is none.</summary>
        private static HashSet<string> Columns(SqliteConnection conn, string table)
        {
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "PRAGMA table_info([" + table + "])";
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                        names.Add(Convert.ToString(r["name"]));
                }
            }
            return names;
        }

        [Fact]
        public void EveryEntityPropertyIsAColumnOfItsTableOrView()
        {
            string db = Path.Combine(Path.GetTempPath(), "schema-test-" + Guid.NewGuid().ToString("N") + ".db");
            try
            {
                using (var conn = new SqliteConnection("Data Source=" + db))
                {
                    conn.Open();
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = File.ReadAllText(SchemaPath());
                        cmd.ExecuteNonQuery();
                    }

                    var entities = typeof(IXTEZO.Entities.tbNews).Assembly.GetTypes()
                        .Where(t => t.Namespace == "IXTEZO.Entities" && t.IsClass && !t.IsAbstract
                                    && typeof(BlueCrystal.Data.Entity).IsAssignableFrom(t))
                        .OrderBy(t => t.Name, StringComparer.Ordinal)
                        .ToList();
                    Assert.NotEmpty(entities);

                    var problems = new List<string>();
                    foreach (var type in entities)
                    {
                        var columns = Columns(conn, type.Name);
                        if (columns.Count == 0)
                        {
                            problems.Add(type.Name + ": no such table or view");
                            continue;
                        }
                        foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                        {
                            if (p.GetIndexParameters().Length == 0 && !columns.Contains(p.Name))
                                problems.Add(type.Name + "." + p.Name + ": no such column");
                        }
                    }
                    Assert.True(problems.Count == 0,
                        problems.Count + " mismatch(es) between the entities and schema.sql:\n" + string.Join("\n", problems));
                }
            }
            finally
            {
                SqliteConnection.ClearAllPools();
                if (File.Exists(db))
                    File.Delete(db);
            }
        }

        [Fact]
        public void AnEntityRoundTripsThroughTheOrmWithItsClrTypes()
        {
            string file = Path.Combine(Path.GetTempPath(), "schema-" + Guid.NewGuid().ToString("N") + ".db");
            try
            {
                var db = new BlueCrystal.Data.DbSession("Data Source=" + file);
                db.Excute(File.ReadAllText(SchemaPath()));
                // tbDownload has a column of every type in use: int, string, bool, DateTime, decimal, double.
                var item = new IXTEZO.Entities.tbDownload { Title = "manual", OrderID = 7, Enable = true, Discount = 0.5, Price = 12.34m, InputTime = new DateTime(2024, 5, 6, 7, 8, 9) };
                int id = db.Save(item);
                var read = db.Get<IXTEZO.Entities.tbDownload>(id);
                Assert.Equal("manual", read.Title);
                Assert.Equal(7, read.OrderID);
                Assert.True(read.Enable);
                Assert.Equal(0.5, read.Discount);
                Assert.Equal(12.34m, read.Price);
                Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), read.InputTime);

                var update = new IXTEZO.Entities.tbDownload { ID = id, Title = "guide" };
                update.Attach();
                Assert.Equal(1, db.Save(update));
                var row = db.FromSql("select * from tbDownload where ID=" + id).ToDataTable().Rows[0];
                Assert.Equal("guide", row["Title"]);
                Assert.IsType<int>(row["OrderID"]);
                Assert.IsType<bool>(row["Enable"]);
                Assert.IsType<DateTime>(row["InputTime"]);
                Assert.IsType<double>(row["Discount"]);
                Assert.IsType<decimal>(row["Price"]);
                Assert.Equal(7, row["OrderID"]);

                Assert.Equal(1, db.Delete<IXTEZO.Entities.tbDownload>(IXTEZO.Entities.tbDownload._.ID == id));
                Assert.Null(db.Get<IXTEZO.Entities.tbDownload>(id));
            }
            finally
            {
                File.Delete(file);
            }
        }
}
}
