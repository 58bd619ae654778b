// Stands in for the NVelocity template engine: the node tree and how it merges with a context.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using NVelocity.Context;
using NVelocity.Runtime;

namespace NVelocity
{
    internal sealed class Env
    {
        internal readonly IContext Ctx;
        internal readonly string Name;
        internal Env(IContext ctx, string name) { Ctx = ctx; Name = name; }

        internal void Assign(string key, object value)
        {
            if (value == null) Ctx.Remove(key); else Ctx.Put(key, value);
        }
    }

    // ---- statements ----

    internal abstract class Node
    {
        internal int Line;
        internal abstract void Render(Env env, TextWriter w);

        internal static void RenderAll(Node[] nodes, Env env, TextWriter w)
        {
            foreach (Node n in nodes) n.Render(env, w);
        }
    }

    internal sealed class TextNode : Node
    {
        readonly string text;
        internal TextNode(string text) { this.text = text; }
        internal override void Render(Env env, TextWriter w) { w.Write(text); }
    }

    internal sealed class RefNode : Node
    {
        readonly RefExpr r;
        internal RefNode(RefExpr r) { this.r = r; Line = r.Line; }

        // Velocity's rule: a null or unresolved $x prints as written, $!x prints nothing.
        internal override void Render(Env env, TextWriter w)
        {
            object v = r.Eval(env);
            if (v != null) w.Write(Ops.ToText(v));
            else if (!r.Quiet) w.Write(r.Source);
        }
    }

    internal sealed class IfNode : Node
    {
        readonly Expr[] conds;
        readonly Node[][] bodies;
        readonly Node[] elseBody;
        internal IfNode(Expr[] conds, Node[][] bodies, Node[] elseBody) { this.conds = conds; this.bodies = bodies; this.elseBody = elseBody; }

        internal override void Render(Env env, TextWriter w)
        {
            for (int i = 0; i < conds.Length; i++)
                if (Ops.Truthy(conds[i].Eval(env))) { RenderAll(bodies[i], env, w); return; }
            if (elseBody != null) RenderAll(elseBody, env, w);
        }
    }

    internal sealed class ForeachNode : Node
    {
        readonly string var;
        readonly Expr coll;
        readonly Node[] body;
        internal ForeachNode(string var, Expr coll, Node[] body) { this.var = var; this.coll = coll; this.body = body; }

        internal override void Render(Env env, TextWriter w)
        {
            object c = coll.Eval(env);
            IEnumerable items = c is DataTable ? ((DataTable)c).Rows : c is string ? null : c as IEnumerable;
            if (items == null) return;
            object oldVar = env.Ctx.Get(var), oldCount = env.Ctx.Get("velocityCount"), oldNext = env.Ctx.Get("velocityHasNext");
            IEnumerator en = items.GetEnumerator();
            try
            {
                bool has = en.MoveNext();
                for (int i = 1; has; i++)
                {
                    object item = en.Current;
                    has = en.MoveNext();
                    env.Assign(var, item);
                    // The counter's name is fixed as velocityCount and it always starts at 1,
                    // whereas NVelocity reads both the counter name and its starting value from
                    // its runtime configuration.
                    env.Ctx.Put("velocityCount", i);
                    env.Ctx.Put("velocityHasNext", has);
                    RenderAll(body, env, w);
                }
            }
            finally
            {
                var d = en as IDisposable;
                if (d != null) d.Dispose();
                env.Assign(var, oldVar);
                env.Assign("velocityCount", oldCount);
                env.Assign("velocityHasNext", oldNext);
            }
        }
    }

    internal sealed class SetNode : Node
    {
        readonly string var;
        readonly Expr value;
        internal SetNode(string var, Expr value) { this.var = var; this.value = value; }
        /// <summary>
        /// A null result removes the variable from the context, whereas NVelocity leaves the
        /// variable's earlier value in place when the right-hand side of #set is null.
        /// </summary>
        internal override void Render(Env env, TextWriter w) { env.Assign(var, value.Eval(env)); }
    }

    // ---- expressions ----

    internal abstract class Expr
    {
        internal int Line;
        internal abstract object Eval(Env env);
    }

    internal sealed class LitExpr : Expr
    {
        readonly object v;
        internal LitExpr(object v) { this.v = v; }
        internal override object Eval(Env env) { return v; }
    }

    internal sealed class InterpExpr : Expr
    {
        readonly Node[] parts;
        internal InterpExpr(Node[] parts) { this.parts = parts; }

        internal override object Eval(Env env)
        {
            var sw = new StringWriter(CultureInfo.CurrentCulture);
            Node.RenderAll(parts, env, sw);
            return sw.ToString();
        }
    }

    internal sealed class NotExpr : Expr
    {
        readonly Expr e;
        internal NotExpr(Expr e) { this.e = e; }
        internal override object Eval(Env env) { return !Ops.Truthy(e.Eval(env)); }
    }

    internal sealed class BinExpr : Expr
    {
        readonly string op;
        readonly Expr l, r;
        internal BinExpr(string op, Expr l, Expr r) { this.op = op; this.l = l; this.r = r; }

        internal override object Eval(Env env)
        {
            if (op == "&&") return Ops.Truthy(l.Eval(env)) && Ops.Truthy(r.Eval(env));
            if (op == "||") return Ops.Truthy(l.Eval(env)) || Ops.Truthy(r.Eval(env));
            object a = l.Eval(env), b = r.Eval(env);
            try
            {
                switch (op)
                {
                    case "==": return Ops.Equal(a, b);
                    case "!=": return !Ops.Equal(a, b);
                    case "<": case ">": case "<=": case ">=":
                        int? c = Ops.Compare(a, b);
                        if (c == null) return false;
                        return op == "<" ? c < 0 : op == ">" ? c > 0 : op == "<=" ? c <= 0 : c >= 0;
                    default: return Ops.Arith(op, a, b);
                }
            }
            catch (Exception e)
            {
                throw new VelocityException("'" + op + "' failed: " + e.Message, env.Name, Line, e);
            }
        }
    }

    internal sealed class Segment
    {
        internal readonly string Name;
        internal readonly Expr[] Args; // null: a property, not a call
        internal Segment(string name, Expr[] args) { Name = name; Args = args; }
    }

    internal sealed class RefExpr : Expr
    {
        internal readonly string Root, Source;
        internal readonly Segment[] Segments;
        internal readonly bool Quiet;
        internal RefExpr(string root, Segment[] segments, bool quiet, string source) { Root = root; Segments = segments; Quiet = quiet; Source = source; }

        internal override object Eval(Env env)
        {
            object v = Ops.Clean(env.Ctx.Get(Root));
            foreach (Segment seg in Segments)
            {
                if (v == null) return null;
                object[] args = seg.Args == null ? null : seg.Args.Select(a => a.Eval(env)).ToArray();
                try
                {
                    v = Ops.Clean(args == null ? Ops.GetMember(v, seg.Name) : Ops.Call(v, seg.Name, args));
                }
                catch (Exception e)
                {
                    if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                    throw new VelocityException(Source + " threw " + e.GetType().Name + ": " + e.Message, env.Name, Line, e);
                }
            }
            return v;
        }
    }

    // ---- values and reflection ----

    internal static class Ops
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly ConcurrentDictionary<Tuple<Type, string>, MemberInfo> members = new ConcurrentDictionary<Tuple<Type, string>, MemberInfo>();
        static readonly ConcurrentDictionary<Tuple<Type, string>, MethodInfo[]> methods = new ConcurrentDictionary<Tuple<Type, string>, MethodInfo[]>();
        const BindingFlags Pub = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

        internal static object Clean(object v) { return v is DBNull ? null : v; }
        internal static bool Truthy(object v) { return v is bool ? (bool)v : Clean(v) != null; }
        internal static string ToText(object v) { return v == null ? "" : v as string ?? Convert.ToString(v, CultureInfo.CurrentCulture); }
        static string InvText(object v) { return v as string ?? Convert.ToString(v, Inv); }

        static bool IsFloat(object v) { return v is double || v is float; }
        static bool IsNum(object v)
        {
            return v is int || v is long || v is decimal || IsFloat(v) || v is short || v is byte || v is sbyte || v is ushort || v is uint || v is ulong;
        }

        static int CompareNum(object a, object b)
        {
            if (IsFloat(a) || IsFloat(b)) return Convert.ToDouble(a, Inv).CompareTo(Convert.ToDouble(b, Inv));
            return Convert.ToDecimal(a, Inv).CompareTo(Convert.ToDecimal(b, Inv));
        }

        // Numbers by value, same types by Equals, anything else by its text ("1" == 1 holds).
        internal static bool Equal(object a, object b)
        {
            a = Clean(a); b = Clean(b);
            if (a == null || b == null) return a == null && b == null;
            if (IsNum(a) && IsNum(b)) return CompareNum(a, b) == 0;
            if (a.GetType() == b.GetType()) return a.Equals(b);
            return string.Equals(InvText(a), InvText(b), StringComparison.Ordinal);
        }

        // Numbers by value, strings ordinally, a number against numeric text by value; null: not comparable.
        internal static int? Compare(object a, object b)
        {
            a = Clean(a); b = Clean(b);
            if (a == null || b == null) return null;
            if (IsNum(a) && IsNum(b)) return CompareNum(a, b);
            if (a is string && b is string) return Math.Sign(string.CompareOrdinal((string)a, (string)b));
            decimal d;
            if (IsNum(a) && b is string && decimal.TryParse((string)b, NumberStyles.Number, Inv, out d)) return CompareNum(a, d);
            if (IsNum(b) && a is string && decimal.TryParse((string)a, NumberStyles.Number, Inv, out d)) return CompareNum(d, b);
            if (a.GetType() == b.GetType() && a is IComparable) return Math.Sign(((IComparable)a).CompareTo(b));
            return Math.Sign(string.CompareOrdinal(InvText(a), InvText(b)));
        }

        // + - * / % on numbers (integers stay integers); + with a string joins text; otherwise null.
        internal static object Arith(string op, object a, object b)
        {
            a = Clean(a); b = Clean(b);
            if (op == "+" && (a is string || b is string)) return ToText(a) + ToText(b);
            if (!IsNum(a) || !IsNum(b)) return null;
            if (IsFloat(a) || IsFloat(b))
            {
                double x = Convert.ToDouble(a, Inv), y = Convert.ToDouble(b, Inv);
                if ((op == "/" || op == "%") && y == 0) return null;
                return op == "+" ? x + y : op == "-" ? x - y : op == "*" ? x * y : op == "/" ? x / y : x % y;
            }
            if (a is decimal || b is decimal || a is ulong || b is ulong)
            {
                decimal x = Convert.ToDecimal(a, Inv), y = Convert.ToDecimal(b, Inv);
                if ((op == "/" || op == "%") && y == 0) return null;
                return op == "+" ? x + y : op == "-" ? x - y : op == "*" ? x * y : op == "/" ? x / y : x % y;
            }
            long p = Convert.ToInt64(a, Inv), q = Convert.ToInt64(b, Inv);
            if ((op == "/" || op == "%") && q == 0) return null;
            long r = checked(op == "+" ? p + q : op == "-" ? p - q : op == "*" ? p * q : op == "/" ? p / q : p % q);
            return r >= int.MinValue && r <= int.MaxValue ? (object)(int)r : r;
        }

        // $o.name: DataRow / DataRowView column, dictionary key, property, field, then a this[string] indexer.
        internal static object GetMember(object o, string name)
        {
            var row = o as DataRow;
            if (row != null) { int i = row.Table.Columns.IndexOf(name); if (i >= 0) return row[i]; }
            var view = o as DataRowView;
            if (view != null) { int i = view.Row.Table.Columns.IndexOf(name); if (i >= 0) return view[i]; }
            var dict = o as IDictionary;
            if (dict != null)
            {
                try { if (dict.Contains(name)) return dict[name]; } catch (ArgumentException) { }
                foreach (DictionaryEntry e in dict)
                    if (e.Key is string && string.Equals((string)e.Key, name, StringComparison.OrdinalIgnoreCase)) return e.Value;
            }
            MemberInfo m = members.GetOrAdd(Tuple.Create(o.GetType(), name), FindMember);
            var p = m as PropertyInfo;
            if (p != null) return p.GetValue(o, null);
            var f = m as FieldInfo;
            if (f != null) return f.GetValue(o);
            var indexer = m as MethodInfo;
            if (indexer != null)
            {
                try { return indexer.Invoke(o, new object[] { name }); }
                catch (Exception) { return null; } // missing key: unresolved
            }
            return null;
        }

        static int Depth(Type t) { int d = 0; for (; t != null; t = t.BaseType) d++; return d; }

        static MemberInfo FindMember(Tuple<Type, string> key)
        {
            Type t = key.Item1;
            foreach (StringComparison cmp in new[] { StringComparison.Ordinal, StringComparison.OrdinalIgnoreCase })
            {
                PropertyInfo best = t.GetProperties(Pub)
                    .Where(p => string.Equals(p.Name, key.Item2, cmp) && p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null)
                    .OrderByDescending(p => Depth(p.DeclaringType)).FirstOrDefault();
                if (best != null) return best;
                FieldInfo field = t.GetFields(Pub).Where(f => string.Equals(f.Name, key.Item2, cmp))
                    .OrderByDescending(f => Depth(f.DeclaringType)).FirstOrDefault();
                if (field != null) return field;
            }
            PropertyInfo idx = t.GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(p =>
            {
                ParameterInfo[] ps = p.GetIndexParameters();
                return ps.Length == 1 && ps[0].ParameterType == typeof(string) && p.GetGetMethod() != null;
            });
            return idx == null ? null : idx.GetGetMethod();
        }

        // $o.name(args): among public methods of that name (exact case first), the fewest filled-in optional
        // parameters, then the cheapest argument conversions. Not found: null (unresolved); void: "".
        internal static object Call(object o, string name, object[] args)
        {
            MethodInfo best = null;
            object[] bestArgs = null;
            int bestScore = int.MaxValue;
            foreach (MethodInfo m in methods.GetOrAdd(Tuple.Create(o.GetType(), name), FindMethods))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length < args.Length) continue;
                var conv = new object[ps.Length];
                int score = 0;
                bool ok = true;
                for (int i = 0; i < ps.Length && ok; i++)
                {
                    int sc = 0;
                    if (i < args.Length) ok = TryConvert(args[i], ps[i].ParameterType, out conv[i], out sc);
                    else if (ps[i].IsOptional) { conv[i] = ps[i].HasDefaultValue ? ps[i].DefaultValue : Type.Missing; sc = 100; }
                    else ok = false;
                    score += sc;
                }
                if (ok && score < bestScore) { best = m; bestArgs = conv; bestScore = score; }
            }
            if (best == null) return null;
            object r = best.Invoke(best.IsStatic ? null : o, bestArgs);
            return best.ReturnType == typeof(void) ? "" : r;
        }

        static MethodInfo[] FindMethods(Tuple<Type, string> key)
        {
            MethodInfo[] all = key.Item1.GetMethods(Pub).Where(m => !m.IsGenericMethodDefinition).ToArray();
            MethodInfo[] exact = all.Where(m => m.Name == key.Item2).ToArray();
            return exact.Length > 0 ? exact : all.Where(m => string.Equals(m.Name, key.Item2, StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        static bool IsNumType(Type t) { return t.IsPrimitive && t != typeof(bool) && t != typeof(char) || t == typeof(decimal); }

        // Score: 0 same type, 1 assignable, 2 number to number, 3 other conversion or object, 4 to text, 6 lossy number.
        static bool TryConvert(object v, Type t, out object r, out int score)
        {
            r = null; score = 1;
            if (t.IsByRef || t.IsPointer) return false;
            if (v == null) return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
            Type u = Nullable.GetUnderlyingType(t) ?? t, vt = v.GetType();
            r = v;
            if (vt == u) { score = 0; return true; }
            if (u.IsAssignableFrom(vt)) { score = u == typeof(object) ? 3 : 1; return true; }
            try
            {
                if (u.IsEnum) { r = v is string ? Enum.Parse(u, (string)v, true) : Enum.ToObject(u, v); score = 3; return true; }
                if (u == typeof(string)) { r = ToText(v); score = 4; return true; }
                if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(u))
                {
                    r = Convert.ChangeType(v, u, Inv);
                    score = !(IsNum(v) && IsNumType(u)) ? 3 : CompareNum(v, r) == 0 ? 2 : 6; // lossy: last resort
                    return true;
                }
            }
            catch (Exception) { }
            r = null;
            return false;
        }
    }
}
