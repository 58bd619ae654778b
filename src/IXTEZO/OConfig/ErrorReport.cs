/*
 * Wraps the error-report settings, stored as global settings whose keys start with "ErrorReport.".
 * The flag and the report type are converted to and from strings.
 */
using IXTEZO.OEnum.Common;
using NVEngine.Tools;

namespace IXTEZO.OConfig
{
    /// <summary>错误报告设置: how run-time errors are reported (global settings "ErrorReport.{name}").</summary>
    public static partial class ErrorReport
    {
        public static string ErrorReportAddressee { get { return NewTools.GetGlobal("ErrorReport.ErrorReportAddressee"); } set { NewTools.SaveGlobal("ErrorReport.ErrorReportAddressee", value); } }
        public static string ErrorReportLog { get { return NewTools.GetGlobal("ErrorReport.ErrorReportLog"); } set { NewTools.SaveGlobal("ErrorReport.ErrorReportLog", value); } }
        public static bool SendErrorReport { get { return ComUtls.ParseBool(NewTools.GetGlobal("ErrorReport.SendErrorReport"), false); } set { NewTools.SaveGlobal("ErrorReport.SendErrorReport", value ? "true" : "false"); } }
        public static ErrorReportType ErrorReportType
        {
            // Enum.TryParse is called case-insensitively, so a stored "log" gives
            // ErrorReportType.Log. When the value cannot be parsed, the getter also returns Log.
            // The setter stores the member name, which this getter reads back.
            get { ErrorReportType t; return System.Enum.TryParse(NewTools.GetGlobal("ErrorReport.ErrorReportType"), true, out t) ? t : ErrorReportType.Log; }
            set { NewTools.SaveGlobal("ErrorReport.ErrorReportType", value.ToString()); }
        }
    }
}
