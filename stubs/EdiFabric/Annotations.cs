// Stands in for the EdiFabric library (not served here): the template attributes that drive reading,
// writing and validation. Own code, written from the templates that use them.
namespace EdiFabric.Core.Annotations.Edi
{
    /// <summary>Order of a segment, group, element or component in its parent; gaps are allowed.</summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class PosAttribute : Attribute
    {
        public PosAttribute(int pos) => Pos = pos;
        public int Pos { get; }
    }

    /// <summary>Marks a class as a segment with the given tag.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class SegmentAttribute : Attribute
    {
        public SegmentAttribute(string id, string name = null, string description = null)
        {
            Id = id;
            Name = name;
            Description = description;
        }

        public string Id { get; }
        public string Name { get; }
        public string Description { get; }
    }

    /// <summary>Marks a class as a message template of the given format and type.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class MessageAttribute : Attribute
    {
        public MessageAttribute(string format, string id)
        {
            Format = format;
            Id = id;
        }

        public string Format { get; }
        public string Id { get; }
    }

    /// <summary>Marks a class as a loop that starts at each segment of the given type.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class GroupAttribute : Attribute
    {
        public GroupAttribute(Type firstSegment) => FirstSegment = firstSegment;
        public Type FirstSegment { get; }
    }

    /// <summary>Data element code and data type (EDIFACT_A, EDIFACT_AN, EDIFACT_N or a code list type).</summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class DataElementAttribute : Attribute
    {
        public DataElementAttribute(string code) => Code = code;

        public DataElementAttribute(string code, Type dataType)
        {
            Code = code;
            Type = dataType;
        }

        public string Code { get; }
        public Type Type { get; set; }
    }

    /// <summary>The codes a data type allows, written as ",A,B,C,".</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class EdiCodesAttribute : Attribute
    {
        public EdiCodesAttribute(string codes, string description)
        {
            Codes = codes;
            Description = description;
        }

        public string Codes { get; }
        public string Description { get; }

        public bool Allows(string value) => Codes == null || Codes.Contains("," + value + ",");
    }
}

namespace EdiFabric.Core.Annotations.Validation
{
    /// <summary>The item must be present (a list: at least one entry).</summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class RequiredAttribute : Attribute
    {
    }

    /// <summary>Length of a value: one argument gives the maximum, two give minimum and maximum.</summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class StringLengthAttribute : Attribute
    {
        public StringLengthAttribute(int maxLength)
        {
            MaxLength = maxLength;
        }

        public StringLengthAttribute(int minLength, int maxLength)
        {
            MinLength = minLength;
            MaxLength = maxLength;
        }

        public int MinLength { get; }
        public int MaxLength { get; }
    }

    /// <summary>Most repetitions a list may hold.</summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class ListCountAttribute : Attribute
    {
        public ListCountAttribute(int maxCount) => MaxCount = maxCount;
        public int MaxCount { get; }
    }
}

namespace EdiFabric.Core.Annotations.Definitions
{
    /// <summary>A character set that values are checked against.</summary>
    public abstract class SyntaxSet
    {
        public abstract string GetValidChars();
    }

    /// <summary>Syntax level B: upper and lower case letters, digits and the basic punctuation.</summary>
    public class Unob : SyntaxSet
    {
        public override string GetValidChars() =>
            "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789 .,-()/='+:?!\"%&*;<>";
    }

    /// <summary>A character set given as a string of its characters.</summary>
    public class CustomSyntax : SyntaxSet
    {
        private readonly string _validChars;

        public CustomSyntax(string validChars) => _validChars = validChars;

        public override string GetValidChars() => _validChars;
    }
}
