/*
 * Complaint method kinds are numbered 0 to 6, so the default value 0 is Unknown.
 */
namespace Torrador.IXROVO.Database.Tables
{
    public enum ComplaintMethodType
    {
        Unknown = 0,
        PreMethod = 1,
        FollowUpMethod = 2,
        MainMethod = 3,
        LawSuitMethod = 4,
        Private_BG_Method = 5,
        DiscussionMethod = 6,
    }
}
