// Stands in for the EdiFabric library (not served here): checks a message against its template's
// Required, StringLength, ListCount, data types, codes and syntax set. Own code.
using System.Reflection;
using System.Text.RegularExpressions;
using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Model.Edi;
using EdiFabric.Core.Model.Edi.Edifact;
using EdiFabric.Core.Model.Edi.ErrorContexts;

namespace EdiFabric
{
    internal static class Validator
    {
        public static MessageErrorContext Validate(EdiMessage message, ValidationSettings settings)
        {
            var unh = Template.Of(message.GetType()).FirstOrDefault(m => m.ItemType == typeof(UNH))?.Get(message) as UNH;
            var result = new MessageErrorContext(unh?.MessageIdentifier_02?.MessageType_01, unh?.MessageReferenceNumber_01);
            var validChars = settings.SyntaxSet?.GetValidChars();
            var position = 0;
            ValidateContainer(message, result, validChars, ref position);
            return result;
        }

        private static void ValidateContainer(object container, MessageErrorContext result, string validChars, ref int position)
        {
            foreach (var member in Template.Of(container.GetType()))
            {
                if (member.Kind is not (EdiKind.Segment or EdiKind.Group)) continue;
                var items = member.GetItems(container);
                if (member.Required && items.Count == 0)
                {
                    result.Errors.Add(new SegmentErrorContext(member.Tag ?? member.Property.Name, 0, $"{member.Property.Name} is required but missing."));
                }

                if (member.MaxCount is { } max && items.Count > max)
                {
                    result.Errors.Add(new SegmentErrorContext(member.Tag, position + 1, $"{member.Property.Name} repeats {items.Count} times, at most {max} allowed."));
                }

                foreach (var item in items)
                {
                    if (item == null) continue;
                    if (member.Kind == EdiKind.Group)
                    {
                        ValidateContainer(item, result, validChars, ref position);
                        continue;
                    }

                    position++;
                    var segment = new SegmentErrorContext(member.Tag, position, null);
                    var elementPosition = 0;
                    foreach (var element in Template.Of(member.ItemType))
                    {
                        elementPosition++;
                        var value = element.Get(item);
                        if (element.Kind == EdiKind.Composite && value != null)
                        {
                            foreach (var component in Template.Of(element.ItemType))
                            {
                                ValidateValue(component, component.Get(value), elementPosition, validChars, segment);
                            }
                        }
                        else
                        {
                            ValidateValue(element, value, elementPosition, validChars, segment);
                        }
                    }

                    if (segment.Errors.Count > 0) result.Errors.Add(segment);
                }
            }
        }

        private static void ValidateValue(EdiMember member, object value, int position, string validChars, SegmentErrorContext segment)
        {
            var text = Template.Format(value);
            void Fail(string message) => segment.Errors.Add(new DataElementErrorContext(member.Property.Name, position, text, message));

            if (string.IsNullOrEmpty(text))
            {
                if (member.Required) Fail("required but missing");
                return;
            }

            if (member.Kind == EdiKind.Composite) return;
            if (member.Length != null && (text.Length < member.Length.MinLength || text.Length > member.Length.MaxLength))
            {
                Fail($"length {text.Length} outside {member.Length.MinLength}..{member.Length.MaxLength}");
            }

            // The data type is told by its name: templates may bring their own EDIFACT_A/AN classes.
            var dataType = member.DataElement?.Type;
            if (dataType?.Name == "EDIFACT_N" && !IsNumeric(text)) Fail("not numeric");
            if (dataType?.Name == "EDIFACT_A" && text.Any(char.IsDigit)) Fail("not alphabetic");
            if (dataType?.GetCustomAttribute<EdiCodesAttribute>(true) is { } codes && !codes.Allows(text)) Fail("not an allowed code");
            if (validChars != null && text.FirstOrDefault(c => !validChars.Contains(c)) is var bad && bad != default)
            {
                Fail($"character '{bad}' is not in the syntax set");
            }
        }

        private static bool IsNumeric(string text) => Regex.IsMatch(text, @"^-?[0-9]+([.,][0-9]+)?$");
    }
}
