/*
 * Bundles the parts of one process's details, each as its own response or DTO type. These are
 * Ergebnismitteilung, a single Pruefanzeige and a PruefanzeigeList, Beschreibung, Ansprechpartner,
 * the Frage, Ze, OPS, ICD and location lists, Patient, AngeforderteUnterlagen, Begehungsfall,
 * Question, Begehung and EventData. Nothing fills them here, so each stays null until set.
 */
using System.Collections.Generic;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeProcessDetailsResponse : BaseResponse{
    public LeEmitResponse Ergebnismitteilung { get; set; }
    public LeVdpResponse Pruefanzeige { get; set; }
    public LeDescription Beschreibung { get; set; }
    public LeAnsprechpartnerResponse Ansprechpartner { get; set; }
    public ICollection<LeFrageDTO> FragenListe { get; set; }
    public ICollection<LeZeDTO> ZeListe { get; set; }
    public ICollection<LeOpsDTO> OpsListe { get; set; }
    public ICollection<LeIcdDTO> IcdListe { get; set; }
    public ICollection<LeLokationDTO> LocationListe { get; set; }
    public ICollection<LeVdpResponse> PruefanzeigeList { get; set; }
    public LePatient Patient { get; set; }
    public LeDocumentRequestSearchResponse AngeforderteUnterlagen { get; set; }
    public LeBegehungsfallResponse Begehungsfall { get; set; }
    public LeQuestionResponse Question { get; set; }
    public LeBegehungResponse Begehung { get; set; }
    public LeEventDataResponse EventData { get; set; }
}
