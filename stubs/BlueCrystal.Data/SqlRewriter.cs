// Part of the stand-in for the BlueCrystal.Data ORM: the one T-SQL -> SQLite rewrite that given
// SQL (FromSql, Excute, new WhereClip(text), new OrderByClip(text)) passes through. It covers
// exactly what the pages write: [brackets] (kept: SQLite reads them), SELECT TOP n (-> LIMIT n
// at the end of that select), N'...' (-> '...'), isnull( (-> ifnull(), + joining strings
// (-> || when a chain of + has a string literal or a cast/convert to a char type among its
// operands), DATEADD/DATEDIFF/CONVERT (their unit or type word becomes a string for the
// functions registered in TSqlFunctions, which also supply GETDATE, LEN, CHARINDEX, NEWID and
// OBJECT_ID), information_schema.columns and dbo.SysObjects (-> subqueries over sqlite_master).
// Text inside quotes and comments is never changed; plain SQLite passes through untouched.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace BlueCrystal.Data
{
    public static class SqlRewriter
    {
        private enum K { Space, Comment, Str, Ident, Quoted, Num, Op, Raw }

        private sealed class Tok
        {
            public K Kind; public string Text;
            public Tok(K kind, string text) { Kind = kind; Text = text; }
            public bool Is(string word) { return (Kind == K.Ident || Kind == K.Op) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// Only TABLE_NAME, COLUMN_NAME, DATA_TYPE and ORDINAL_POSITION exist here; SQL Server's
        /// view also has columns such as IS_NULLABLE and CHARACTER_MAXIMUM_LENGTH, which queries
        /// through this subquery cannot read.
        /// </summary>
        private const string InformationSchemaColumns =
            "(SELECT m.name COLLATE NOCASE AS TABLE_NAME, p.name COLLATE NOCASE AS COLUMN_NAME, " +
            "lower(trim(substr(p.type, 1, instr(p.type || '(', '(') - 1))) AS DATA_TYPE, p.cid + 1 AS ORDINAL_POSITION " +
            "FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type IN ('table','view'))";

        /// <summary>
        /// ID is the name text here, not SQL Server's integer object id, and only tables ('U') and
        /// views ('V') are listed, so procedures and other objects are never found.
        /// </summary>
        private const string SysObjects =
            "(SELECT name COLLATE NOCASE AS ID, name COLLATE NOCASE AS name, " +
            "CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS xtype FROM sqlite_master WHERE type IN ('table','view'))";

        private static readonly string[] CharTypes = { "varchar", "nvarchar", "char", "nchar", "text", "ntext" };

        public static string Rewrite(string sql)
        {
            if (string.IsNullOrEmpty(sql)) return sql;
            sql = RewriteCreateTable(sql);
            var t = Tokenize(sql);
            for (int i = 0; i < t.Count; i++)
            {
                int n = Next(t, i);
                // N'...' -> '...'
                if (t[i].Is("N") && i + 1 < t.Count && t[i + 1].Kind == K.Str)
                    t[i] = new Tok(K.Space, "");
                // isnull(a, b) -> ifnull(a, b)
                else if (t[i].Is("isnull") && n < t.Count && t[n].Is("("))
                    t[i].Text = "ifnull";
                // DATEADD(dd, ...), DATEDIFF(yy, ...), CONVERT(datetime, ...): the unit/type word becomes a string.
                else if ((t[i].Is("dateadd") || t[i].Is("datediff") || t[i].Is("convert")) && n < t.Count && t[n].Is("("))
                {
                    int a = Next(t, n);
                    if (a < t.Count && t[a].Kind == K.Ident)
                    {
                        int b = Next(t, a);
                        // With the length dropped, nothing is cut: CONVERT(varchar(5), x) returns
                        // a longer string x whole here, whereas SQL Server truncates it to 5
                        // characters.
                        if (t[i].Is("convert") && b < t.Count && t[b].Is("("))   // varchar(50): drop the length
                            for (int e = Close(t, b); b <= e; b++) t[b] = new Tok(K.Space, "");
                        t[a] = new Tok(K.Str, "'" + t[a].Text.ToLowerInvariant() + "'");
                    }
                }
                // information_schema.columns, dbo.SysObjects / SysObjects -> subqueries
                else if (t[i].Is("information_schema") && n < t.Count && t[n].Is(".") && Next(t, n) < t.Count && t[Next(t, n)].Is("columns"))
                    Replace(t, i, Next(t, n), InformationSchemaColumns);
                else if (t[i].Is("dbo") && n < t.Count && t[n].Is(".") && Next(t, n) < t.Count && t[Next(t, n)].Is("sysobjects"))
                    Replace(t, i, Next(t, n), SysObjects);
                else if (t[i].Is("sysobjects") && !(Prev(t, i) >= 0 && t[Prev(t, i)].Is(".")))
                    Replace(t, i, i, SysObjects);
            }
            RewritePlus(t);
            RewriteTop(t);
            var sb = new StringBuilder();
            foreach (var tok in t) sb.Append(tok.Text);
            return sb.ToString();
        }

        private static readonly Regex CreateTable = new Regex(@"\bCREATE\s+TABLE\b", RegexOptions.IgnoreCase);
        private static readonly Regex OnPrimary = new Regex(@"\s+ON\s+\[?PRIMARY\]?", RegexOptions.IgnoreCase);
        /// <summary>
        /// The seed and increment are discarded: IDENTITY(100, 5) numbers rows from 1 in steps of 1
        /// after the rewrite, unlike SQL Server.
        /// </summary>
        private static readonly Regex Identity = new Regex(@"(\[int\]|\bint\b)\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex KeyConstraint = new Regex(@",\s*CONSTRAINT\s+\[?\w+\]?\s+PRIMARY\s+KEY\s+(NON)?CLUSTERED\s*\([^)]*\)", RegexOptions.IgnoreCase);

        /// <summary>
        /// CREATE TABLE: drops ON [PRIMARY]; an int IDENTITY(1,1) column becomes SQLite's
        /// INTEGER PRIMARY KEY AUTOINCREMENT, and then the table's own PRIMARY KEY CLUSTERED constraint goes.
        /// </summary>
        private static string RewriteCreateTable(string sql)
        {
            if (!CreateTable.IsMatch(sql)) return sql;
            sql = OnPrimary.Replace(sql, string.Empty);
            if (Identity.IsMatch(sql)) sql = KeyConstraint.Replace(Identity.Replace(sql, "INTEGER PRIMARY KEY AUTOINCREMENT"), string.Empty);
            return sql;
        }

        private static void Replace(List<Tok> t, int from, int to, string raw)
        {
            t[from] = new Tok(K.Raw, raw);
            for (int k = from + 1; k <= to; k++) t[k] = new Tok(K.Space, "");
        }

        // ---- + joining strings -> || ----

        private static void RewritePlus(List<Tok> t)
        {
            // A chain of + with no string literal or char cast stays +, which SQLite always treats
            // as numeric addition ('ab' + 'cd' gives 0) while SQL Server joins two varchar
            // columns. A string literal turns the whole chain into ||, so '1' + 2 gives '12' here
            // but 3 in SQL Server.
            var done = new HashSet<int>();
            for (int k = 0; k < t.Count; k++)
            {
                if (!t[k].Is("+") || done.Contains(k)) continue;
                var pluses = new List<int>();
                int start, end, cur = k;
                bool stringy, s;
                if (!OperandLeft(t, Prev(t, k), out start, out stringy)) { done.Add(k); continue; }
                pluses.Add(k);
                // walk left over "operand +" pairs, then right over "+ operand" pairs
                for (int p = Prev(t, start); p >= 0 && t[p].Is("+") && OperandLeft(t, Prev(t, p), out start, out s); p = Prev(t, start))
                {
                    pluses.Add(p); stringy |= s;
                }
                while (OperandRight(t, Next(t, cur), out end, out s))
                {
                    stringy |= s;
                    cur = Next(t, end);
                    if (cur >= t.Count || !t[cur].Is("+")) break;
                    pluses.Add(cur);
                }
                if (cur < t.Count && t[cur].Is("+") && cur != k) pluses.Remove(cur);   // a trailing + without an operand
                foreach (var p in pluses) { done.Add(p); if (stringy) t[p] = new Tok(K.Op, "||"); }
            }
        }

        private static bool OperandLeft(List<Tok> t, int end, out int start, out bool stringy)
        {
            start = end; stringy = false;
            if (end < 0) return false;
            var tok = t[end];
            if (tok.Kind == K.Str) { stringy = true; return true; }
            if (tok.Kind == K.Num) return true;
            if (tok.Is(")"))
            {
                start = Open(t, end);
                int f = Prev(t, start);
                if (f >= 0 && t[f].Kind == K.Ident && f == start - 1)
                {
                    stringy = CastsToChar(t, f, start, end);
                    start = f;
                }
            }
            else if (tok.Kind != K.Ident && tok.Kind != K.Quoted) return false;
            // dotted names: a.b.c
            while (true)
            {
                int d = Prev(t, start), q = d >= 0 ? Prev(t, d) : -1;
                if (d >= 0 && t[d].Is(".") && q >= 0 && (t[q].Kind == K.Ident || t[q].Kind == K.Quoted)) start = q; else break;
            }
            return true;
        }

        private static bool OperandRight(List<Tok> t, int start, out int end, out bool stringy)
        {
            end = start; stringy = false;
            if (start >= t.Count) return false;
            var tok = t[start];
            if (tok.Kind == K.Str) { stringy = true; return true; }
            if (tok.Kind == K.Num) return true;
            if (tok.Is("(")) { end = Close(t, start); return true; }
            if (tok.Kind != K.Ident && tok.Kind != K.Quoted) return false;
            while (true)
            {
                int d = Next(t, end), q = Next(t, d);
                if (d < t.Count && t[d].Is(".") && q < t.Count && (t[q].Kind == K.Ident || t[q].Kind == K.Quoted)) end = q; else break;
            }
            if (end + 1 < t.Count && t[end + 1].Is("("))
            {
                int close = Close(t, end + 1);
                stringy = CastsToChar(t, end, end + 1, close);
                end = close;
            }
            return true;
        }

        // cast(x AS varchar...) or convert('varchar', ...) (after the type word became a string)
        private static bool CastsToChar(List<Tok> t, int name, int open, int close)
        {
            if (t[name].Is("cast"))
            {
                for (int i = open + 1; i < close; i++)
                    if (t[i].Is("as")) { int ty = Next(t, i); return ty < close && CharTypes.Any(c => t[ty].Is(c)); }
            }
            else if (t[name].Is("convert"))
            {
                int ty = Next(t, open);
                return ty < close && t[ty].Kind == K.Str && CharTypes.Any(c => t[ty].Text == "'" + c + "'");
            }
            return false;
        }

        // ---- SELECT [DISTINCT] TOP n ... -> SELECT [DISTINCT] ... LIMIT n ----

        private static void RewriteTop(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("select")) continue;
                int top = Next(t, i);
                if (top < t.Count && (t[top].Is("distinct") || t[top].Is("all"))) top = Next(t, top);
                if (top >= t.Count || !t[top].Is("top")) continue;
                int n = Next(t, top), nEnd = n;
                if (n >= t.Count) continue;
                if (t[n].Is("(")) nEnd = Close(t, n);
                else if (t[n].Kind != K.Num) continue;
                string count = string.Concat(t.Skip(n).Take(nEnd - n + 1).Select(x => x.Text));
                for (int k = top; k <= nEnd; k++) t[k] = new Tok(K.Space, "");
                if (nEnd + 1 < t.Count && t[nEnd + 1].Kind == K.Space) t[nEnd + 1] = new Tok(K.Space, "");
                // the select ends at the closing parenthesis around it, a ';' or the end of the text
                int depth = 0, end = nEnd + 1;
                for (; end < t.Count; end++)
                {
                    if (t[end].Is("(")) depth++;
                    else if (t[end].Is(")")) { if (depth-- == 0) break; }
                    else if (t[end].Is(";") && depth == 0) break;
                }
                while (end - 1 > nEnd && (t[end - 1].Kind == K.Space || t[end - 1].Kind == K.Comment)) end--;
                // The scan stops only at an unmatched ')' or a ';', so a TOP in the first SELECT
                // of a UNION becomes a LIMIT on the whole compound, where SQL Server limits only
                // that SELECT.
                t.Insert(end, new Tok(K.Raw, " LIMIT " + count));
            }
        }

        // ---- tokens ----

        private static int Next(List<Tok> t, int i)
        {
            do i++; while (i < t.Count && (t[i].Kind == K.Space || t[i].Kind == K.Comment));
            return i;
        }

        private static int Prev(List<Tok> t, int i)
        {
            do i--; while (i >= 0 && (t[i].Kind == K.Space || t[i].Kind == K.Comment));
            return i;
        }

        private static int Close(List<Tok> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Is("(")) depth++;
                else if (t[i].Is(")") && --depth == 0) return i;
            }
            return t.Count - 1;
        }

        private static int Open(List<Tok> t, int close)
        {
            int depth = 0;
            for (int i = close; i >= 0; i--)
            {
                if (t[i].Is(")")) depth++;
                else if (t[i].Is("(") && --depth == 0) return i;
            }
            return 0;
        }

        private static readonly string[] TwoCharOps = { "||", "<=", ">=", "<>", "!=", "==", "<<", ">>" };

        private static List<Tok> Tokenize(string s)
        {
            var t = new List<Tok>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int j = i + 1;
                K kind;
                if (char.IsWhiteSpace(c))
                {
                    while (j < s.Length && char.IsWhiteSpace(s[j])) j++;
                    kind = K.Space;
                }
                else if (c == '-' && j < s.Length && s[j] == '-')
                {
                    while (j < s.Length && s[j] != '\n') j++;
                    kind = K.Comment;
                }
                else if (c == '/' && j < s.Length && s[j] == '*')
                {
                    int e = s.IndexOf("*/", j + 1, StringComparison.Ordinal);
                    j = e < 0 ? s.Length : e + 2;
                    kind = K.Comment;
                }
                else if (c == '\'' || c == '"' || c == '[' || c == '`')
                {
                    char close = c == '[' ? ']' : c;
                    while (j < s.Length)
                    {
                        if (s[j] == close)
                        {
                            if (j + 1 < s.Length && s[j + 1] == close) { j += 2; continue; }   // '' or ]] inside
                            j++; break;
                        }
                        j++;
                    }
                    if (j > s.Length) j = s.Length;
                    kind = c == '\'' ? K.Str : K.Quoted;
                }
                else if (char.IsDigit(c))
                {
                    while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '.')) j++;
                    kind = K.Num;
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
                {
                    while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '@' || s[j] == '#' || s[j] == '$')) j++;
                    kind = K.Ident;
                }
                else
                {
                    if (j < s.Length && TwoCharOps.Contains(s.Substring(i, 2))) j++;
                    kind = K.Op;
                }
                t.Add(new Tok(kind, s.Substring(i, j - i)));
                i = j;
            }
            return t;
        }
    }
}
