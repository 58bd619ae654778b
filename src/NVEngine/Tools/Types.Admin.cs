using System;

namespace NVEngine.Tools
{
    /// <summary>类型查找: a type by its full name among the assemblies loaded in this application.</summary>
    public static partial class Types
    {
        public static Type FindTypeInCurrentDomain(string fullName)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(fullName, false, true);
                if (type != null) return type;
            }
            return null;
        }
    }
}
