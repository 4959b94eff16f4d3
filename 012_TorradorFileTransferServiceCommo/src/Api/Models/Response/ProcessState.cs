/*
 * Members 0 to 5 are processing states; NotExists, InvalidEditState and Error at 6 to 8 report
 * lookup and failure outcomes.
 */
namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    /// <summary>
    /// Status des Gesamtvorganges(-prozesses) im LE_Portal.
    /// </summary>
    public enum ProcessState
    {
        ERSTELLT = 0,

        CHECKOUT = 1,

        ABGESCHLOSSEN = 2,

        INBEARBEITUNG = 3,

        OFFEN = 4,

        GELOESCHT = 5,

        NotExists = 6,
        InvalidEditState = 7,
        Error = 8
    }
}
