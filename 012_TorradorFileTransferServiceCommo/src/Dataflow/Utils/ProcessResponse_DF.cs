/*
 * Holds the data carried through the process dataflow, the XML shape that records a run's
 * processed ids, and the run id generator. A run id is the local start time written as a
 * fourteen-digit number. ProcessResponse_DF pairs that id with a concurrent queue of processes.
 */
using System.Collections.Concurrent;
using System.Xml.Serialization;
using Torrador.CaldaVex.Elveria.Models;
using Newtonsoft.Json;

namespace Torrador.FileTransfer.Service.Common.Dataflow.Utils;

[Serializable]
public class LeProcessInfoDtf
{
    public long RunId { get; set; }
    public ProcessResponse Process { get; set; }
    /// <summary>
    /// Defaults to an empty string, not null, until an aggregate is loaded.
    /// </summary>
    public object? AggregateData { get; set; } = string.Empty;
    /// <summary>
    /// Left out of JSON output, as FilePath is too.
    /// </summary>
    [JsonIgnore]
    public bool IsQueued { get; set; }
    public string Info { get; set; } = string.Empty;
    [JsonIgnore]
    public string FilePath { get; set; }
}

[Serializable]
public class LeProcessInfoDtfXmls
{
    [XmlElement]
    public DateTime LastRun { get; set; }

    [XmlArray]
    public LeProcessInfoDtfXml[] LeProcessInfoDtf { get; set; } = Array.Empty<LeProcessInfoDtfXml>();
}

[Serializable]
public class LeProcessInfoDtfXml
{
    [XmlElement]
    public long RunId { get; set; }

    [XmlElement]
    public required ProcessId ProcessId { get; set; } 
}

public class ProcessId
{
    /// <summary>
    /// Written as an XML attribute next to the id, which forms the element text.
    /// </summary>
    [XmlAttribute]
    public required int HashCode { get; set; }
    [XmlText]
    public required string Id { get; set; }
}

public class ProcessResponse_DF
{
    public ProcessResponse_DF(ConcurrentQueue<ProcessResponse> processes, long runId)
    {
        RunId = runId;
        Processes = processes;
    }

    public long RunId { get; private set; }

    public ConcurrentQueue<ProcessResponse> Processes { get; private set; }

    /// <summary>
    /// Each part is zero-padded to a fixed width, so a second of 7 becomes 07 and later times give
    /// larger numbers. Calls within the same second return the same id.
    /// </summary>
    public static long CalcRunId()
    {
        var runTime = DateTime.Now;
        var year   = runTime.Year.ToString().PadLeft(4, '0');
        var month  = runTime.Month.ToString().PadLeft(2, '0');
        var day    = runTime.Day.ToString().PadLeft(2, '0'); 
        var hour   = runTime.Hour.ToString().PadLeft(2, '0');
        var minute = runTime.Minute.ToString().PadLeft(2, '0');
        var second = runTime.Second.ToString().PadLeft(2, '0');
        return long.Parse($"{year}{month}{day}{hour}{minute}{second}");
    }
}
