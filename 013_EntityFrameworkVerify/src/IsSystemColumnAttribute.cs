/*
 * Marker attribute for properties only, with no members.
 */
using System;

namespace EntityFramework.Verify;

[AttributeUsage(AttributeTargets.Property)]
public class IsSystemColumnAttribute : Attribute
{
    public IsSystemColumnAttribute() : base() { }
}
