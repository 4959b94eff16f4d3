/*
 * Describes the XML shape used with XmlSerializer: a root holding groups of search requests, where
 * each group keeps its settings as attributes and its requests as child elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Torrador.FileTransfer.Service.Common.FileModels;

public class LePortalSearchRequests
{
    /// <summary>
    /// XmlElement on a list writes each group as a repeated element directly under the root, with
    /// no wrapping list element.
    /// </summary>
    [XmlElement(IsNullable = false)] public List<LePortalSearchRequestGroup> LePortalSearchRequestGroups { get; set; }
}

public class LePortalSearchRequestGroup
{
    [XmlAttribute] public string Name { get; set; }

    [XmlAttribute] public bool IsActive { get; set; }

    [XmlElement(IsNullable = false)] public List<LePortalSearchRequest> LePortalSearchRequest { get; set; }

    [XmlAttribute] public bool IsOneTimeExecution { get; set; }

    /// <summary>
    ///     Standard is empty
    /// </summary>
    [XmlAttribute]
    public string ExecutionInterval { get; set; } = string.Empty;

    [XmlAttribute] public string ProgramStateKey { get; set; }
}
