using System;

namespace NVEngine.Tools
{
    /// <summary>类型: finding a type by its full name in the assemblies the site has loaded.</summary>
    public static partial class Types
    {
        /// <summary>The type of that full name in any loaded assembly, or null.</summary>
        public static Type FindTypeInCurrentDomain(string fullName)
        {
            Type type = Type.GetType(fullName);
            if (type != null)
            {
                return type;
            }
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(fullName);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }
    }
}
