using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace Torrador.CaldaVex.Elveria.Models
{
	///  <summary>
	///  DTO für Antwort
	///  </summary>
	public partial class AntwortResponse 
	{

		///  <summary>
		///  Gibt an, ob über das Ressourcenelement bereits schreibende Änderungen durchgeführt wurden.
		///  </summary>
		[JsonProperty("IsModified", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? IsModified { get; set; }
	}
}
