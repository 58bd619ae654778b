using BlueCrystal.Data;
using IXTEZO.Entities;
using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    public static partial class GlobalConfig
    {
        /// <summary>Whether forms ask for the verification code (global setting EnableVerifyCode; on unless "false").</summary>
        public static bool EnableVerifyCode
        {
            get { return !NewTools.GetGlobal("EnableVerifyCode").Equals("false"); }
            set { SaveGlobal("EnableVerifyCode", value ? "true" : "false"); }
        }

        /// <summary>Writes a global setting into tbGlobal, adding its row when it is missing.</summary>
        private static void SaveGlobal(string name, string value)
        {
            if (DbSession.Default.Update<tbGlobal>(tbGlobal._.Value, value, tbGlobal._.Name == name) == 0)
            {
                DbSession.Default.Save(new tbGlobal { Name = name, Value = value });
            }
        }
    }
}
