namespace IXTEZO.OEnum.Mem
{
    /// <summary>会员登录结果; the code names each result in two spellings (desktop and sync/mobile).</summary>
    public enum LogingInResult
    {
        OK = 0, Successful = 0,
        NotActived = 1, InitializationIncomplete = 1,
        NotActived_and_ChangeEmail = 2, EmialUnvaild = 2,
        Max = 3, Locked = 3,
        PasswordErrorOrNo = 4, PasswordError = 4,
        UserNotFound = 5, UserNotExsists = 5,
        Faild = 6, Failed = 6
    }
}
