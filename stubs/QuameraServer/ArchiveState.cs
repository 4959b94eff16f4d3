// Stand-in for the QUAMERA archive's data: users, cases (OBJEKT) and stored documents, in memory, seeded from a
// JSON file ({"Users":[{Username,Password}], "Cases":[{AUFN_NR,PAT_NR,ADATUM,EDATUM}], "Documents":[...]}).
using System.Globalization;
using System.Security.Cryptography;
using Newtonsoft.Json;
using QUAMERA.AVP8.WebApiCore.Client.Contracts;

namespace Backend.Stubs.QuameraServer
{
    public sealed class ArchiveState
    {
        private readonly object _lock = new object();
        private readonly HashSet<string> _tokens = new HashSet<string>();

        public List<ArchiveUser> Users { get; set; } = new List<ArchiveUser>();

        public List<ArchiveCase> Cases { get; set; } = new List<ArchiveCase>();

        public List<ArchiveDocument> Documents { get; set; } = new List<ArchiveDocument>();

        public static ArchiveState Load(string seedPath) =>
            string.IsNullOrEmpty(seedPath) ? new ArchiveState() : JsonConvert.DeserializeObject<ArchiveState>(File.ReadAllText(seedPath));

        /// <summary>A new token for a known user with the right password, else null.</summary>
        public string Login(string username, string password)
        {
            lock (_lock)
            {
                if (!Users.Any(u => u.Username == username && u.Password == password))
                {
                    return null;
                }

                string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
                _tokens.Add(token);
                return token;
            }
        }

        public bool IsToken(string token)
        {
            lock (_lock)
            {
                return _tokens.Contains(token);
            }
        }

        /// <summary>Stores the file under the next running number (NLFD).</summary>
        public DocumentStoreResult Store(string fileName, string contentType, byte[] content, string dokIdFremdsystem)
        {
            lock (_lock)
            {
                long last = Documents.Select(d => long.Parse(d.NLFD, CultureInfo.InvariantCulture)).DefaultIfEmpty(0).Max();
                var document = new ArchiveDocument
                {
                    NLFD = (last + 1).ToString(CultureInfo.InvariantCulture),
                    FileName = fileName,
                    ContentType = contentType,
                    Content = content,
                    DOKID = dokIdFremdsystem,
                    DATECREATE = DateTime.Now,
                };
                Documents.Add(document);
                return new DocumentStoreResult
                {
                    NLFD = document.NLFD,
                    DOKSIZE = content.Length,
                    HASH = Convert.ToHexString(SHA256.HashData(content)),
                    DATECREATE = document.DATECREATE,
                };
            }
        }

        /// <summary>Files the stored document under patient, case and department; false for an unknown NLFD.</summary>
        public bool SetMetadata(DocumentMetadataModel metadata)
        {
            lock (_lock)
            {
                var document = Documents.FirstOrDefault(d => d.NLFD == metadata.NLFD);
                if (document == null)
                {
                    return false;
                }

                document.PAT_NR = metadata.PAT_NR;
                document.AUFN_NR = metadata.AUFN_NR;
                document.ABT = metadata.ABT;
                document.DNUMMER = metadata.DNUMMER;
                document.DOKERDATUM = metadata.DOCUMENTCREATIONDATE;
                document.DOCUMENTCREATOR = metadata.DOCUMENTCREATOR;
                return true;
            }
        }

        public ArchiveDocument Find(string nlfd)
        {
            lock (_lock)
            {
                return Documents.FirstOrDefault(d => d.NLFD == nlfd);
            }
        }

        /// <summary>
        /// Rows of the view "evrara_get_dok": every document filed under a case, with the case's admission and
        /// discharge dates; all values are strings, dates in ISO form. Null for any other view.
        /// </summary>
        public List<Dictionary<string, string>> ViewRows(string viewName)
        {
            if (viewName != "evrara_get_dok")
            {
                return null;
            }

            lock (_lock)
            {
                return Documents.Where(d => !string.IsNullOrEmpty(d.AUFN_NR)).Select(d =>
                {
                    var @case = Cases.FirstOrDefault(c => c.AUFN_NR == d.AUFN_NR);
                    return new Dictionary<string, string>
                    {
                        ["ADATUM"] = @case?.ADATUM?.ToString("s", CultureInfo.InvariantCulture),
                        ["AUFN_NR"] = d.AUFN_NR,
                        ["DOKABT"] = d.ABT,
                        ["DOKBEZLANG"] = d.FileName,
                        ["DOKERDATUM"] = d.DOKERDATUM?.ToString("s", CultureInfo.InvariantCulture),
                        ["DOKID"] = d.DOKID,
                        ["EDATUM"] = @case?.EDATUM?.ToString("s", CultureInfo.InvariantCulture),
                        ["NLFD"] = d.NLFD,
                        ["PAT_NR"] = d.PAT_NR ?? @case?.PAT_NR,
                    };
                }).ToList();
            }
        }
    }

    public sealed class ArchiveUser
    {
        public string Username { get; set; }

        public string Password { get; set; }
    }

    public sealed class ArchiveCase
    {
        public string AUFN_NR { get; set; }

        public string PAT_NR { get; set; }

        public DateTime? ADATUM { get; set; }

        public DateTime? EDATUM { get; set; }
    }

    /// <summary>A stored file with its metadata; in the seed, Content is Base64.</summary>
    public sealed class ArchiveDocument
    {
        public string NLFD { get; set; }

        public string FileName { get; set; }

        public string ContentType { get; set; }

        public byte[] Content { get; set; }

        public string DOKID { get; set; }

        public DateTime DATECREATE { get; set; }

        public string PAT_NR { get; set; }

        public string AUFN_NR { get; set; }

        public string ABT { get; set; }

        public string DNUMMER { get; set; }

        public DateTime? DOKERDATUM { get; set; }

        public string DOCUMENTCREATOR { get; set; }
    }
}
