namespace IXTEZO.OEnum.Common
{
    /// <summary>
    /// 消息类型: the kind of result a message page shows. The pages name the same kinds in several
    /// ways (Success/success/Succeed/OK/成功, Error/error/Fail/Failure/错误, ...); the message page
    /// shows each as success, failure, question or information.
    /// </summary>
    public enum MessageType
    {
        OK, Success, success, Succeed, 成功,
        Error, error, Fail, fail, Faild, Failure, failure, AccessDenied, AccessDeny, IllegalParams, RuningError, NoData, 错误,
        Question,
        Info, INFO, Information, Normal, Attention, Warning, 警告, 温馨提示
    }
}
