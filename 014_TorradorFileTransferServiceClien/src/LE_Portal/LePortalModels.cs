/*
 * Holds the request and response shapes the LE-portal client exchanges with the Worker. Every
 * response type defined here derives from LeBaseResponse, so each carries a Success flag and an
 * ErrorMessage beside its own data. The three request types each pair a hospital case id with a
 * process type, a folder, or a complaint id. The collections in LeProcessIdListResponse and
 * LeKdlTypesResponse start as empty lists; the other collections start as null.
 */
using System;
using System.Collections.Generic;
using Torrador.FileTransfer.Service.Client.File.DTOs;
using Torrador.FileTransfer.Service.Client.LE_Portal.DTOs;

namespace Torrador.FileTransfer.Service.Client.LE_Portal
{
    // Client copies of the Worker's LE-portal models (012 Api.Models), with the members this
    // library uses. They sit in this namespace rather than in DTOs, so that code importing both the
    // client DTOs and the Worker's models does not see two types of one name.

    public class LeBaseResponse
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class CheckProcessStateRequest
    {
        public string CaseIdHospital { get; set; }
        /// <summary>
        /// Spelled ProcessTyp here but ProcessType in LeProcessDetailsRequest; each is serialized
        /// under its own spelling.
        /// </summary>
        public VorgangsTyp ProcessTyp { get; set; }
    }

    public class DocumentsRequest
    {
        public string CaseIdHospital { get; set; }
        public FolderIdTypes FolderIdTypes { get; set; }
        /// <summary>
        /// FileClientManager.ListDocuments sets this from its refresh argument.
        /// </summary>
        public bool RefreshKAIN { get; set; }
    }

    public class LeProcessDetailsRequest
    {
        public int ComplaintId { get; set; }
        public string CaseIdHospital { get; set; }
        public VorgangsTyp ProcessType { get; set; }
    }

    public class LeProcessState : LeBaseResponse
    {
        /// <summary>
        /// Nullable, so an answer without a state can be told apart from the enum's default value.
        /// </summary>
        public ProcessState? ProcessState { get; set; }
        public string ProcessId { get; set; }
        public string Editor { get; set; }
    }

    /// <summary>
    /// CheckIn and CheckOut answers add nothing to Success and ErrorMessage.
    /// </summary>
    public class LeCheckInResponse : LeBaseResponse
    {
    }

    public class LeCheckOutResponse : LeBaseResponse
    {
    }

    public class LeProcessLockedResponse : LeBaseResponse
    {
        /// <summary>
        /// Both members are nullable and stay null when the answer omits them.
        /// </summary>
        public ProcessLockedState? ProcessLockedState { get; set; }
        public DateTime? LockedByDate { get; set; }
    }

    public class LeDateOfCommissioningResponse : LeBaseResponse
    {
        public DateTime? DateOfCommissioning { get; set; }
        public string CaseId { get; set; }
        public string ProcessId { get; set; }
    }

    public class LeMaxUploadSizeResponse : LeBaseResponse
    {
        /// <summary>
        /// A long holds sizes beyond int range, and being nullable, a missing limit reads null
        /// rather than 0.
        /// </summary>
        public long? MaxUploadSize { get; set; }
    }

    public class LeProcessIdListResponse : LeBaseResponse
    {
        /// <summary>
        /// The tuple element names exist only in C#, so in serialized form the three values are
        /// unnamed items. The list starts empty rather than null.
        /// </summary>
        public IList<(string ProcessId, string MaterialOrBatchNumber, DateTimeOffset CreateOn)> ProcessIds { get; set; } =
            new List<(string, string, DateTimeOffset)>();
    }

    public class LeKdlTypesResponse : LeBaseResponse
    {
        public IList<KdlType> KdlTypes { get; set; } = new List<KdlType>();
    }

    public class KdlType
    {
        public string Document_title { get; set; }
        public string Document_type { get; set; }
        public string Class_code { get; set; }
        public string Class_code_text { get; set; }
        public string Type_code { get; set; }
        public string Type_code_text { get; set; }
        public string Event_code_list { get; set; }
        public string Event_code_list_text { get; set; }
        public string Vorgangstyp { get; set; }
        /// <summary>
        /// Id is a plain int that reads 0 when absent, while Erweiterbar and ErweiterungPflicht are
        /// nullable bools that stay null.
        /// </summary>
        public int Id { get; set; }
        public bool? Erweiterbar { get; set; }
        public bool? ErweiterungPflicht { get; set; }
        public string Ext_LE_ID { get; set; }
    }

    /// <summary>
    /// Deriving from LeBaseResponse gives each case entry its own Success and ErrorMessage. Antwort
    /// is a nullable bool that stays null until set.
    /// </summary>
    public class LeBegehungsfallDTO : LeBaseResponse
    {
        public string Id { get; set; }
        public LeInspectionReasonOfRejection Ablehnungsgrund { get; set; }
        public string EntlassendeFachabteilungKey { get; set; }
        public bool? Antwort { get; set; }
        public string EntlassendeFachabteilungName { get; set; }
        public string KasseIkNummer { get; set; }
        public string KhIkzAbrechnungsfall { get; set; }
        public string KhStandortnummer { get; set; }
        public string Kvnr { get; set; }
        public string MandantOrganisationId { get; set; }
        public string TeilnehmerOrganisationId { get; set; }
        public string VorgangsId { get; set; }
        public string Vorgangsnummer { get; set; }
    }

    public class LeBegehungsfallResponse : LeBaseResponse
    {
        public ICollection<LeBegehungsfallDTO> BegehungsfallListe { get; set; }
    }

    /// <summary>
    /// Every part is optional and stays null unless the answer fills it. The single Pruefanzeige
    /// and PruefanzeigeList are separate members, not kept in step.
    /// </summary>
    public class LeProcessDetailsResponse : LeBaseResponse
    {
        public LeEmitResponse Ergebnismitteilung { get; set; }
        public LeVdpResponse Pruefanzeige { get; set; }
        public ICollection<LeFrageDTO> FragenListe { get; set; }
        public ICollection<LeZeDTO> ZeListe { get; set; }
        public ICollection<LeIcdDTO> IcdListe { get; set; }
        public ICollection<LeVdpResponse> PruefanzeigeList { get; set; }
        public LeDocumentRequestSearchResponse AngeforderteUnterlagen { get; set; }
        public LeBegehungsfallResponse Begehungsfall { get; set; }
    }

    public class LeDocumentConfirmationResponse : LeBaseResponse
    {
        /// <summary>
        /// The confirmation sits in Data, apart from the base Success flag, and ConfirmedOn stays
        /// null when no date is given.
        /// </summary>
        public LeDocumentConfirmation Data { get; set; }
    }

    public class LeDocumentConfirmation
    {
        public bool Confirm { get; set; }
        public DateTime? ConfirmedOn { get; set; }
        public string ConfirmedByUserName { get; set; }
    }
}
