// Stands in for the EdiFabric library (not served here): fills template objects from split segments,
// driven by [Pos], [Segment], [Group] and List<T>. Own code.
namespace EdiFabric
{
    internal static class SegmentReader
    {
        public static T Read<T>(Segment segment) where T : new() => (T)Read(typeof(T), segment);

        /// <summary>Fills the segments and groups of a message or group from segments[index...]; returns the index after the last one taken.</summary>
        public static int ReadContainer(object target, List<Segment> segments, int index)
        {
            foreach (var member in Template.Of(target.GetType()))
            {
                if (member.Kind is not (EdiKind.Segment or EdiKind.Group)) continue;
                var list = member.IsList ? member.NewList() : null;
                while (index < segments.Count && segments[index].Tag == member.Tag)
                {
                    object item;
                    if (member.Kind == EdiKind.Segment)
                    {
                        item = Read(member.ItemType, segments[index], index + 1);
                        index++;
                    }
                    else
                    {
                        item = Activator.CreateInstance(member.ItemType);
                        var next = ReadContainer(item, segments, index);
                        if (next == index) break;
                        index = next;
                    }

                    if (list == null)
                    {
                        member.Property.SetValue(target, item);
                        break;
                    }

                    list.Add(item);
                }

                if (list is { Count: > 0 }) member.Property.SetValue(target, list);
            }

            return index;
        }

        private static object Read(Type type, Segment segment, int position = 1)
        {
            var members = Template.Of(type);
            if (segment.Elements.Count - 1 > members.Length)
            {
                throw new FormatException($"Segment '{segment.Tag}' (segment {position}) has {segment.Elements.Count - 1} data elements, at most {members.Length} are defined.");
            }

            var result = Activator.CreateInstance(type);
            for (var i = 1; i < segment.Elements.Count; i++)
            {
                // In this stub each data element is a single value or a single composite.
                // EdiFabric also reads repeated data elements into list properties of a template.
                var element = segment.Elements[i];
                var member = members[i - 1];
                if (member.Kind == EdiKind.Composite)
                {
                    var components = Template.Of(member.ItemType);
                    if (element.Count > components.Length)
                    {
                        throw new FormatException($"Element {i} of segment '{segment.Tag}' (segment {position}) has {element.Count} components, at most {components.Length} are defined.");
                    }

                    if (element.All(string.IsNullOrEmpty)) continue;
                    var composite = Activator.CreateInstance(member.ItemType);
                    for (var j = 0; j < element.Count; j++)
                    {
                        if (element[j].Length > 0) Template.Assign(components[j], composite, element[j]);
                    }

                    member.Property.SetValue(result, composite);
                }
                else if (member.Kind == EdiKind.Element)
                {
                    if (element.Count > 1)
                    {
                        throw new FormatException($"Element {i} of segment '{segment.Tag}' (segment {position}) is simple but has components.");
                    }

                    if (element[0].Length > 0) Template.Assign(member, result, element[0]);
                }
            }

            return result;
        }
    }
}
