namespace Torrador.CaldaVex.Elveria.Lib.API.v7
{
    /// <summary>
    /// Listenmodell zum Aktualisieren von Begehungsfaldaten.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class BegehungsfallListeUpdateRequestV6
    {
        /// <summary>
        /// INT13-Vorgangsklasse.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// OrganisationsId des im Mandant angemeldeten Mitarbeiters.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("mandantOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantOrganisationId { get; set; }

        /// <summary>
        /// OrganisationsId einer Organisation auf die zugegriffen wird.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("teilnehmerOrganisationId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TeilnehmerOrganisationId { get; set; }

        /// <summary>
        /// Eindeutige Id des Vorgangs im EVRARA.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("vorgangsId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VorgangsId { get; set; }

        /// <summary>
        /// Begehungsfall.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("begehungsfallDatenListe", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<BegehungsfallDatenDTOV6> BegehungsfallDatenListe { get; set; } = new System.Collections.ObjectModel.Collection<BegehungsfallDatenDTOV6>();

    }

}
