namespace IXTEZO.OEnum.Users
{
    /// <summary>会员组 (tbUserGroup.ID of the seeded groups).</summary>
    public enum UserRank
    {
        Guest = 1, Member = 2, Register = 3, Agent = 4
    }
}
