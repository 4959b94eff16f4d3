// Stand-in for IMPORT301.EXE, the outside program that the §301 import (Import301Processor) runs on
// each EDIFACT file: /AUTO [/log] /MDKMDBServer: <server> /MDKMDBName: <database> /EVRARAMuser: <user>
// /IXROVOFilePath: <file> /EVRARAMpwd: <password> /EVRARAMandant: <tenant>. It reads the interchange,
// reports its messages per type and leaves the file where it is; what the outside program writes to its
// own tables is not known here. With /log the report is also appended to IMPORT301.log in the current
// folder. Exit code 0, or 1 with the reason on the error output.
using System.Text;
using System.Text.RegularExpressions;

var switches = new[] { "/AUTO", "/log", "/MDKMDBServer:", "/MDKMDBName:", "/EVRARAMuser:", "/IXROVOFilePath:", "/EVRARAMpwd:", "/EVRARAMandant:" };
var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
string? current = null;
foreach (var argument in args)
{
    var name = switches.FirstOrDefault(s => s.Equals(argument, StringComparison.OrdinalIgnoreCase));
    if (name is not null)
    {
        current = name;
        values[name] = string.Empty;
    }
    else if (current is not null)
    {
        // A value split at its spaces by the command line is joined again.
        values[current] = (values[current] + " " + argument).Trim();
    }
}

if (!values.ContainsKey("/AUTO"))
{
    return Fail("only the unattended mode /AUTO is supported");
}

if (!values.TryGetValue("/IXROVOFilePath:", out var file) || !File.Exists(file))
{
    return Fail($"file not found: '{file}'");
}

var content = File.ReadAllText(file, Encoding.Latin1);
var segmentTerminator = content.StartsWith("UNA") && content.Length >= 9 ? content[8] : '\'';
var segments = content.Split(segmentTerminator).Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
if (!segments.Any(s => s.StartsWith("UNB")))
{
    return Fail($"'{file}' is no EDIFACT interchange (no UNB)");
}

var messageTypes = segments.Where(s => s.StartsWith("UNH"))
    .Select(s => Regex.Match(s, @"^UNH.[^+]*\+([A-Z]{4})").Groups[1].Value)
    .GroupBy(t => t.Length > 0 ? t : "?")
    .Select(g => $"{g.Key} {g.Count()}");
var report = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {Path.GetFileName(file)} tenant '{values.GetValueOrDefault("/EVRARAMandant:")}' " +
             $"database '{values.GetValueOrDefault("/MDKMDBServer:")}/{values.GetValueOrDefault("/MDKMDBName:")}': " +
             string.Join(", ", messageTypes);
Console.WriteLine(report);
if (values.ContainsKey("/log"))
{
    File.AppendAllText("IMPORT301.log", report + Environment.NewLine);
}

return 0;

static int Fail(string reason)
{
    Console.Error.WriteLine("IMPORT301: " + reason);
    return 1;
}
