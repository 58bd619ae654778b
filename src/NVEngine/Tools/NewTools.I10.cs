using BlueCrystal.Data;
using IXTEZO.Entities;

namespace NVEngine.Tools
{
    public static partial class NewTools
    {
        /// <summary>Writes a global setting (table tbGlobal), adding its row when it is missing.</summary>
        public static void SaveGlobal(string key, object value)
        {
            string text = value == null ? string.Empty : value.ToString();
            if (DbSession.Default.Update<tbGlobal>(tbGlobal._.Value, text, tbGlobal._.Name == key) == 0)
            {
                DbSession.Default.Save(new tbGlobal { Name = key, Value = text });
            }
        }
    }
}
