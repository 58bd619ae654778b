namespace IXTEZO.OEnum.Common
{
    /// <summary>错误报告方式: how a run-time error is reported (logged, mailed, or shown as an alert).</summary>
    public enum ErrorReportType
    {
        Log,
        Mail,
        Alert
    }
}
