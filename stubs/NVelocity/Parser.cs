// Stands in for the NVelocity template engine: turns template text into an immutable node tree.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using NVelocity.Runtime;

namespace NVelocity
{
    internal sealed class Parser
    {
        sealed class Stop { public string Kind; public Expr Cond; public int Line; }

        /// <summary>
        /// Only these six directives are recognised, so #macro, #include, #parse and #stop, which
        /// NVelocity handles, are copied to the output as plain text in this stub.
        /// </summary>
        static readonly HashSet<string> Directives = new HashSet<string> { "if", "elseif", "else", "end", "foreach", "set" };

        readonly string s, name;
        readonly int baseLine;
        readonly bool gobble; // drop lines that hold only a directive or comment
        readonly List<int> lineStarts = new List<int> { 0 };
        int pos;

        internal Parser(string text, string name, int baseLine, bool gobble)
        {
            s = text; this.name = name; this.baseLine = baseLine; this.gobble = gobble;
            for (int i = 0; i < s.Length; i++) if (s[i] == '\n') lineStarts.Add(i + 1);
        }

        internal Node[] ParseTemplate()
        {
            Stop stop;
            var nodes = ParseBlock(out stop);
            if (stop != null) throw Error("#" + stop.Kind + " without #if or #foreach", stop.Line);
            return nodes;
        }

        int LineAt(int p)
        {
            int i = lineStarts.BinarySearch(p);
            return baseLine + (i >= 0 ? i : ~i - 1) + 1;
        }

        VelocityException Error(string message, int line) { return new VelocityException(message, name, line); }
        VelocityException Error(string message) { return Error(message, LineAt(Math.Min(pos, s.Length))); }

        Node[] ParseBlock(out Stop stop)
        {
            var nodes = new List<Node>();
            var text = new StringBuilder();
            int textLine = LineAt(pos);
            stop = null;
            while (pos < s.Length)
            {
                char c = s[pos];
                if (text.Length == 0) textLine = LineAt(pos);
                if (c == '\\') { Backslashes(text); continue; }
                if (c == '$')
                {
                    int start = pos;
                    RefExpr r = TryParseRef(false);
                    if (r == null) { text.Append('$'); pos = start + 1; continue; }
                    Flush(text, nodes, textLine);
                    nodes.Add(new RefNode(r));
                    continue;
                }
                if (c != '#') { text.Append(c); pos++; continue; }
                char next = pos + 1 < s.Length ? s[pos + 1] : '\0';
                if (next == '#')
                {
                    bool alone = gobble && BlankBefore(pos);
                    int e = s.IndexOf('\n', pos);
                    pos = e < 0 ? s.Length : e + 1;
                    if (alone) TrimBlanks(text);
                    continue;
                }
                if (next == '*')
                {
                    int start = pos, e = s.IndexOf("*#", pos + 2, StringComparison.Ordinal);
                    if (e < 0) throw Error("unterminated #* comment");
                    pos = e + 2;
                    Gobble(start, text);
                    continue;
                }
                if (next == '[' && pos + 2 < s.Length && s[pos + 2] == '[')
                {
                    int e = s.IndexOf("]]#", pos + 3, StringComparison.Ordinal);
                    if (e < 0) throw Error("unterminated #[[ block");
                    text.Append(s, pos + 3, e - pos - 3);
                    pos = e + 3;
                    continue;
                }
                string word; int after;
                if (!DirectiveAt(pos, out word, out after)) { text.Append('#'); pos++; continue; }
                int dstart = pos, line = LineAt(pos);
                pos = after;
                if (word == "else" || word == "end")
                {
                    Gobble(dstart, text);
                    Flush(text, nodes, textLine);
                    stop = new Stop { Kind = word, Line = line };
                    return nodes.ToArray();
                }
                if (!OpenParenFollows()) { text.Append(s, dstart, after - dstart); continue; } // "#set" in prose stays text
                if (word == "elseif")
                {
                    Expr cond = ParseParenExpr();
                    Gobble(dstart, text);
                    Flush(text, nodes, textLine);
                    stop = new Stop { Kind = word, Cond = cond, Line = line };
                    return nodes.ToArray();
                }
                Node node;
                if (word == "if") node = ParseIf(dstart, text, line);
                else if (word == "foreach") node = ParseForeach(dstart, text, line);
                else node = ParseSet(dstart, text, line);
                Flush(text, nodes, textLine);
                nodes.Add(node);
            }
            Flush(text, nodes, textLine);
            return nodes.ToArray();
        }

        Node ParseIf(int dstart, StringBuilder text, int line)
        {
            var conds = new List<Expr> { ParseParenExpr() };
            Gobble(dstart, text);
            var bodies = new List<Node[]>();
            Node[] elseBody = null;
            Stop stop;
            bodies.Add(ParseBlock(out stop));
            while (stop != null && stop.Kind == "elseif")
            {
                conds.Add(stop.Cond);
                bodies.Add(ParseBlock(out stop));
            }
            if (stop != null && stop.Kind == "else") elseBody = ParseBlock(out stop);
            if (stop == null) throw Error("#if without #end", line);
            if (stop.Kind != "end") throw Error("#" + stop.Kind + " after #else", stop.Line);
            return new IfNode(conds.ToArray(), bodies.ToArray(), elseBody) { Line = line };
        }

        Node ParseForeach(int dstart, StringBuilder text, int line)
        {
            Expect('(');
            string var = ParseVarName("#foreach");
            SkipWs();
            if (!Word("in")) throw Error("#foreach expects ($item in $list)");
            Expr coll = ParseOr();
            Expect(')');
            Gobble(dstart, text);
            Stop stop;
            Node[] body = ParseBlock(out stop);
            if (stop == null) throw Error("#foreach without #end", line);
            if (stop.Kind != "end") throw Error("#" + stop.Kind + " inside #foreach", stop.Line);
            return new ForeachNode(var, coll, body) { Line = line };
        }

        Node ParseSet(int dstart, StringBuilder text, int line)
        {
            Expect('(');
            string var = ParseVarName("#set");
            Expect('=');
            Expr value = ParseOr();
            Expect(')');
            Gobble(dstart, text);
            return new SetNode(var, value) { Line = line };
        }

        string ParseVarName(string directive)
        {
            SkipWs();
            int start = pos;
            RefExpr r = TryParseRef(true);
            if (r == null || r.Segments.Length > 0) { pos = start; throw Error(directive + " expects a plain $name"); }
            return r.Root;
        }

        // \$x and \#if print the reference or directive literally; \\$x prints \ and the value.
        void Backslashes(StringBuilder text)
        {
            int start = pos, q = pos;
            while (q < s.Length && s[q] == '\\') q++;
            int n = q - start;
            pos = q;
            string word; int after = q;
            bool isRef = q < s.Length && s[q] == '$' && TryParseRef(false) != null;
            int refEnd = pos;
            pos = q;
            bool isDir = !isRef && q < s.Length && DirectiveAt(q, out word, out after);
            if (!isRef && !isDir) { text.Append('\\', n); return; }
            text.Append('\\', n / 2);
            if (n % 2 == 0) return;
            int end = isRef ? refEnd : after;
            text.Append(s, q, end - q);
            pos = end;
        }

        bool DirectiveAt(int p, out string word, out int after)
        {
            word = null; after = p;
            bool brace = p + 1 < s.Length && s[p + 1] == '{';
            int q = p + (brace ? 2 : 1), start = q;
            while (q < s.Length && (char.IsLetterOrDigit(s[q]) || s[q] == '_')) q++;
            word = s.Substring(start, q - start);
            if (!Directives.Contains(word)) return false;
            if (brace) { if (q >= s.Length || s[q] != '}') return false; q++; }
            after = q;
            return true;
        }

        bool OpenParenFollows()
        {
            int q = pos;
            while (q < s.Length && char.IsWhiteSpace(s[q])) q++;
            return q < s.Length && s[q] == '(';
        }

        bool BlankBefore(int p)
        {
            for (int i = p - 1; i >= 0 && s[i] != '\n'; i--) if (s[i] != ' ' && s[i] != '\t') return false;
            return true;
        }

        void TrimBlanks(StringBuilder text)
        {
            int n = text.Length;
            while (n > 0 && (text[n - 1] == ' ' || text[n - 1] == '\t')) n--;
            text.Length = n;
        }

        // A directive alone on its line takes the line's indentation and line break with it.
        void Gobble(int dstart, StringBuilder text)
        {
            if (!gobble || !BlankBefore(dstart)) return;
            int q = pos;
            while (q < s.Length && (s[q] == ' ' || s[q] == '\t')) q++;
            if (q < s.Length && s[q] == '\r' && q + 1 < s.Length && s[q + 1] == '\n') q++;
            if (q < s.Length && s[q] != '\n') return;
            TrimBlanks(text);
            pos = Math.Min(q + 1, s.Length);
        }

        static void Flush(StringBuilder text, List<Node> nodes, int line)
        {
            if (text.Length == 0) return;
            nodes.Add(new TextNode(text.ToString()) { Line = line });
            text.Length = 0;
        }

        static bool IsIdentStart(char c) { return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || c == '_'; }
        static bool IsIdentChar(char c) { return IsIdentStart(c) || (c >= '0' && c <= '9'); }

        string ReadIdent()
        {
            int start = pos;
            while (pos < s.Length && IsIdentChar(s[pos])) pos++;
            return s.Substring(start, pos - start);
        }

        // $a.b.c(args) at pos. Not a reference: null, pos unchanged. In text (strict=false) a call whose
        // arguments do not parse ends the reference before it, so script like $el.on('x', function(){}) stays text.
        RefExpr TryParseRef(bool strict)
        {
            int start = pos, line = LineAt(pos);
            pos++;
            bool quiet = false, brace = false;
            if (pos < s.Length && s[pos] == '!') { quiet = true; pos++; }
            if (pos < s.Length && s[pos] == '{') { brace = true; pos++; }
            if (pos >= s.Length || !IsIdentStart(s[pos])) { pos = start; return null; }
            string root = ReadIdent();
            var segs = new List<Segment>();
            while (pos + 1 < s.Length && s[pos] == '.' && IsIdentStart(s[pos + 1]))
            {
                int segStart = pos;
                pos++;
                string member = ReadIdent();
                Expr[] args = null;
                if (pos < s.Length && s[pos] == '(')
                {
                    if (strict || brace) args = ParseArgs();
                    else
                    {
                        try { args = ParseArgs(); }
                        catch (VelocityException) { pos = segStart; break; }
                    }
                }
                segs.Add(new Segment(member, args));
            }
            if (brace)
            {
                if (pos < s.Length && s[pos] == '}') pos++;
                else if (strict) throw Error("missing } in ${...}");
                else { pos = start; return null; }
            }
            return new RefExpr(root, segs.ToArray(), quiet, s.Substring(start, pos - start)) { Line = line };
        }

        Expr[] ParseArgs()
        {
            Expect('(');
            var args = new List<Expr>();
            SkipWs();
            if (pos < s.Length && s[pos] == ')') { pos++; return args.ToArray(); }
            while (true)
            {
                args.Add(ParseOr());
                SkipWs();
                if (pos < s.Length && s[pos] == ',') { pos++; continue; }
                Expect(')');
                return args.ToArray();
            }
        }

        // ---- expressions ----

        void SkipWs() { while (pos < s.Length && char.IsWhiteSpace(s[pos])) pos++; }

        void Expect(char c)
        {
            SkipWs();
            if (pos >= s.Length || s[pos] != c) throw Error("expected '" + c + "'" + (pos < s.Length ? " but found '" + s[pos] + "'" : " but the template ended"));
            pos++;
        }

        Expr ParseParenExpr()
        {
            Expect('(');
            Expr e = ParseOr();
            Expect(')');
            return e;
        }

        bool Op(string op)
        {
            SkipWs();
            if (string.CompareOrdinal(s, pos, op, 0, op.Length) != 0) return false;
            if (op.Length == 1 && pos + 1 < s.Length && s[pos + 1] == '=' && "<>!=".IndexOf(op[0]) >= 0) return false;
            pos += op.Length;
            return true;
        }

        bool Word(string w)
        {
            SkipWs();
            if (string.CompareOrdinal(s, pos, w, 0, w.Length) != 0) return false;
            if (pos + w.Length < s.Length && IsIdentChar(s[pos + w.Length])) return false;
            pos += w.Length;
            return true;
        }

        Expr Bin(string op, Expr l, Expr r) { return new BinExpr(op, l, r) { Line = l.Line }; }

        Expr ParseOr()
        {
            Expr l = ParseAnd();
            while (Op("||") || Word("or")) l = Bin("||", l, ParseAnd());
            return l;
        }

        Expr ParseAnd()
        {
            Expr l = ParseEq();
            while (Op("&&") || Word("and")) l = Bin("&&", l, ParseEq());
            return l;
        }

        Expr ParseEq()
        {
            Expr l = ParseRel();
            while (true)
            {
                if (Op("==") || Word("eq")) l = Bin("==", l, ParseRel());
                else if (Op("!=") || Word("ne")) l = Bin("!=", l, ParseRel());
                else return l;
            }
        }

        Expr ParseRel()
        {
            Expr l = ParseAdd();
            while (true)
            {
                if (Op("<=") || Word("le")) l = Bin("<=", l, ParseAdd());
                else if (Op(">=") || Word("ge")) l = Bin(">=", l, ParseAdd());
                else if (Op("<") || Word("lt")) l = Bin("<", l, ParseAdd());
                else if (Op(">") || Word("gt")) l = Bin(">", l, ParseAdd());
                else return l;
            }
        }

        Expr ParseAdd()
        {
            Expr l = ParseMul();
            while (true)
            {
                if (Op("+")) l = Bin("+", l, ParseMul());
                else if (Op("-")) l = Bin("-", l, ParseMul());
                else return l;
            }
        }

        Expr ParseMul()
        {
            Expr l = ParseUnary();
            while (true)
            {
                if (Op("*")) l = Bin("*", l, ParseUnary());
                else if (Op("/")) l = Bin("/", l, ParseUnary());
                else if (Op("%")) l = Bin("%", l, ParseUnary());
                else return l;
            }
        }

        Expr ParseUnary()
        {
            int line = LineAt(pos);
            if (Op("!") || Word("not")) return new NotExpr(ParseUnary()) { Line = line };
            return ParsePrimary();
        }

        Expr ParsePrimary()
        {
            SkipWs();
            int line = LineAt(pos);
            if (pos >= s.Length) throw Error("expression expected but the template ended");
            char c = s[pos];
            if (c == '(') { Expr e = ParseParenExpr(); return e; }
            if (c == '"' || c == '\'') return ParseString();
            if (char.IsDigit(c) || (c == '-' && pos + 1 < s.Length && char.IsDigit(s[pos + 1]))) return ParseNumber();
            if (c == '$')
            {
                RefExpr r = TryParseRef(true);
                if (r == null) throw Error("bad reference");
                return r;
            }
            if (Word("true")) return new LitExpr(true) { Line = line };
            if (Word("false")) return new LitExpr(false) { Line = line };
            if (Word("null")) return new LitExpr(null) { Line = line };
            throw Error("unexpected '" + c + "' in expression");
        }

        Expr ParseNumber()
        {
            int start = pos, line = LineAt(pos);
            pos++;
            while (pos < s.Length && char.IsDigit(s[pos])) pos++;
            bool frac = pos + 1 < s.Length && s[pos] == '.' && char.IsDigit(s[pos + 1]);
            if (frac) { pos++; while (pos < s.Length && char.IsDigit(s[pos])) pos++; }
            string t = s.Substring(start, pos - start);
            int i; long l;
            object v;
            if (!frac && int.TryParse(t, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i)) v = i;
            else if (!frac && long.TryParse(t, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out l)) v = l;
            else v = decimal.Parse(t, NumberStyles.Number, CultureInfo.InvariantCulture);
            return new LitExpr(v) { Line = line };
        }

        // '...' is literal; "..." may hold $refs and directives. A quote is escaped by doubling it or by \.
        Expr ParseString()
        {
            char q = s[pos];
            int line = LineAt(pos);
            pos++;
            var sb = new StringBuilder();
            while (true)
            {
                if (pos >= s.Length) throw Error("unterminated string", line);
                char c = s[pos];
                if ((c == '\\' || c == q) && pos + 1 < s.Length && s[pos + 1] == q) { sb.Append(q); pos += 2; continue; }
                if (c == q) { pos++; break; }
                sb.Append(c);
                pos++;
            }
            string str = sb.ToString();
            if (q == '\'' || (str.IndexOf('$') < 0 && str.IndexOf('#') < 0)) return new LitExpr(str) { Line = line };
            return new InterpExpr(new Parser(str, name, line - 1, false).ParseTemplate()) { Line = line };
        }
    }
}
