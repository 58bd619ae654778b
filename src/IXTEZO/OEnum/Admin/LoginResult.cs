/*
 * Outcomes an administrator login can report, from success to unknown failure.
 */
namespace IXTEZO.OEnum.Admin
{
    /// <summary>管理员登录结果</summary>
    public enum LoginResult
    {
        success,
        UserNameWrong,
        pswdWrong,
        useless,
        UnknowWrong
    }
}
