// Stand-in for BlueCrystal.Data's DbSession: the ORM the pages call, over one SQLite database
// (Mono.Data.Sqlite). DbSession.Default reads the connection string "DbConnection" from the
// site's config, e.g. "Data Source=|DataDirectory|ixtezo.db" (|DataDirectory| = the app's
// App_Data folder). Each call opens its own connection; BeginTran() holds one for a DbTran.
// The ORM writes SQLite with parameters for its own queries; SQL the pages give (FromSql,
// Excute) passes through SqlRewriter first.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using Mono.Data.Sqlite;

namespace BlueCrystal.Data
{
    public class DbSession
    {
        private static readonly object gate = new object();
        private static DbSession defaultSession;
        internal readonly Runner Runner;

        public DbSession(string connectionString)
        {
            TSqlFunctions.Register();
            Runner = new Runner(connectionString);
        }

        /// <summary>The site's database: connection string "DbConnection".</summary>
        public static DbSession Default
        {
            get
            {
                lock (gate)
                {
                    if (defaultSession == null)
                    {
                        var cs = ConfigurationManager.ConnectionStrings["DbConnection"];
                        if (cs == null) throw new ConfigurationErrorsException("The connection string \"DbConnection\" is missing.");
                        defaultSession = new DbSession(ExpandDataDirectory(cs.ConnectionString));
                    }
                    return defaultSession;
                }
            }
        }

        private static string ExpandDataDirectory(string cs)
        {
            const string token = "|DataDirectory|";
            int at = cs.IndexOf(token, StringComparison.OrdinalIgnoreCase);
            if (at < 0) return cs;
            string dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
            if (string.IsNullOrEmpty(dir))
                dir = HostingEnvironment.IsHosted ? HostingEnvironment.MapPath("~/App_Data/") : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
            Directory.CreateDirectory(dir);
            return cs.Substring(0, at) + dir.TrimEnd('/', '\\') + Path.DirectorySeparatorChar + cs.Substring(at + token.Length).TrimStart('/', '\\');
        }

        // ---- reading ----

        /// <summary>The row with this ID (Get&lt;T&gt;(id) or Get&lt;T&gt;(new object[] { id })), or null.</summary>
        public T Get<T>(params object[] ids) where T : Entity, new()
        {
            if (ids == null || ids.Length == 0) return null;
            return From<T>().Where(new Field("ID", typeof(T).Name) == ids[0]).ToFirst();
        }

        /// <summary>The first row matching where, or null.</summary>
        public T Get<T>(WhereClip where) where T : Entity, new()
        {
            return From<T>().Where(where).ToFirst();
        }

        public FromSection<T> From<T>() where T : Entity, new()
        {
            return new FromSection<T>(Runner);
        }

        /// <summary>Given T-SQL, rewritten for SQLite.</summary>
        public SqlSection FromSql(string sql)
        {
            return new SqlSection(Runner, sql);
        }

        public int Count<T>(WhereClip where) where T : Entity
        {
            return Convert.ToInt32(Aggregate(typeof(T).Name, "count(*)", where));
        }

        public bool Exists<T>(WhereClip where) where T : Entity
        {
            return Count<T>(where) > 0;
        }

        /// <summary>max(field) over the rows matching where (DBNull when there are none).</summary>
        public object Max<T>(Field field, WhereClip where) where T : Entity
        {
            return Aggregate(typeof(T).Name, "max(" + field.Sql + ")", where);
        }

        /// <summary>max(field) over the field's own table.</summary>
        public object Max(Field field, WhereClip where)
        {
            return Aggregate(field.TableName, "max(" + field.Sql + ")", where);
        }

        private object Aggregate(string table, string expr, WhereClip where)
        {
            var ps = new List<object>();
            var dt = Runner.Query("SELECT " + expr + " FROM [" + table + "]" + Sql.Where(where, ps), ps);
            return dt.Rows[0][0];
        }

        // ---- writing ----

        /// <summary>Inserts (returns the new ID) or, when attached, updates (returns the rows changed).</summary>
        public int Save<T>(T entity) where T : Entity
        {
            return Sql.Save(Runner, entity);
        }

        public int Update<T>(Field field, object value, WhereClip where) where T : Entity
        {
            return Update<T>(new[] { field }, new[] { value }, where);
        }

        public int Update<T>(Field[] fields, object[] values, WhereClip where) where T : Entity
        {
            var ps = new List<object>();
            string set = string.Join(", ", fields.Select((f, i) => { ps.Add(values[i]); return f.Sql + " = @p" + (ps.Count - 1); }));
            return Runner.Execute("UPDATE [" + typeof(T).Name + "] SET " + set + Sql.Where(where, ps), ps);
        }

        public int Delete<T>(WhereClip where) where T : Entity
        {
            var ps = new List<object>();
            return Runner.Execute("DELETE FROM [" + typeof(T).Name + "]" + Sql.Where(where, ps), ps);
        }

        /// <summary>Deletes the entity's row (by its ID).</summary>
        public int Delete<T>(T entity) where T : Entity
        {
            return Runner.Execute("DELETE FROM [" + entity.TableName + "] WHERE [ID] = @p0", new List<object> { entity.GetColumn("ID") });
        }

        /// <summary>Runs given T-SQL (one statement or a script); returns the rows changed.</summary>
        public int Excute(string sql)
        {
            return Runner.Execute(SqlRewriter.Rewrite(sql), null);
        }

        public DbTran BeginTran()
        {
            return new DbTran(Runner.ConnectionString);
        }
    }

    /// <summary>A transaction on one connection: Commit or Rollback, then Close (both may repeat).</summary>
    public class DbTran
    {
        private readonly Runner runner;

        internal DbTran(string connectionString)
        {
            runner = new Runner(connectionString, true);
        }

        public FromSection<T> From<T>() where T : Entity, new() { return new FromSection<T>(runner); }
        public int Save<T>(T entity) where T : Entity { return Sql.Save(runner, entity); }
        public int Excute(string sql) { return runner.Execute(SqlRewriter.Rewrite(sql), null); }
        public void Commit() { runner.EndTransaction(true); }
        public void Rollback() { runner.EndTransaction(false); }
        public void Close() { runner.EndTransaction(false, true); }
    }

    /// <summary>From&lt;T&gt;(): a query on T's table or view.</summary>
    public class FromSection<T> where T : Entity, new()
    {
        private readonly Runner runner;
        private WhereClip where;
        private OrderByClip order;
        private Field[] fields;

        internal FromSection(Runner runner) { this.runner = runner; }

        public FromSection<T> Where(WhereClip where) { this.where = this.where & where; return this; }
        public FromSection<T> OrderBy(OrderByClip order) { this.order = this.order & order; return this; }
        public FromSection<T> Select(params Field[] fields) { this.fields = fields; return this; }

        private DataTable Run(int top)
        {
            var ps = new List<object>();
            string cols = fields == null || fields.Length == 0 || fields.Any(f => f.Name == "*") ? "*" : string.Join(", ", fields.Select(f => f.Sql));
            string sql = "SELECT " + cols + " FROM [" + typeof(T).Name + "]" + Sql.Where(where, ps)
                + (order == null || order.Sql.Length == 0 ? "" : " ORDER BY " + order.Sql)
                + (top > 0 ? " LIMIT " + top : "");
            return runner.Query(sql, ps);
        }

        public DataTable ToDataTable() { return Run(0); }
        /// <summary>The first top rows.</summary>
        public DataTable ToDataTable(int top) { return Run(top); }
        public List<T> ToList() { return Run(0).Rows.Cast<DataRow>().Select(DbValue.ToEntity<T>).ToList(); }
        public T ToFirst() { var dt = Run(1); return dt.Rows.Count == 0 ? null : DbValue.ToEntity<T>(dt.Rows[0]); }
        /// <summary>The first column of the first row; null when there is no row.</summary>
        public object ToScalar() { var dt = Run(1); return dt.Rows.Count == 0 ? null : dt.Rows[0][0]; }
    }

    /// <summary>FromSql(text): given T-SQL, rewritten for SQLite.</summary>
    public class SqlSection
    {
        private readonly Runner runner;
        private readonly string sql;

        internal SqlSection(Runner runner, string sql) { this.runner = runner; this.sql = SqlRewriter.Rewrite(sql); }

        public DataTable ToDataTable() { return runner.Query(sql, null); }
        /// <summary>The first column of the first row; null when there is no row.</summary>
        public object ToScalar() { var dt = ToDataTable(); return dt.Rows.Count == 0 || dt.Columns.Count == 0 ? null : dt.Rows[0][0]; }
        public T ToScalar<T>()
        {
            object v = ToScalar();
            if (v == null || v is DBNull) return default(T);
            return (T)DbValue.ChangeType(v, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }
        public T ToFirst<T>() where T : Entity, new() { var dt = ToDataTable(); return dt.Rows.Count == 0 ? null : DbValue.ToEntity<T>(dt.Rows[0]); }
        public int Execute() { return runner.Execute(sql, null); }
    }

    /// <summary>Runs SQL on a fresh connection per call, or on the one connection a DbTran holds.</summary>
    internal sealed class Runner
    {
        public readonly string ConnectionString;
        private readonly bool transactional;
        private SqliteConnection held;
        private SqliteTransaction tran;

        public Runner(string connectionString, bool transactional = false)
        {
            ConnectionString = connectionString;
            this.transactional = transactional;
            if (!transactional) return;
            held = Open();
            tran = held.BeginTransaction();
        }

        private SqliteConnection Open()
        {
            var c = new SqliteConnection(ConnectionString);
            c.Open();
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "PRAGMA busy_timeout = 30000";
                cmd.ExecuteNonQuery();
            }
            return c;
        }

        /// <summary>Commits or rolls back the transaction if still open; close also releases the connection.</summary>
        public void EndTransaction(bool commit, bool close = false)
        {
            var t = tran;
            tran = null;
            if (t != null)
            {
                if (commit) t.Commit();
                else try { t.Rollback(); } catch (SqliteException) { }
            }
            if (close && held != null) { held.Dispose(); held = null; }
        }

        public TResult Run<TResult>(string sql, List<object> ps, Func<SqliteCommand, TResult> f)
        {
            if (transactional && held == null) throw new InvalidOperationException("The transaction is closed.");
            SqliteConnection c = held ?? Open();
            try
            {
                using (var cmd = c.CreateCommand())
                {
                    cmd.CommandText = IdentityInsert(c, sql);
                    if (tran != null) cmd.Transaction = tran;
                    for (int i = 0; ps != null && i < ps.Count; i++)
                        cmd.Parameters.Add(new SqliteParameter("@p" + i, DbValue.ToParam(ps[i])));
                    return f(cmd);
                }
            }
            finally
            {
                if (held == null) c.Dispose();
            }
        }

        private static readonly System.Text.RegularExpressions.Regex InsertWithoutColumns = new System.Text.RegularExpressions.Regex(
            @"^(\s*insert\s+into\s+\[?(\w+)\]?)\s+values\s*\(", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        /// <summary>
        /// T-SQL's INSERT INTO t VALUES (...) without a column list leaves out t's identity column:
        /// the same insert gets t's other columns named here (the ID column is the identity).
        /// </summary>
        private static string IdentityInsert(SqliteConnection c, string sql)
        {
            var m = InsertWithoutColumns.Match(sql);
            if (!m.Success) return sql;
            var columns = new List<string>();
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "PRAGMA table_info([" + m.Groups[2].Value + "])";
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) columns.Add(r.GetString(1));
            }
            if (!columns.Remove("ID")) return sql;
            return m.Groups[1].Value + " (" + string.Join(", ", columns.Select(n => "[" + n + "]")) + ") VALUES (" + sql.Substring(m.Index + m.Length);
        }

        public DataTable Query(string sql, List<object> ps)
        {
            return Run(sql, ps, cmd => { using (var r = cmd.ExecuteReader()) return DbValue.Read(r); });
        }

        public int Execute(string sql, List<object> ps)
        {
            return Run(sql, ps, cmd => cmd.ExecuteNonQuery());
        }
    }

    /// <summary>The SQL the ORM writes for entities.</summary>
    internal static class Sql
    {
        public static string Where(WhereClip where, List<object> ps)
        {
            return WhereClip.IsEmpty(where) ? "" : " WHERE " + where.ToSql(ps);
        }

        public static int Save(Runner runner, Entity e)
        {
            var ps = new List<object>();
            if (e.IsAttached)
            {
                var cols = e.ModifiedColumns.Where(c => !c.Equals("ID", StringComparison.OrdinalIgnoreCase)).ToList();
                string set = string.Join(", ", cols.Select(c => { ps.Add(e.GetColumn(c)); return "[" + c + "] = @p" + (ps.Count - 1); }));
                ps.Add(e.GetColumn("ID"));
                string key = " WHERE [ID] = @p" + (ps.Count - 1);
                int rows = cols.Count == 0
                    ? Convert.ToInt32(runner.Query("SELECT count(*) FROM [" + e.TableName + "]" + key, ps).Rows[0][0])
                    : runner.Execute("UPDATE [" + e.TableName + "] SET " + set + key, ps);
                e.ClearModified();
                return rows;
            }
            // Insert every non-null value the entity holds except its ID (other columns get their
            // defaults); an entity without an ID takes the new one.
            var values = e.Values.Where(kv => kv.Value != null && !kv.Key.Equals("ID", StringComparison.OrdinalIgnoreCase)).ToList();
            values.ForEach(kv => ps.Add(kv.Value));
            string sql = values.Count == 0
                ? "INSERT INTO [" + e.TableName + "] DEFAULT VALUES"
                : "INSERT INTO [" + e.TableName + "] (" + string.Join(", ", values.Select(kv => "[" + kv.Key + "]")) + ") VALUES ("
                  + string.Join(", ", values.Select((kv, i) => "@p" + i)) + ")";
            int id = runner.Run(sql, ps, cmd =>
            {
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                cmd.CommandText = "SELECT last_insert_rowid()";
                return Convert.ToInt32(cmd.ExecuteScalar());
            });
            object old = e.GetColumn("ID");
            if (old == null || Convert.ToInt64(old) == 0) e.SetKey(id);
            e.ClearModified();
            return id;
        }
    }
}
