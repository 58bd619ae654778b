// Rules of the NVelocity stand-in (stubs/NVelocity): the Velocity subset the site's templates use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NVelocity;
using NVelocity.App;
using NVelocity.Runtime;
using Xunit;

namespace IXTEZO.Web.Tests
{
    public class TemplateEngineTests
    {
        public class Author { public string Name = "Ann"; }

        public class Article
        {
            public string Title { get; set; } = "Hello";
            public Author Author { get; set; } = new Author();
            public string Missing { get; set; }
            public int Hits = 7;
        }

        public class Tools
        {
            public string GetSubstring(string s, int len, string tail) { return s.Length <= len ? s : s.Substring(0, len) + tail; }
            public string Show(string s) { return "text"; }
            public string Show(object o) { return "object"; }
            public string Show(int n) { return "int"; }
            public string Cut(string s, int len = 3) { return s.Substring(0, len); }
            public string Pick(int n) { return "int" + n; }
            public string Pick(string s) { return "string:" + s; }
            public string Pick(int a, int b) { return "two" + (a + b); }
            public string Money(decimal d) { return d.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture); }
            public string Flag(bool b) { return b ? "yes" : "no"; }
            public Article Find(string title) { return new Article { Title = title }; }
            public string Upper(string s) { return s.ToUpperInvariant(); }
            public string Fail() { throw new InvalidOperationException("boom"); }
            public void Nothing() { }
        }

        static DataTable Table()
        {
            var t = new DataTable();
            t.Columns.Add("ID", typeof(int));
            t.Columns.Add("Title", typeof(string));
            t.Columns.Add("Summary", typeof(string));
            t.Rows.Add(1, "One", "first");
            t.Rows.Add(2, "Two", DBNull.Value);
            t.Rows.Add(3, "Three", "third");
            return t;
        }

        static string Render(string template, params object[] keysAndValues)
        {
            var ctx = new VelocityContext();
            for (int i = 0; i < keysAndValues.Length; i += 2) ctx.Put((string)keysAndValues[i], keysAndValues[i + 1]);
            return Render(template, ctx);
        }

        static string Render(string template, VelocityContext ctx)
        {
            var w = new StringWriter();
            VelocityEngine.Parse(template).Merge(ctx, w);
            return w.ToString();
        }

        // ---- context ----

        [Fact]
        public void Context_PutReturnsPreviousAndGetRemoveContainsKeys()
        {
            var c = new VelocityContext();
            Assert.Null(c.Put("a", 1));
            Assert.Equal(1, c.Put("a", 2));
            Assert.Equal(2, c.Get("a"));
            Assert.True(c.ContainsKey("a"));
            Assert.Equal(new object[] { "a" }, c.Keys);
            Assert.Equal(2, c.Remove("a"));
            Assert.False(c.ContainsKey("a"));
            Assert.Null(c.Get("a"));
        }

        // ---- references ----

        [Fact]
        public void Ref_PlainBracedAndQuiet()
        {
            Assert.Equal("a|ay|a|a", Render("$x|${x}y|$!x|$!{x}", "x", "a"));
        }

        [Fact]
        public void Ref_PropertiesFieldsNestedAndCaseInsensitive()
        {
            Assert.Equal("Hello Ann 7 Hello", Render("$o.Title $o.Author.Name $o.Hits $o.title", "o", new Article()));
        }

        [Fact]
        public void Ref_DictionaryKeys()
        {
            var h = new Hashtable { { "name", "hash" } };
            var d = new Dictionary<string, object> { { "Name", "dict" } };
            Assert.Equal("hash hash dict", Render("$h.name $h.Name $d.Name", "h", h, "d", d));
        }

        [Fact]
        public void Ref_DataRowAndDataRowViewColumns()
        {
            DataTable t = Table();
            Assert.Equal("1 One One", Render("$r.ID $r.Title $r.title", "r", t.Rows[0]));
            Assert.Equal("Two", Render("$v.Title", "v", t.DefaultView[1]));
        }

        [Fact]
        public void Ref_DbNullIsNull()
        {
            DataRow r = Table().Rows[1];
            Assert.Equal("[] $r.Summary", Render("[$!r.Summary] $r.Summary", "r", r));
        }

        [Fact]
        public void Ref_CountAndLength()
        {
            Assert.Equal("3 5", Render("$t.Rows.Count $s.Length", "t", Table(), "s", "hello"));
        }

        [Fact]
        public void Ref_UnresolvedPrintsAsWrittenQuietPrintsNothing()
        {
            Assert.Equal("$nope||${nope}|$o.Missing|$o.NoSuch.x|$nope.a(1)",
                Render("$nope|$!nope$!{nope}|${nope}|$o.Missing|$o.NoSuch.x|$nope.a(1)", "o", new Article()));
        }

        [Fact]
        public void Ref_DollarThatIsNoReferenceStaysText()
        {
            const string js = "$(function(){ $.ajax('/x'); }) costs $5. $x. a#b #fff $el.on('click', function(){ go(); })";
            Assert.Equal(js.Replace("$x.", "X."), Render(js, "x", "X"));
        }

        [Fact]
        public void Ref_BackslashEscapes()
        {
            Assert.Equal("$x #if(a) \\a \\ C:\\dir", Render("\\$x \\#if($x) \\\\$x \\ C:\\dir", "x", "a"));
        }

        // ---- method calls ----

        [Fact]
        public void Call_WithReferenceIntAndStringArguments()
        {
            Assert.Equal("Hel...", Render("$tools.GetSubstring($r.Title, 3, \"...\")", "tools", new Tools(), "r", new Article()));
        }

        [Fact]
        public void Call_ChainedAfterCallAndNested()
        {
            Assert.Equal("x Ann ABC", Render("$t.Find(\"x\").Title $t.Find('y').Author.Name $t.Upper($t.Find('abc').Title)", "t", new Tools()));
        }

        [Fact]
        public void Call_OverloadByCountThenConvertibility()
        {
            Assert.Equal("int5 string:a two3", Render("$t.Pick(5) $t.Pick('a') $t.Pick(1, \"2\")", "t", new Tools()));
            Assert.Equal("int text object", Render("$t.Show(5) $t.Show('5') $t.Show(5.5)", "t", new Tools()));
        }

        [Fact]
        public void Call_OptionalParameters()
        {
            Assert.Equal("Hel Hello", Render("$t.Cut('Hello') $t.Cut('Hello', 5)", "t", new Tools()));
        }

        [Fact]
        public void Call_DecimalBoolAndConvertedArguments()
        {
            Assert.Equal("2.50 yes 12.00 no", Render("$t.Money(2.5) $t.Flag(true) $t.Money('12') $t.Flag(false)", "t", new Tools()));
        }

        [Fact]
        public void Call_VoidPrintsNothingUnknownMethodPrintsAsWritten()
        {
            Assert.Equal("[] $t.NoSuch(1)", Render("[$t.Nothing()] $t.NoSuch(1)", "t", new Tools()));
        }

        [Fact]
        public void Call_ThrowingMethodGivesLineNumber()
        {
            var e = Assert.Throws<VelocityException>(() => Render("a\nb\n  $t.Fail()", "t", new Tools()));
            Assert.Equal(3, e.Line);
            Assert.IsType<InvalidOperationException>(e.InnerException);
        }

        // ---- #if ----

        [Theory]
        [InlineData(1, "one")]
        [InlineData(2, "two")]
        [InlineData(3, "other")]
        public void If_ElseIfElse(int n, string expected)
        {
            Assert.Equal(expected, Render("#if ($n == 1)one#elseif ($n == 2)two#{else}other#end", "n", n));
        }

        [Theory]
        [InlineData("$a == 2", true)]
        [InlineData("$a != 2", false)]
        [InlineData("$a > 1", true)]
        [InlineData("$a < 1", false)]
        [InlineData("$a >= 2", true)]
        [InlineData("$a <= 1", false)]
        [InlineData("$a == 2.0", true)]
        [InlineData("$m > 10", true)]
        [InlineData("$s == 'abc'", true)]
        [InlineData("$s < 'abd'", true)]
        [InlineData("$s > 'B'", true)]
        [InlineData("'1' == 1", true)]
        [InlineData("$a == 2 && $s == 'x'", false)]
        [InlineData("$a == 2 || $s == 'x'", true)]
        [InlineData("!($a == 2)", false)]
        [InlineData("!$nope", true)]
        [InlineData("$a == 1 or ($a == 2 and not $f)", true)]
        [InlineData("$a eq 2 && $a ne 3 && $a lt 3 && $a gt 1 && $a le 2 && $a ge 2", true)]
        [InlineData("$a + 1 == 3", true)]
        public void If_Operators(string cond, bool expected)
        {
            string r = Render("#if (" + cond + ")T#{else}F#end", "a", 2, "m", 10.5m, "s", "abc", "f", false);
            Assert.Equal(expected ? "T" : "F", r);
        }

        [Theory]
        [InlineData(null, "F")]
        [InlineData(false, "F")]
        [InlineData(true, "T")]
        [InlineData("", "T")]
        [InlineData(0, "T")]
        public void If_Truthiness(object value, string expected)
        {
            Assert.Equal(expected, Render("#if ($v)T#{else}F#end", "v", value));
        }

        [Fact]
        public void If_DbNullColumnIsFalse()
        {
            Assert.Equal("F", Render("#if ($r.Summary)T#{else}F#end", "r", Table().Rows[1]));
        }

        [Fact]
        public void If_BraceForms()
        {
            Assert.Equal("yesno", Render("#{if}($x)yes#{else}x#{end}#if(!$x)x#{else}no#{end}", "x", true));
        }

        // ---- #foreach ----

        [Fact]
        public void Foreach_DataTableWithCountAndHasNext()
        {
            Assert.Equal("1:One,2:Two,3:Three", Render("#foreach ($r in $t)$velocityCount:$r.Title#if ($velocityHasNext),#end#end", "t", Table()));
        }

        [Fact]
        public void Foreach_RowsDataViewAndList()
        {
            DataTable t = Table();
            Assert.Equal("123|One Two Three |ab",
                Render("#foreach($r in $rows)$r.ID#end|#foreach($v in $view)$v.Title #end|#foreach($s in $list)$s#end",
                    "rows", t.Rows, "view", t.DefaultView, "list", new List<string> { "a", "b" }));
        }

        [Fact]
        public void Foreach_RestoresLoopVariableAndNestedCount()
        {
            Assert.Equal("1:ab1 2:ab2 |keep|$velocityCount",
                Render("#foreach($x in $o)$velocityCount:#foreach($x in $i)$x#end$velocityCount #end|$x|$velocityCount",
                    "x", "keep", "o", new[] { 1, 2 }, "i", new[] { "a", "b" }));
        }

        [Fact]
        public void Foreach_NullOrEmptyRendersNothing()
        {
            Assert.Equal("[]", Render("[#foreach($x in $nope)x#end#foreach($x in $e)x#end]", "e", new int[0]));
        }

        // ---- #set ----

        [Fact]
        public void Set_LiteralsReferencesAndCalls()
        {
            Assert.Equal("5 abc Hello HEL", Render("#set($a = 5)#set($b = 'abc')#set($c = $o.Title)#set($d = $t.Upper($t.GetSubstring($c, 3, '')))$a $b $c $d",
                "o", new Article(), "t", new Tools()));
        }

        [Fact]
        public void Set_Arithmetic()
        {
            Assert.Equal("6 3 10 3 1 2.5 6.5", Render("#set($a = 5)#set($b = $a + 1)#set($c = $a - 2)#set($d = $a * 2)#set($e = 7 / 2)#set($f = 7 % 3)#set($g = $m / 2)#set($h = ($a + 1) + 0.5)$b $c $d $e $f $g $h",
                "m", 5m));
        }

        [Fact]
        public void Set_StringConcatenationAndInterpolation()
        {
            Assert.Equal("ab1 /news/7.html $nope", Render("#set($s = 'a' + \"b\" + 1)#set($u = \"/news/${id}.html\")#set($n = \"$nope\")$s $u $n", "id", 7));
        }

        [Fact]
        public void Set_NullRemovesTheName()
        {
            Assert.Equal("$x", Render("#set($x = $nope)$x", "x", "old"));
        }

        // ---- comments and whitespace ----

        [Fact]
        public void Comments_LineAndBlock()
        {
            Assert.Equal("a b c\nd", Render("a ## gone\nb #* also\ngone *#c\nd"));
        }

        [Fact]
        public void Whitespace_LineHoldingOnlyADirectiveIsDropped()
        {
            string tpl = "<ul>\n  #foreach ($r in $t)\n  <li>$r.ID</li>\n  #end\n</ul>\n";
            Assert.Equal("<ul>\n  <li>1</li>\n  <li>2</li>\n  <li>3</li>\n</ul>\n", Render(tpl, "t", Table()));
        }

        [Fact]
        public void Whitespace_CrLfLinesToo()
        {
            Assert.Equal("<p>\r\n\ta\r\n</p>", Render("<p>\r\n\t#if ($x)\r\n\ta\r\n\t#end\r\n</p>", "x", true));
        }

        [Fact]
        public void Whitespace_InlineDirectivesKeepTheirSurroundings()
        {
            Assert.Equal("a yes b\n", Render("a #if($x)yes#end b\n", "x", true));
        }

        // ---- errors, engine ----

        [Theory]
        [InlineData("a\nb\n#if ($x c)", 3)]
        [InlineData("a\n#foreach ($x in $y)\nb", 2)]
        [InlineData("a\n\n#end", 3)]
        [InlineData("#* open\n", 1)]
        [InlineData("x\n#set ($a = )", 2)]
        public void Errors_CarryTheLineNumber(string tpl, int line)
        {
            var e = Assert.Throws<VelocityException>(() => VelocityEngine.Parse(tpl, "t.html"));
            Assert.Equal(line, e.Line);
            Assert.Contains("t.html", e.Message);
        }

        [Fact]
        public void Engine_Evaluate()
        {
            var ctx = new VelocityContext();
            ctx.Put("x", 1);
            var w = new StringWriter();
            Assert.True(new VelocityEngine().Evaluate(ctx, w, "tag", "[$x]"));
            Assert.Equal("[1]", w.ToString());
        }

        [Fact]
        public void Template_SharedBetweenThreads()
        {
            Template t = VelocityEngine.Parse("#set($y = $x * 2)#foreach($i in $list)$i#end=$y");
            string[] results = Enumerable.Range(0, 200).AsParallel().AsOrdered().Select(n =>
            {
                var c = new VelocityContext();
                c.Put("x", n);
                c.Put("list", new[] { n, n });
                var w = new StringWriter();
                t.Merge(c, w);
                return w.ToString();
            }).ToArray();
            for (int n = 0; n < 200; n++) Assert.Equal(string.Format("{0}{0}={1}", n, n * 2), results[n]);
        }
    }
}
