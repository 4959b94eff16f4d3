using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torrador.CaldaVex.Elveria.Lib.API.v7
{
    /// <summary>
    /// Paging der zurückliefert wo in welcher Liste wir uns befinden
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class PagingDTO
    {
        /// <summary>
        /// Offset im gesamten Datensatz
        /// </summary>
        [JsonProperty("currentOffset", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? CurrentOffset { get; set; }

        /// <summary>
        /// Vollständige Anzahl des Datensatzes
        /// </summary>
        [JsonProperty("dataMaxCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? DataMaxCount { get; set; }

        /// <summary>
        /// Gefilterter Datensatz
        /// </summary>
        [JsonProperty("filteredDataMaxCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? FilteredDataMaxCount { get; set; }

        /// <summary>
        /// Id des EVRARA-Aufrufs
        /// </summary>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

    }
}
