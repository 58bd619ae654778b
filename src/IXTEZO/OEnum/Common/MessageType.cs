namespace IXTEZO.OEnum.Common
{
    /// <summary>消息类型: the kind of a message shown to the visitor (the names the pages use).</summary>
    public enum MessageType
    {
        OK, Info, Error, Question, Warning, Success, Attention, Information, AccessDenied, AccessDeny,
        error, Fail, fail, Faild, Failure, failure, IllegalParams, INFO, NoData, Normal, RuningError, Succeed, success,
        成功, 温馨提示, 警告, 错误
    }
}
