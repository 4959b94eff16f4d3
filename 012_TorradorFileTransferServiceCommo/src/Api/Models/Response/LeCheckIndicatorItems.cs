/*
 * Offers five fixed check item labels in a public, per-instance mutable array field.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    public class LeCheckIndicatorItems : BaseResponse
    {
        public string[] KeyValues = { "Primäre Fehlbelegung", "Sekundäre Fehlbelegung", "Kodierprüfung", "Fragen zur Voraussetzung bestimmter Maßnahmen", "Andere/weitere Prüfgegenstände" };
    }
}
