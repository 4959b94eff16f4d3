/*
 * Defines the EVRARA performance decision keys as an enum whose members carry their code text in
 * EnumValue attributes. Two helpers turn members into strings: one returns the whole set, and the
 * other returns a fixed subset that counts as invalid for a first LE. Both go through
 * Enum.GetValues and the Value() extension, so output order follows the enum's underlying values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Torrador.IXROVO.Common.Attributes;
using Torrador.IXROVO.Common.Extensions;

namespace Torrador.IXROVO.Database.Enums;

/// <summary>
/// https://www.xrepository.de/details/urn:de:gkvsv:ca10-2015-01-02-20150101020102552#urn:de:gkvsv:ca10-2015-01-02-20150101020101898
/// </summary>
[ExcludeFromCodeCoverage]
public static class PerformanceDecisionEvraraKeys
{
    public static IEnumerable<string> GetPerformanceDecisionEvraraValues()
    {
        // Returns all sixteen codes, from EVRARA01 to EVRARA31, in declaration order. The Value()
        // mapping is deferred until the sequence is enumerated.
        return Enum.GetValues(typeof(PerformanceDecisionEvraraKeysEnum))
            .Cast<PerformanceDecisionEvraraKeysEnum>()
            .Select(enm => enm.Value());
    }

    public static IEnumerable<string> GetInvalidPerformanceDecisionEvraraValuesForFirstLe()
    {
        // The filter names its seven members explicitly, so this method yields EVRARA04, EVRARA06,
        // EVRARA07, EVRARA08, EVRARA09, EVRARA11 and EVRARA14 in that order. A member added to the
        // enum later stays out of this list unless it is named in the pattern here.
        return Enum.GetValues(typeof(PerformanceDecisionEvraraKeysEnum))
            .Cast<PerformanceDecisionEvraraKeysEnum>()
            .Where(
                enm => enm is
                    PerformanceDecisionEvraraKeysEnum.EVRARA04
                    or PerformanceDecisionEvraraKeysEnum.EVRARA06
                    or PerformanceDecisionEvraraKeysEnum.EVRARA07
                    or PerformanceDecisionEvraraKeysEnum.EVRARA08
                    or PerformanceDecisionEvraraKeysEnum.EVRARA09
                    or PerformanceDecisionEvraraKeysEnum.EVRARA11
                    or PerformanceDecisionEvraraKeysEnum.EVRARA14)
            .Select(enm => enm.Value());
    }

    /// <summary>
    /// The codes skip numbers, so a member's underlying value does not match the digits in its
    /// code. For example, EVRARA04 is 3 and EVRARA06 is 4. Converting between codes and integers by
    /// casting therefore gives wrong members.
    /// </summary>
    public enum PerformanceDecisionEvraraKeysEnum
    {
        [EnumValue("EVRARA01")]
        EVRARA01,

        [EnumValue("EVRARA02")]
        EVRARA02,

        [EnumValue("EVRARA03")]
        EVRARA03,

        [EnumValue("EVRARA04")]
        EVRARA04,

        [EnumValue("EVRARA06")]
        EVRARA06,

        [EnumValue("EVRARA07")]
        EVRARA07,

        [EnumValue("EVRARA08")]
        EVRARA08,

        [EnumValue("EVRARA09")]
        EVRARA09,

        [EnumValue("EVRARA10")]
        EVRARA10,

        [EnumValue("EVRARA11")]
        EVRARA11,

        [EnumValue("EVRARA12")]
        EVRARA12,

        [EnumValue("EVRARA13")]
        EVRARA13,

        [EnumValue("EVRARA14")]
        EVRARA14,

        [EnumValue("EVRARA20")]
        EVRARA20,

        [EnumValue("EVRARA30")]
        EVRARA30,

        [EnumValue("EVRARA31")]
        EVRARA31,
    }
}
