using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

namespace IXTEZO
{
    public static partial class ComUtls
    {
        /// <summary>
        /// Calls the public static method of the type named typeName (its name or full name, in any
        /// loaded assembly) with the arguments; null when no such type or method is there.
        /// </summary>
        public static object InvokeMethod(string typeName, string methodName, params object[] args)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .FirstOrDefault(t => t.Name == typeName || t.FullName == typeName);
            MethodInfo method = type == null ? null : type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static, null, args.Select(a => a.GetType()).ToArray(), null);
            return method == null ? null : method.Invoke(null, args);
        }
    }
}
