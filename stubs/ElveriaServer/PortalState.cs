// Stand-in for the LE portal's data (the portal itself is an outside service that cannot be had
// here): the cases ("Vorgänge") with their aggregate parts, documents, answers and inspection cases,
// the API clients and the tokens issued to them. Everything lives in memory, seeded from a JSON file:
// {
//   "version": "9.2.0",
//   "tokenLifetimeSeconds": 3600,
//   "clients": [ { "clientId": "...", "clientSecret": "..." } ],
//   "processes": [ { <case fields as the portal sends them: vorgangsId, externeVorgangsNummer,
//       vorgangsTyp, bearbeitungsStatus, ursprung, khIkNummer, updatedat, ...>,
//       "documentList": [ { "id", "name", "mimetype", ..., "content": "<base64>" } ],
//       "aggregate": { <further parts of the case's aggregate: emitData, fragenData, ...> },
//       "antwort": { ... }, "begehungsfaelle": [ { "id", ... } ] } ]
// }
using System.Globalization;
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace Backend.Stubs.ElveriaServer;

public sealed class PortalState
{
    public const string NotAssigned = "Das gesuchte Dokument ist dem Vorgang nicht zugeordnet!";
    public const string AlreadyArchived = "Das Dokument wurde bereits archiviert!";
    public const string NotTheEditor = "Der Vorgang darf nur vom zugewiesenen Bearbeiter aktualisiert werden";

    private readonly object _lock = new();
    private readonly Dictionary<string, string> _secrets = new();
    private readonly Dictionary<string, (string ClientId, DateTimeOffset ExpiresAt)> _tokens = new();
    private readonly List<Case> _cases = new();
    private readonly Dictionary<string, Document> _documents = new();

    public PortalState(JsonObject seed)
    {
        Version = (string)seed["version"] ?? "9.0.0";
        TokenLifetime = TimeSpan.FromSeconds((int?)seed["tokenLifetimeSeconds"] ?? 3600);
        foreach (var client in seed["clients"]?.AsArray() ?? new JsonArray())
        {
            _secrets[(string)client["clientId"]] = (string)client["clientSecret"];
        }

        foreach (var node in seed["processes"]?.AsArray() ?? new JsonArray())
        {
            var data = node.DeepClone().AsObject();
            var entry = new Case(data, Take(data, "aggregate")?.AsObject() ?? new JsonObject(), Take(data, "antwort"),
                Take(data, "begehungsfaelle")?.AsArray() ?? new JsonArray());
            data["documentList"] ??= new JsonArray();
            foreach (var doc in data["documentList"].AsArray().Select(d => d.AsObject()))
            {
                var content = Convert.FromBase64String((string)Take(doc, "content") ?? string.Empty);
                doc["vorgangsId"] ??= (string)data["vorgangsId"];
                _documents[(string)doc["id"]] = new Document(entry, doc, content);
            }

            _cases.Add(entry);
        }
    }

    public string Version { get; }

    public TimeSpan TokenLifetime { get; }

    /// <summary>
    /// A new token for a known client with the right secret, else null.
    /// </summary>
    public string IssueToken(string clientId, string clientSecret)
    {
        lock (_lock)
        {
            if (clientId == null || !_secrets.TryGetValue(clientId, out var secret) || secret != clientSecret)
            {
                return null;
            }

            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
            _tokens[token] = (clientId, DateTimeOffset.UtcNow + TokenLifetime);
            return token;
        }
    }

    /// <summary>
    /// The client a valid, unexpired token belongs to, else null.
    /// </summary>
    public string ClientOf(string token)
    {
        lock (_lock)
        {
            return token != null && _tokens.TryGetValue(token, out var t) && t.ExpiresAt > DateTimeOffset.UtcNow
                ? t.ClientId
                : null;
        }
    }

    /// <summary>
    /// The cases matching every given filter, ordered by update time, one page of them and the
    /// counts before and after filtering.
    /// </summary>
    public JsonObject Search(Func<string, string> query)
    {
        var filters = new (string Parameter, string Field, Func<JsonNode, string, bool> Match)[]
        {
            ("auftragsnummer", "auftragsnummer", Equal), ("id", "vorgangsId", Equal),
            ("fallNr", "khFallNr", Equal), ("herkunft", "ursprung", Equal), ("ikNummer", "khIkNummer", Equal),
            ("status", "bearbeitungsStatus", Equal), ("vorgangsStatus", "vorgangsStatus", Equal),
            ("vorgangsTyp", "vorgangsTyp", Equal), ("name", "name", Contains),
            ("erstelltAmVon", "createdat", NotBefore), ("erstelltAmBis", "createdat", NotAfter),
            ("updateDatVon", "updatedat", NotBefore), ("updateDatBis", "updatedat", NotAfter),
            ("fristVon", "vorgangsFristEnde", NotBefore), ("fristBis", "vorgangsFristEnde", NotAfter),
            ("gesperrtAm", "gesperrtAm", SameDay)
        };
        var offset = int.TryParse(query("offset"), out var o) ? Math.Max(0, o) : 0;
        var limit = int.TryParse(query("limit"), out var l) && l > 0 ? l : 50;
        var editor = query("bearbeiterBenutzerName");
        lock (_lock)
        {
            var found = _cases.Select(c => c.Data)
                .Where(d => filters.All(f => string.IsNullOrEmpty(query(f.Parameter)) || f.Match(d[f.Field], query(f.Parameter))))
                .Where(d => string.IsNullOrEmpty(editor) || Equal(d["bearbeiter"]?["loginname"], editor))
                .OrderBy(d => Date(d["updatedat"]) ?? DateTimeOffset.MinValue)
                .ThenBy(d => (string)d["vorgangsId"], StringComparer.Ordinal)
                .ToList();
            return new JsonObject
            {
                ["id"] = Guid.NewGuid().ToString(),
                ["pageInformation"] = new JsonObject
                {
                    ["currentOffset"] = offset, ["dataMaxCount"] = _cases.Count, ["filteredDataMaxCount"] = found.Count
                },
                ["vorgangsListe"] = new JsonArray(found.Skip(offset).Take(limit).Select(d => d.DeepClone()).ToArray())
            };
        }
    }

    public JsonObject GetProcess(string vorgangsId, string externeVorgangsNummer)
    {
        lock (_lock)
        {
            return (JsonObject)Find(vorgangsId, externeVorgangsNummer)?.Data.DeepClone();
        }
    }

    /// <summary>
    /// The aggregate of a case of the given type ("emit", "vbt", ...): the case itself, its
    /// seeded parts, and its current answer and inspection cases. Null when there is no such case;
    /// an error when the case is of another type.
    /// </summary>
    public (JsonObject Aggregate, string Error) GetAggregate(string vorgangsId, string externeVorgangsNummer, string type)
    {
        lock (_lock)
        {
            var entry = Find(vorgangsId, externeVorgangsNummer);
            if (entry == null)
            {
                return (null, null);
            }

            if (!string.Equals((string)entry.Data["vorgangsTyp"], "LEP_" + type.ToUpperInvariant(), StringComparison.Ordinal))
            {
                return (null, "Der Vorgang ist kein Vorgang des Typs LEP_" + type.ToUpperInvariant());
            }

            var aggregate = (JsonObject)entry.Aggregate.DeepClone();
            aggregate["id"] = vorgangsId;
            aggregate["leistungserbringerProcessData"] = entry.Data.DeepClone();
            if (type is "vbt")
            {
                aggregate["antwortData"] = entry.Antwort?.DeepClone() ?? new JsonObject { ["vorgangsId"] = vorgangsId };
            }

            if (type is "vbt" or "ubl")
            {
                aggregate["begehungsfaelleData"] = new JsonObject
                {
                    ["id"] = vorgangsId, ["begehungsfallListe"] = entry.Begehungsfaelle.DeepClone()
                };
            }

            return (aggregate, null);
        }
    }

    /// <summary>
    /// Locks the case for the client. Fails when another client holds it.
    /// </summary>
    public (JsonObject Process, string Error) CheckOut(string clientId, string vorgangsId, string externeVorgangsNummer)
    {
        lock (_lock)
        {
            var entry = Find(vorgangsId, externeVorgangsNummer);
            if (entry == null)
            {
                return (null, null);
            }

            if (entry.CheckedOutBy != null && entry.CheckedOutBy != clientId)
            {
                return (null, NotTheEditor);
            }

            if (entry.CheckedOutBy == null)
            {
                entry.StatusBeforeCheckout = (string)entry.Data["bearbeitungsStatus"];
                entry.CheckedOutBy = clientId;
                entry.Data["bearbeitungsStatus"] = "CHECKOUT";
                entry.Data["gesperrtAm"] = Now();
                entry.Data["bearbeiter"] = new JsonObject
                {
                    ["id"] = clientId, ["loginname"] = clientId, ["alias"] = clientId, ["fullName"] = clientId,
                    ["name"] = clientId, ["vorname"] = null
                };
                Touch(entry);
            }

            return ((JsonObject)entry.Data.DeepClone(), null);
        }
    }

    /// <summary>
    /// Releases the case the client holds, taking over subject, kind and text when given.
    /// </summary>
    public (JsonObject Process, string Error) CheckIn(string clientId, JsonObject request)
    {
        lock (_lock)
        {
            var entry = Find((string)request["vorgangsId"], (string)request["externeVorgangsNummer"]);
            if (entry == null)
            {
                return (null, null);
            }

            if (entry.CheckedOutBy != clientId)
            {
                return (null, NotTheEditor);
            }

            foreach (var field in new[] { "betreff", "vorgangsArt", "vorgangsText" })
            {
                if (request[field] != null)
                {
                    entry.Data[field] = request[field].DeepClone();
                }
            }

            entry.CheckedOutBy = null;
            entry.Data["bearbeitungsStatus"] = entry.StatusBeforeCheckout ?? "INBEARBEITUNG";
            entry.Data.Remove("gesperrtAm");
            entry.Data.Remove("bearbeiter");
            Touch(entry);
            return ((JsonObject)entry.Data.DeepClone(), null);
        }
    }

    /// <summary>
    /// Takes the given fields into the case's answer; only the client that holds the case may.
    /// </summary>
    public (JsonObject Antwort, string Error) UpdateAntwort(string clientId, JsonObject request)
    {
        lock (_lock)
        {
            var entry = Find((string)request["vorgangsId"], null);
            if (entry == null)
            {
                return (null, null);
            }

            if (entry.CheckedOutBy != clientId)
            {
                return (null, NotTheEditor);
            }

            entry.Antwort ??= new JsonObject { ["id"] = Guid.NewGuid().ToString() };
            Merge(entry.Antwort, request);
            Touch(entry);
            return ((JsonObject)entry.Antwort.DeepClone(), null);
        }
    }

    /// <summary>
    /// Takes the given fields into one inspection case of the case; only the client that holds
    /// the case may.
    /// </summary>
    public (JsonObject Begehungsfall, string Error) UpdateBegehungsfall(string clientId, JsonObject request)
    {
        lock (_lock)
        {
            var entry = Find((string)request["vorgangsId"], null);
            var fall = entry?.Begehungsfaelle.Select(b => b.AsObject())
                .FirstOrDefault(b => (string)b["id"] == (string)request["id"]);
            if (fall == null)
            {
                return (null, null);
            }

            if (entry.CheckedOutBy != clientId)
            {
                return (null, NotTheEditor);
            }

            Merge(fall, request);
            Touch(entry);
            return ((JsonObject)fall.DeepClone(), null);
        }
    }

    public JsonObject Gutachter(string vorgangsId)
    {
        lock (_lock)
        {
            var entry = Find(vorgangsId, null);
            return entry == null
                ? null
                : (JsonObject)entry.Aggregate["gutachterData"]?.DeepClone() ?? new JsonObject
                {
                    ["id"] = vorgangsId, ["gutachterListe"] = new JsonArray()
                };
        }
    }

    /// <summary>
    /// Adds an uploaded file to the case's document list.
    /// </summary>
    public JsonObject AddDocument(string vorgangsId, string externeVorgangsNummer, byte[] content, string fileName,
        string contentType, Func<string, string> field)
    {
        lock (_lock)
        {
            var entry = Find(vorgangsId, externeVorgangsNummer);
            if (entry == null)
            {
                return null;
            }

            var doc = new JsonObject
            {
                ["id"] = Guid.NewGuid().ToString(),
                ["vorgangsId"] = (string)entry.Data["vorgangsId"],
                ["name"] = fileName,
                ["originalFileName"] = fileName,
                ["mimetype"] = contentType,
                ["size"] = content.Length,
                ["fingerprint"] = Convert.ToHexString(SHA256.HashData(content)),
                ["createDat"] = Now(),
                ["ursprung"] = "LE",
                ["deletable"] = true
            };
            foreach (var name in new[] { "description", "documentTitle", "documentType", "groupId" })
            {
                if (!string.IsNullOrEmpty(field(name)))
                {
                    doc[name] = field(name);
                }
            }

            if (int.TryParse(field("order"), out var order))
            {
                doc["order"] = order;
            }

            entry.Data["documentList"].AsArray().Add(doc);
            _documents[(string)doc["id"]] = new Document(entry, doc, content);
            Touch(entry);
            return (JsonObject)doc.DeepClone();
        }
    }

    /// <summary>
    /// The document, when it belongs to the given case (if one is given). Error is the portal's
    /// message when it does not.
    /// </summary>
    public (Document Document, string Error) GetDocument(string documentId, string vorgangsId)
    {
        lock (_lock)
        {
            if (documentId == null || !_documents.TryGetValue(documentId, out var doc))
            {
                return (null, null);
            }

            return !string.IsNullOrEmpty(vorgangsId) && (string)doc.Case.Data["vorgangsId"] != vorgangsId
                ? (null, NotAssigned)
                : (doc, null);
        }
    }

    public (bool Found, string Error) DeleteDocument(string documentId, string vorgangsId)
    {
        lock (_lock)
        {
            var (doc, error) = GetDocument(documentId, vorgangsId);
            if (doc == null)
            {
                return (error != null, error);
            }

            if (doc.Meta["archiviertAm"] != null)
            {
                return (true, AlreadyArchived);
            }

            doc.Case.Data["documentList"].AsArray().Remove(doc.Meta);
            _documents.Remove(documentId);
            Touch(doc.Case);
            return (true, null);
        }
    }

    public bool Acknowledge(string documentId, string referenceId)
    {
        lock (_lock)
        {
            var (doc, _) = GetDocument(documentId, referenceId);
            if (doc == null)
            {
                return false;
            }

            doc.Meta["quittiertAm"] = Now();
            return true;
        }
    }

    private Case Find(string vorgangsId, string externeVorgangsNummer) =>
        _cases.FirstOrDefault(c => (string)c.Data["vorgangsId"] == vorgangsId &&
                                   (string.IsNullOrEmpty(externeVorgangsNummer) ||
                                    (string)c.Data["externeVorgangsNummer"] == externeVorgangsNummer));

    private static void Touch(Case entry) => entry.Data["updatedat"] = Now();

    private static string Now() => DateTimeOffset.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz", CultureInfo.InvariantCulture);

    private static JsonNode Take(JsonObject data, string name)
    {
        var node = data[name];
        data.Remove(name);
        return node;
    }

    private static void Merge(JsonObject target, JsonObject source)
    {
        foreach (var (name, value) in source)
        {
            if (value != null)
            {
                target[name] = value.DeepClone();
            }
        }
    }

    private static DateTimeOffset? Date(JsonNode node) =>
        DateTimeOffset.TryParse((string)node, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var d) ? d : null;

    private static bool Equal(JsonNode node, string value) => string.Equals(node?.ToString(), value, StringComparison.Ordinal);

    private static bool Contains(JsonNode node, string value) =>
        node?.ToString().Contains(value, StringComparison.OrdinalIgnoreCase) == true;

    private static bool NotBefore(JsonNode node, string value) => Date(node) >= Date(JsonValue.Create(value));

    private static bool NotAfter(JsonNode node, string value) => Date(node) <= Date(JsonValue.Create(value));

    private static bool SameDay(JsonNode node, string value) => Date(node)?.Date == Date(JsonValue.Create(value))?.Date;

    internal sealed class Case(JsonObject data, JsonObject aggregate, JsonNode antwort, JsonArray begehungsfaelle)
    {
        public JsonObject Data { get; } = data;
        public JsonObject Aggregate { get; } = aggregate;
        public JsonObject Antwort { get; set; } = antwort?.AsObject();
        public JsonArray Begehungsfaelle { get; } = begehungsfaelle;
        public string CheckedOutBy { get; set; }
        public string StatusBeforeCheckout { get; set; }
    }

    public sealed class Document
    {
        internal Document(Case owner, JsonObject meta, byte[] content)
        {
            Case = owner;
            Meta = meta;
            Content = content;
        }

        internal Case Case { get; }
        public JsonObject Meta { get; }
        public byte[] Content { get; }
    }
}
