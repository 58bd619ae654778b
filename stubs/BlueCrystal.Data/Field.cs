// Stand-in for BlueCrystal.Data's Field: one column of an entity's table or view, used to build
// where, order-by and select clauses (tbNews._.Title == "x", tbNews._.ID.Desc, Field.All).
// Values compared with a field become SQL parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BlueCrystal.Data
{
    [Serializable]
    public class Field
    {
        /// <summary>Every column: select *.</summary>
        public static readonly Field All = new Field("*", null);

        /// <summary>A field stands for the field list of itself alone (Field[] fs = Field.All).</summary>
        public static implicit operator Field[](Field field) { return new[] { field }; }

        private readonly string name;
        private readonly string tableName;

        public Field(string name, string tableName)
        {
            this.name = name;
            this.tableName = tableName;
        }

        /// <summary>The column's name.</summary>
        public string Name { get { return name; } }

        public string TableName { get { return tableName; } }

        /// <summary>The column as SQL: [Name], or * for Field.All.</summary>
        internal string Sql { get { return name == "*" ? "*" : "[" + name + "]"; } }

        public OrderByClip Asc { get { return new OrderByClip(Sql + " ASC", false); } }
        public OrderByClip Desc { get { return new OrderByClip(Sql + " DESC", false); } }

        /// <summary>Column IN (values); an array or list given as the only argument is expanded. No values match nothing.</summary>
        public WhereClip In(params object[] values)
        {
            var items = new List<object>();
            foreach (var v in values ?? new object[0])
            {
                if (v is IEnumerable && !(v is string) && !(v is byte[]))
                    items.AddRange(((IEnumerable)v).Cast<object>());
                else
                    items.Add(v);
            }
            if (items.Count == 0)
                return new WhereClip(new object[] { "1=0" });
            var parts = new List<object> { Sql + " IN (" };
            for (int i = 0; i < items.Count; i++)
            {
                if (i > 0) parts.Add(",");
                parts.Add(new WhereClip.Param(items[i]));
            }
            parts.Add(")");
            return new WhereClip(parts.ToArray());
        }

        /// <summary>Column LIKE pattern (the caller writes the % and _).</summary>
        public WhereClip Like(string pattern)
        {
            return Compare("LIKE", pattern);
        }

        /// <summary>Column LIKE %text%.</summary>
        public WhereClip Contains(string text)
        {
            return Compare("LIKE", "%" + text + "%");
        }

        private WhereClip Compare(string op, object value)
        {
            if (value == null || value is DBNull)
            {
                if (op == "=") return new WhereClip(new object[] { Sql + " IS NULL" });
                if (op == "<>") return new WhereClip(new object[] { Sql + " IS NOT NULL" });
            }
            return new WhereClip(new object[] { Sql + " " + op + " ", new WhereClip.Param(value) });
        }

        public static WhereClip operator ==(Field field, object value) { return field.Compare("=", value); }
        public static WhereClip operator !=(Field field, object value) { return field.Compare("<>", value); }
        public static WhereClip operator >(Field field, object value) { return field.Compare(">", value); }
        public static WhereClip operator <(Field field, object value) { return field.Compare("<", value); }
        public static WhereClip operator >=(Field field, object value) { return field.Compare(">=", value); }
        public static WhereClip operator <=(Field field, object value) { return field.Compare("<=", value); }

        public override bool Equals(object obj) { return ReferenceEquals(this, obj); }
        public override int GetHashCode() { return name.GetHashCode(); }
        public override string ToString() { return name; }
    }
}
