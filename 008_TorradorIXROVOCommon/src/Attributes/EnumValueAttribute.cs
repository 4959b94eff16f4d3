using System;

namespace Torrador.IXROVO.Common.Attributes
{
    /// <summary>
    /// The text an enum member stands for (its wire or database value); read by
    /// EnumExtensions.Value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EnumValueAttribute : Attribute
    {
        public EnumValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
