/*
 * Member registration outcomes; IDExists and REGISTERED share the value 1, so they compare equal.
 */
namespace IXTEZO.OEnum
{
    /// <summary>会员注册结果.</summary>
    public enum RegisterResult
    {
        Success = 0,
        IDExists = 1, REGISTERED = 1,
        EmailExists = 2,
        Failed = 3
    }
}
