// Stands in for the EdiFabric library (not served here): how a template class is laid out, read from
// its attributes. Own code.
using System.Collections;
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Annotations.Validation;

namespace EdiFabric
{
    internal enum EdiKind
    {
        Element,
        Composite,
        Segment,
        Group,
    }

    /// <summary>One property of a template that carries [Pos].</summary>
    internal sealed class EdiMember
    {
        public PropertyInfo Property;
        public int Pos;
        public Type ItemType;
        public bool IsList;
        public EdiKind Kind;
        /// <summary>Segment tag, or for a group the tag of its first segment.</summary>
        public string Tag;
        public bool Required;
        public int? MaxCount;
        public StringLengthAttribute Length;
        public DataElementAttribute DataElement;

        public object Get(object owner) => Property.GetValue(owner);

        public IList GetItems(object owner)
        {
            var value = Property.GetValue(owner);
            if (value == null) return Array.Empty<object>();
            return IsList ? (IList)value : new[] { value };
        }

        public IList NewList() => (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(ItemType));
    }

    internal static class Template
    {
        private static readonly ConcurrentDictionary<Type, EdiMember[]> Members = new();

        /// <summary>The [Pos] properties of a type in Pos order, across inherited and overriding declarations.</summary>
        public static EdiMember[] Of(Type type) => Members.GetOrAdd(type, Build);

        public static string SegmentTag(Type type) => type.GetCustomAttribute<SegmentAttribute>(true)?.Id;

        private static EdiMember[] Build(Type type)
        {
            var result = new List<EdiMember>();
            var seen = new HashSet<string>();
            // Most derived first, so a property redeclared with `new` or `override` is taken once.
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var property in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (!seen.Add(property.Name)) continue;
                    var pos = (PosAttribute)Attribute.GetCustomAttribute(property, typeof(PosAttribute), true);
                    if (pos == null) continue;
                    result.Add(Describe(property, pos.Pos));
                }
            }

            return result.OrderBy(m => m.Pos).ToArray();
        }

        private static EdiMember Describe(PropertyInfo property, int pos)
        {
            var type = property.PropertyType;
            var member = new EdiMember { Property = property, Pos = pos, ItemType = type };
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                member.IsList = true;
                member.ItemType = type.GetGenericArguments()[0];
            }

            member.Required = Attribute.IsDefined(property, typeof(RequiredAttribute), true);
            member.MaxCount = ((ListCountAttribute)Attribute.GetCustomAttribute(property, typeof(ListCountAttribute), true))?.MaxCount;
            member.Length = (StringLengthAttribute)Attribute.GetCustomAttribute(property, typeof(StringLengthAttribute), true);
            member.DataElement = (DataElementAttribute)Attribute.GetCustomAttribute(property, typeof(DataElementAttribute), true);

            var group = member.ItemType.GetCustomAttribute<GroupAttribute>(true);
            if (SegmentTag(member.ItemType) is { } tag)
            {
                member.Kind = EdiKind.Segment;
                member.Tag = tag;
            }
            else if (group != null)
            {
                member.Kind = EdiKind.Group;
                member.Tag = SegmentTag(group.FirstSegment);
            }
            else if (member.ItemType.IsClass && member.ItemType != typeof(string))
            {
                member.Kind = EdiKind.Composite;
            }
            else
            {
                member.Kind = EdiKind.Element;
            }

            return member;
        }

        /// <summary>Text of a simple value as it goes on the wire.</summary>
        public static string Format(object value) => value switch
        {
            null => null,
            string s => s,
            IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
            _ => value.ToString(),
        };

        /// <summary>Sets a simple value from its wire text.</summary>
        public static void Assign(EdiMember member, object owner, string text)
        {
            var type = Nullable.GetUnderlyingType(member.Property.PropertyType) ?? member.Property.PropertyType;
            object value;
            try
            {
                value = type == typeof(string) ? text : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException or OverflowException or InvalidCastException)
            {
                throw new FormatException($"'{text}' is not a valid value for {member.Property.Name}.", e);
            }

            member.Property.SetValue(owner, value);
        }
    }
}
