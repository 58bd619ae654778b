using System;

/// <summary>
/// 日志: writes the site's errors and notes through log4net (configured from ~/Config/log4net.config).
/// </summary>
public static class Log
{
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger("IXTEZO");

    public static void Error(Exception ex)
    {
        log.Error(ex.Message, ex);
    }

    public static void Info(object message)
    {
        log.Info(message);
    }
}
