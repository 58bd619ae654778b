// Stands in for the NVelocity template engine: its public face (context, template, engine, error).
using System;
using System.Collections.Generic;
using System.IO;
using NVelocity.Context;
using NVelocity.Runtime;

namespace NVelocity.Context
{
    /// <summary>The variables a template sees while it is merged.</summary>
    public interface IContext
    {
        object Put(string key, object value);
        object Get(string key);
        object Remove(object key);
    }
}

namespace NVelocity.Runtime
{
    /// <summary>A template that does not parse, or a reference that fails while merging.</summary>
    [Serializable]
    public class VelocityException : Exception
    {
        public VelocityException(string message, string templateName, int line, Exception inner = null)
            : base((string.IsNullOrEmpty(templateName) ? "" : templateName + ": ") + message + " at line " + line, inner)
        {
        }
    }
}

namespace NVelocity
{
    /// <summary>Names to values, case-sensitive like Velocity's. A null value removes the name.</summary>
    public class VelocityContext : IContext
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.Ordinal);

        public object Put(string key, object value)
        {
            if (key == null) return null;
            object old;
            values.TryGetValue(key, out old);
            if (value == null) values.Remove(key);
            else values[key] = value;
            return old;
        }

        public object Get(string key)
        {
            object v;
            return key != null && values.TryGetValue(key, out v) ? v : null;
        }

        public object Remove(object key)
        {
            var k = key as string;
            object old;
            if (k == null || !values.TryGetValue(k, out old)) return null;
            values.Remove(k);
            return old;
        }
    }

    /// <summary>A parsed template. Immutable: one instance may be merged by many requests at once.</summary>
    public sealed class Template
    {
        readonly Node[] nodes;

        internal Template(Node[] nodes, string name)
        {
            this.nodes = nodes;
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>Renders the template with the context's variables; #set and #foreach write into the context.</summary>
        public void Merge(IContext context, TextWriter writer)
        {
            if (context == null) throw new ArgumentNullException("context");
            if (writer == null) throw new ArgumentNullException("writer");
            Node.RenderAll(nodes, new Env(context, Name), writer);
        }
    }
}

namespace NVelocity.App
{
    public class VelocityEngine
    {
        /// <summary>Parses template text, naming the template (e.g. its path) in error messages; throws <see cref="VelocityException"/> with the line of a syntax error.</summary>
        public static Template Parse(string text, string name)
        {
            return new Template(new Parser(text ?? "", name, 0, true).ParseTemplate(), name);
        }
    }
}
