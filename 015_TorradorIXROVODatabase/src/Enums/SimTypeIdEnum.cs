/*
 * Simulation variant types are numbered 0 to 11 without gaps; the default value 0 is
 * OriginalArchive, not Original, so an unset field reads as the archive type.
 */
namespace Torrador.IXROVO.Database.Enums
{
    public enum SimTypeIdEnum
    {
        OriginalArchive = 0,
        Original = 1,
        HealthInsurance = 2,
        Other = 3,
        Own = 4,
        Compromise = 5,
        First = 6,
        CheckoutResult = 7,
        DiscussionProposal = 8,
        MDResult = 9,
        DiscussionResult = 10,
        LawSuitResult = 11,
    }
}
