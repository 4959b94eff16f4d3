using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Torrador.CaldaVex.Elveria.Lib.API.v7
{
    /// <summary>
    /// Response der Rest-Schnittstelle die einen oder mehrere Servicevorgänge zurückgibt.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class OrganisationSearchResponseV5
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("organisationsDatenListe", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrganisationDataDTOV5> OrganisationsDatenListe { get; set; }

        [JsonProperty("pageInformation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PagingDTO PageInformation { get; set; }
    }

    /// <summary>
    /// Response der Rest-Schnittstelle die einen oder mehrere Servicevorgänge zurückgibt.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class OrganisationSearchResponseV6
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("organisationsDatenListe", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrganisationDataDTOV6> OrganisationsDatenListe { get; set; }

        [JsonProperty("pageInformation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PagingDTO PageInformation { get; set; }
    }
    /// <summary>
    /// Response der Rest-Schnittstelle die einen oder mehrere Servicevorgänge zurückgibt.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class OrganisationSearchResponseV7
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("organisationsDatenListe", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrganisationDataDTOV7> OrganisationsDatenListe { get; set; }

        [JsonProperty("pageInformation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PagingDTO PageInformation { get; set; }
    }
}
