/*
 * Defines the EKK decision keys as an enum whose members each carry their code text in an
 * EnumValue attribute. The static helper turns the whole set into a sequence of strings.
 */
using System.Diagnostics.CodeAnalysis;
using Torrador.IXROVO.Common.Attributes;
using Torrador.IXROVO.Common.Extensions;

namespace Torrador.IXROVO.Database.Enums;

/// <summary>
/// https://www.xrepository.de/details/urn:de:gkvsv:ca10-2016-09-01-20180131145246708#urn:de:gkvsv:ca10-2016-09-01-20180131145244938
/// </summary>
[ExcludeFromCodeCoverage]
public static class DiscussionMethodEkkKeys
{
    public static IEnumerable<string> GetDecisionsHealthInsuranceValues()
    {
        // Enum.GetValues returns the members in ascending order of their underlying values, which
        // here is declaration order. The Value() mapping runs lazily as the result is enumerated,
        // so a new member with its attribute appears without further changes.
        return Enum.GetValues(typeof(DecisionsHealthInsurance))
            .Cast<DecisionsHealthInsurance>()
            .Select(enm => enm.Value());
    }

    public enum DecisionsHealthInsurance
    {
        [EnumValue("EKK01")]
        EKK01,

        [EnumValue("EKK02")]
        EKK02,

        [EnumValue("EKK03")]
        EKK03,

        [EnumValue("EKK04")]
        EKK04,

        [EnumValue("EKK10")]
        EKK10,

        [EnumValue("EKK50")]
        EKK50,

        [EnumValue("EKK51")]
        EKK51,
    }
}
