/*
 * Loads DRG cost-weight catalogs from embedded resources or external files and caches them in
 * static dictionaries. Each catalog is a Latin-1 text file with a header line followed by one DRG
 * per line. GetDrgReimbursement looks a DRG up in the built-in catalog for a version's target
 * year. GetMergedDrgReimbursement adds an external file's DRGs to a copy of that catalog. Reset
 * clears the external and merged cache and notifies registered listeners, while resource catalogs
 * stay loaded.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Torrador.IXROVO.DRG.Reimbursement
{

    public class DrgCatalogManager
    {
        /// <summary>
        /// Built on first call to Instance() and shared from then on.
        /// </summary>
        private static DrgCatalogManager _instance;
        /// <summary>
        /// Holds external files keyed by path and merged sets keyed by the "merged_" name; Reset
        /// clears it.
        /// </summary>
        private static readonly Dictionary<string, DrgSet> ExternalCatalogs = new();
        /// <summary>
        /// Keyed by resource name and never cleared, so each embedded catalog is parsed at most
        /// once.
        /// </summary>
        private static readonly Dictionary<string, DrgSet> ResourceCatalogs = new();
        /// <summary>
        /// Each listener's Reset is called when Reset runs.
        /// </summary>
        private readonly List<IDrgCatalogListener> _drgCatalogListeners;

        private DrgCatalogManager()
        {
            _drgCatalogListeners = new List<IDrgCatalogListener>();
        }

        public static DrgCatalogManager Instance()
        {
            if (_instance == null)
            {
                _instance = new DrgCatalogManager();
            }

            return _instance;
        }

        public void AddListener(IDrgCatalogListener newListener)
        {
            _drgCatalogListeners.Add(newListener);
        }

        public IDrgEntgelt GetDrgReimbursement(int drgVersion, string drg)
        {
            int targetYear = GDRGVersionManager.Instance.ToTargetYear(drgVersion);
            // The resource name comes from the target year, e.g. DRG2023.zip for a version mapped
            // to 2023.
            var costweights = LoadCostweightSetFromResource($"DRG{targetYear}.zip");
            return costweights.GetDrg(drg.Trim());
        }

        public IDrgEntgelt GetMergedDrgReimbursement(int drgVersion, string extCatalog, string drg)
        {
            int targetYear = GDRGVersionManager.Instance.ToTargetYear(drgVersion);
            string basicFileName = $"DRG{targetYear}.zip";
            // The key joins the base resource and the external path, e.g.
            // "merged_DRG2023.zip_cat.txt", so each pair is merged once.
            string fileName = "merged_" + basicFileName + "_" + extCatalog;
            DrgSet merged = null;
            if (ExternalCatalogs.ContainsKey(fileName))
            {
                merged = ExternalCatalogs[fileName];
            }
            else
            {
                // Base entries are copied into a new set so the cached resource catalog is not
                // changed by the merge.
                var costweightsOld = new DrgSet();
                MergeCostweights(costweightsOld, LoadCostweightSetFromResource(basicFileName));
                try
                {
                    // With a null extCatalog nothing is cached and merged stays null, so the
                    // method returns null.
                    if (extCatalog != null)
                    {
                        MergeCostweights(costweightsOld, extCatalog);
                        ExternalCatalogs.Add(fileName, costweightsOld);
                        merged = costweightsOld;
                    }
                }
                catch (Exception)
                {
                    // Any load or merge failure is reported as an IOException naming the file,
                    // without the original exception.
                    throw new IOException("Fehler beim Laden des externen Fallpauschalenkataloges " + extCatalog);
                }
            }

            if (merged != null)
            {
                var drgReimb = merged.GetDrg(drg.Trim());
                if (drgReimb != null)
                {
                    return drgReimb;
                }
            }


            return null;
        }

        public DrgSet LoadCostweightSetFromResource(string name)
        {
            if (ResourceCatalogs.TryGetValue(name, out var set))
            {
                return set;
            }

            // Embedded resources are looked up under this namespace prefix plus the given name.
            string extPath = "Torrador.IXROVO.DRG.Reimbursement.Costweights." + name;

            Stream stream = new MemoryStream();
            // A .gzip resource is decompressed in 4096-byte chunks into a temporary stream, then
            // copied into the result stream.
            if (name.EndsWith(".gzip", StringComparison.InvariantCultureIgnoreCase))
            {
                using Stream gzipStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(extPath);
                using var decompressornewstream = new GZipStream(gzipStream, CompressionMode.Decompress);

                var buffer = new byte[4096];
                using (MemoryStream tempStream = new MemoryStream())
                {
                    int count;
                    while ((count = decompressornewstream.Read(buffer, 0, 4096)) > 0)
                    {
                        tempStream.Write(buffer, 0, count);
                    }
                    tempStream.Seek(0, SeekOrigin.Begin);
                    tempStream.CopyTo(stream);
                }         
            }
            else if (name.EndsWith(".zip", StringComparison.InvariantCultureIgnoreCase))
            {
                using ZipArchive zipArchive = new ZipArchive(
                    Assembly.GetExecutingAssembly().GetManifestResourceStream(extPath), ZipArchiveMode.Read);
                // Only the first entry ending in .txt is read; other entries are ignored.
                foreach (var ze in zipArchive.Entries)
                {
                    if (ze.FullName.EndsWith(".txt", StringComparison.InvariantCultureIgnoreCase))
                    {
                        ze.Open().CopyTo(stream);
                        break;
                    }
                }
            }
            else
            {
                // A missing resource leaves the stream empty, and LoadDrgSet then throws because
                // it cannot read a first line.
                Assembly.GetExecutingAssembly().GetManifestResourceStream(extPath)?.CopyTo(stream);
            }

            stream.Seek(0, SeekOrigin.Begin);
            var drgset = LoadDrgSet(stream);
            // Caching happens only after a successful parse, so a failed load is retried on the
            // next call.
            ResourceCatalogs.Add(name, drgset);
            return drgset;
        }

        public DrgSet LoadDrgSet(string name)
        {
            if (ExternalCatalogs.TryGetValue(name, out var set))
            {
                return set;
            }

            // The private LoadDrgSet disposes the reader, which closes the file.
            var drgSet = LoadDrgSet(File.OpenRead(name));
            ExternalCatalogs.Add(name, drgSet);
            return drgSet;
        }

        public void MergeCostweights(DrgSet costweightsOld, DrgSet costweightsNew)
        {
            // A null set or a null DrgList adds nothing.
            if (costweightsNew != null && costweightsNew.DrgList != null)
            {
                foreach (Drg d in costweightsNew.DrgList)
                {
                    costweightsOld.AddDrg(d);
                }
            }
        }

        public void MergeCostweights(DrgSet costweightsOld, string extCatFileName)
        {
            DrgSet neuerKatalog = LoadDrgSet(extCatFileName);

            MergeCostweights(costweightsOld, neuerKatalog);
        }

        public void Reset()
        {
            ExternalCatalogs.Clear();
            foreach (IDrgCatalogListener listener in _drgCatalogListeners)
            {
                listener.Reset();
            }
        }

        /// <summary>
        /// Parses a catalog stream with ISO-8859-1 and throws IOException when the stream has no
        /// lines at all.
        /// </summary>
        private static DrgSet LoadDrgSet(Stream stream)
        {
            using StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("ISO-8859-1"));
            // This first line is treated as a header: the loop reads again before parsing, so it
            // is never added.
            var line = sr.ReadLine();
            if (line == null)
            {
                throw new IOException("Error in DrgCatalogManager.LoadDrgSet(): Cannot read from stream");
            }

            var line_nr = 0;
            var catalog = new DrgSet();
            try
            {
                while (line != null)
                {
                    line = sr.ReadLine();
                    // Blank lines are skipped but still counted.
                    if (!string.IsNullOrEmpty(line))
                    {
                        catalog.AddDrg(new Drg(line));
                    }

                    line_nr++;
                }
            }
            catch (Exception)
            {
                // line_nr counts lines after the header from 0, so a failure on the first data
                // line reports 0.
                throw new Exception("Fehler beim Lesen der Zeile " + line_nr);
            }

            return catalog;
        }
    }

}
