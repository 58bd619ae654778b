namespace IXTEZO.OEnum.Common
{
    /// <summary>安全检查项: what OSecurity.SecurityCheck checks in a posted form.</summary>
    public enum CheckingType
    {
        ForbiddenWord,
        Referrer,
        PostInterval,
        ForbiddenIP,
        PostableChar,
        MatchableChar,
        ScriptAttack,
        SqlInjection
    }
}
