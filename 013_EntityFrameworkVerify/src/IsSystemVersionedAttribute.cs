/*
 * Class-level attribute storing three strings unchanged. It is allowed once per class and is
 * inherited by subclasses.
 */
using System;

namespace EntityFramework.Verify;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
public class IsSystemVersionedAttribute(string createdUtc, string updatedUtc, string validUntil) : Attribute
{
    public string CreatedUtc { get; } = createdUtc;
    public string UpdatedUtc { get; } = updatedUtc;
    public string ValidUntil { get; } = validUntil;
}
