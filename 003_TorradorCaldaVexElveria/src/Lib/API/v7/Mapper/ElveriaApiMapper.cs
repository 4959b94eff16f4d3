/*
 * Converts between the v7 API client types and the library's Models types in both directions.
 * Results coming back from the API become Models objects, and Models requests become v7 request
 * objects before they are sent. Every converter is an overload named Map, so the compiler picks
 * one from the argument's static type, and the aggregate mappers reuse the smaller ones for nested
 * parts, lists and enums. Most object mappers return null for null input, while every list mapper
 * returns an empty list and drops elements whose mapping came back null. Date fields read from v7
 * results go through ToDateTime; request mappers copy their scalar fields unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torrador.Hangfire.Extensions;
using Torrador.CaldaVex.Elveria.Models;
using Torrador.CaldaVex.Elveria.Models.Enums;
using Newtonsoft.Json;

namespace Torrador.CaldaVex.Elveria.Lib.API.v7.Mapper
{
    /// <summary>
    /// Declares no fields, so the overloads share no state and can be called in any order. Because
    /// every method has the same name, adding an overload whose parameter type converts implicitly
    /// to an existing one can change which Map a call site or a Select(Map) method group binds to.
    /// Check the call sites when adding a type.
    /// </summary>
    public static class ElveriaApiMapper
    {
        /// <summary>
        /// Builds the health check result. A null DTO gives null. Date is converted with
        /// ToDateTime, and the status goes through the nullable-enum overload below, so an unknown
        /// status becomes a null ResponseStatus rather than an exception.
        /// </summary>
        public static SystemHealthResponse Map(HealthDTO dto)
        {
            return dto == null
                ? null
                : new SystemHealthResponse
                {
                    Date = dto.Date.ToDateTime(),
                    ResponseStatus = Map(dto.ResponseStatus)
                };
        }
        
        /// <summary>
        /// Translates the health status member by member. Unlike the two FristStatus mappers
        /// further down, an unrecognised value yields null instead of throwing, so a health result
        /// with a status this code does not know still maps to a response.
        /// </summary>
        private static SystemHealthResponseStatus? Map(HealthDTOResponseStatus? dtoResponseStatus)
        {
            // Null is handed back at once, so the switch below only has to deal with actual enum
            // values.
            if (dtoResponseStatus == null) return null;
            
            // Example: HealthDTOResponseStatus.SUCCESS becomes SystemHealthResponseStatus.SUCCESS.
            // An integer cast to the enum that matches neither ERROR nor SUCCESS falls to the
            // discard arm and gives null.
            return dtoResponseStatus switch
            {
                HealthDTOResponseStatus.ERROR => SystemHealthResponseStatus.ERROR,
                HealthDTOResponseStatus.SUCCESS => SystemHealthResponseStatus.SUCCESS,
                _ => null
            };
        }
        
        /// <summary>
        /// Wraps the v7 file result in the Models FileResponse by passing status code, headers,
        /// stream, client and response to its constructor in that order. The stream is handed on
        /// unread. Both namespaces declare a FileResponse, so the qualified names are what keep the
        /// direction of the conversion unambiguous.
        /// </summary>
        public static Models.FileResponse Map(API.v7.FileResponse dto) => dto == null ? null : new Models.FileResponse(dto.StatusCode, dto.Headers, dto.Stream, dto.Client, dto.Response);

        /// <summary>
        /// Outgoing upload: builds the v7 FileParameter from the Models one, passing Data, FileName
        /// and ContentType as positional constructor arguments in that order. A null upload gives
        /// null rather than an empty parameter.
        /// </summary>
        public static v7.FileParameter Map(Models.FileParameter uploadFile) => uploadFile == null ? null : new v7.FileParameter(uploadFile.Data, uploadFile.FileName, uploadFile.ContentType);

        /// <summary>
        /// Maps one portal file record. It is also the element converter behind the DocumentList
        /// overload used by both ProcessResponse mappers. ArchiviertAm, ExportTime, QuittiertAm and
        /// CreateDat go through ToDateTime. The source property Filelocation feeds FileLocation,
        /// and the code lists and their texts are copied as they are.
        /// </summary>
        public static LeFileDto Map(PortalFileDTOV7 leFileDto)
        {
            return leFileDto == null
                ? null
                :
                new LeFileDto()
                {
                    ArchiviertAm = leFileDto.ArchiviertAm.ToDateTime(),
                    ClassCode = leFileDto.ClassCode,
                    ClassCodeText = leFileDto.ClassCodeText,
                    ExportTime = leFileDto.ExportTime.ToDateTime(),
                    QuittiertAm = leFileDto.QuittiertAm.ToDateTime(),
                    CreateDat = leFileDto.CreateDat.ToDateTime(),
                    Deletable = leFileDto.Deletable,
                    Description = leFileDto.Description,
                    DocumentArt = leFileDto.DocumentArt,
                    DocumentType = leFileDto.DocumentType,
                    FileLocation = leFileDto.Filelocation,
                    Fingerprint = leFileDto.Fingerprint,
                    Fristgerecht = leFileDto.Fristgerecht,
                    GroupId = leFileDto.GroupId,
                    Id = leFileDto.Id,
                    Mimetype = leFileDto.Mimetype,
                    Name = leFileDto.Name,
                    Order = leFileDto.Order,
                    OriginalFileName = leFileDto.OriginalFileName,
                    Size = leFileDto.Size,
                    Ursprung = leFileDto.Ursprung,
                    VorgangsId = leFileDto.VorgangsId,
                    EventCodeList = leFileDto.EventCodeList,
                    EventCodeListText = leFileDto.EventCodeListText,
                    TypeCode = leFileDto.TypeCode,
                    TypeCodeText = leFileDto.TypeCodeText
            };
        }

        /// <summary>
        /// Copies a license upload result. Ablaufdatum, ErneuerungsFrist and ErstelltAm are the
        /// date fields and pass through ToDateTime. Every other field, including LicenseData and
        /// Md5Checksumme, is assigned without change. A null result gives null.
        /// </summary>
        public static LicenseUploadResponseDto Map(LicenseUploadResponseDTOV7 licenseUploadResponseDto)
        {
            return licenseUploadResponseDto == null
                ? null
                : new LicenseUploadResponseDto()
                {
                    Ablaufdatum = licenseUploadResponseDto.Ablaufdatum.ToDateTime(),
                    AdminEMailAdresse = licenseUploadResponseDto.AdminEMailAdresse,
                    ApiClientId = licenseUploadResponseDto.ApiClientId,
                    ApiClientSecret = licenseUploadResponseDto.ApiClientSecret,
                    ErneuerungsFrist = licenseUploadResponseDto.ErneuerungsFrist.ToDateTime(),
                    ErstelltAm = licenseUploadResponseDto.ErstelltAm.ToDateTime(),
                    HauptAttributWert = licenseUploadResponseDto.HauptAttributWert,
                    Id = licenseUploadResponseDto.Id,
                    LicenseData = licenseUploadResponseDto.LicenseData,
                    LizenzGegenstand = licenseUploadResponseDto.LizenzGegenstand,
                    LizenzNehmer = licenseUploadResponseDto.LizenzNehmer,
                    Md5Checksumme = licenseUploadResponseDto.Md5Checksumme
            };
        }

        /// <summary>
        /// Builds the EPG process view by handing each part of the V7 aggregate to its own
        /// overload: AnsprechpartnerData, DocumentRequestData, FragenData,
        /// LeistungserbringerProcessData and VdpData. Each part mapper returns null for a missing
        /// part, so any of these properties may be null on a non-null result.
        /// </summary>
        public static EpgProcessGetResponse Map(EpgProcessGetResponseV7 responseV7)
        {
            return responseV7 == null
                ? null
                : new EpgProcessGetResponse()
                {
                    Id = responseV7.Id,
                    AnsprechpartnerData = Map(responseV7.AnsprechpartnerData),
                    DocumentRequestData = Map(responseV7.DocumentRequestData),
                    FragenData = Map(responseV7.FragenData),
                    LeistungserbringerProcessData = Map(responseV7.LeistungserbringerProcessData),
                    VdpData = Map(responseV7.VdpData)
            };
        }

        /// <summary>
        /// Same delegation as the EPG aggregate, with IcdData, OpsData and ZeData added. The
        /// wrappers for those three enumerate their inner lists directly. If a wrapper is present,
        /// its list must therefore be non-null, or the whole aggregate mapping fails.
        /// </summary>
        public static VdpProcessGetResponse Map(VdpProcessGetResponseV7 responseV7)
        {
            return responseV7 == null
                ? null
                : new VdpProcessGetResponse()
                {
                    Id = responseV7.Id,
                    AnsprechpartnerData = Map(responseV7.AnsprechpartnerData),
                    IcdData = Map(responseV7.IcdData),
                    FragenData = Map(responseV7.FragenData),
                    LeistungserbringerProcessData = Map(responseV7.LeistungserbringerProcessData),
                    VdpData = Map(responseV7.VdpData),
                    OpsData = Map(responseV7.OpsData),
                    ZeData = Map(responseV7.ZeData)
            };
        }
        
        /// <summary>
        /// Wraps the ZE entries of a process aggregate. ZeListe is enumerated without a null check,
        /// so it must be non-null whenever the wrapper is present. Null entries inside it are
        /// dropped by the Where filter. The ZeSearchResponse mapper instead goes through the list
        /// overload, which turns a null list into an empty one.
        /// </summary>
        private static ZeResponse Map(ZeResponseV7 responseV7)
        {
            return responseV7 == null
                ? null
                : new ZeResponse()
                {
                    Id = responseV7.Id,
                    ZeListe = responseV7.ZeListe.Select(Map).Where(d => d != null).ToList()
            };
        }

        /// <summary>
        /// Carries over only the id and the core process record. The record is converted by the
        /// overload that matches its V7 type, which also maps the user, document list, variable
        /// data and FristStatus.
        /// </summary>
        public static StrpruefungProcessGetResponse Map(StrpruefungProcessGetResponseV7 responseV7)
        {
            return responseV7 == null
                ? null
                : new StrpruefungProcessGetResponse
                {
                    Id = responseV7.Id,
                    LeistungserbringerProcessData = Map(responseV7.LeistungserbringerProcessData)
            };
        }

        /// <summary>
        /// Outgoing create wrapper for a Strpruefung process. The id is copied, and the nested
        /// create data is converted by its own overload, so a null nested object stays null in the
        /// V7 request.
        /// </summary>
        public static StrpruefungProcessCreateRequestV7 Map(StrpruefungProcessCreateRequest createRequest)
        {
            return createRequest == null
                ? null
                : new StrpruefungProcessCreateRequestV7
                {
                    Id = createRequest.Id,
                    LeistungserbringerProcessCreateData = Map(createRequest.LeistungserbringerProcessCreateData)
            };
        }

        /// <summary>
        /// Outgoing update wrapper for a Strpruefung process. The id is copied, and the nested
        /// update data goes through the update overload below, which also maps the assigned user
        /// and the variable data.
        /// </summary>
        public static StrpruefungProcessUpdateRequestV7 Map(StrpruefungProcessUpdateRequest createRequest)
        {
            return createRequest == null
                ? null
                : new StrpruefungProcessUpdateRequestV7
                {
                    Id = createRequest.Id,
                    LeistungserbringerProcessUpdateData = Map(createRequest.LeistungserbringerProcessUpdateData)
            };
        }

        /// <summary>
        /// Outgoing user metadata: Alias, FullName, Id, Loginname, Name and Vorname are all copied.
        /// The reverse overload further down copies only Id, Name and Vorname, so the two
        /// directions do not carry the same set of fields.
        /// </summary>
        private static UserMetaDataDTOV7 Map(UserMetaDataDto data)
        {
            return data == null ? null:
                new UserMetaDataDTOV7
            {
                Alias = data.Alias,
                FullName = data.FullName,
                Id = data.Id,
                Loginname = data.Loginname,
                Name = data.Name,
                Vorname = data.Vorname
                };
        }
        
        /// <summary>
        /// Outgoing process update. Scalar fields, date fields included, are copied as they are,
        /// and Bearbeiter goes through the user overload above. VariableDaten uses the
        /// null-conditional operator. A null list therefore stays null rather than becoming empty,
        /// and a list such as [entry, null] becomes one entry because Where drops the null.
        /// </summary>
        private static LeistungserbringerProcessUpdateRequestV7 Map(LeistungserbringerProcessUpdateRequest updateRequest)
        {
            return updateRequest == null
                ? null
                : new LeistungserbringerProcessUpdateRequestV7
                    {
                        Id = updateRequest.Id,
                        Arztnummer = updateRequest.Arztnummer,
                        AufenthaltBis = updateRequest.AufenthaltBis,
                        AufenthaltVon = updateRequest.AufenthaltVon,
                        AufnahmenNr = updateRequest.AufnahmenNr,
                        Auftragsnummer = updateRequest.Auftragsnummer,
                        Bearbeiter = Map(updateRequest.Bearbeiter),
                        BearbeitungsStatus = updateRequest.BearbeitungsStatus,
                        Bereich = updateRequest.Bereich,
                        Betreff = updateRequest.Betreff,
                        EntlassendeFachabteilungKey = updateRequest.EntlassendeFachabteilungKey,
                        EntlassendeFachabteilungName = updateRequest.EntlassendeFachabteilungName,
                        ExterneVorgangsNummer = updateRequest.ExterneVorgangsNummer,
                        FreiText = updateRequest.FreiText,
                        Geburtsdatum = updateRequest.Geburtsdatum,
                        GesperrtAm = updateRequest.GesperrtAm,
                        KasseIkNummer = updateRequest.KasseIkNummer,
                        KasseName = updateRequest.KasseName,
                        KasseVorgangsNummer = updateRequest.KasseVorgangsNummer,
                        KhFallNr = updateRequest.KhFallNr,
                        KhIkNummer = updateRequest.KhIkNummer,
                        KhIkzAbrechnungsfall = updateRequest.KhIkzAbrechnungsfall,
                        KhStandortnummer = updateRequest.KhStandortnummer,
                        Kvnr = updateRequest.Kvnr,
                        Name = updateRequest.Name,
                        Ort = updateRequest.Ort,
                        Plz = updateRequest.Plz,
                        VariableDaten = updateRequest.VariableDaten?.Select(Map).Where(d => d != null).ToList(),
                        VorgangsArt = updateRequest.VorgangsArt,
                        VorgangsArtTyp = updateRequest.VorgangsArtTyp,
                        VorgangsFristEnde = updateRequest.VorgangsFristEnde,
                        VorgangsId = updateRequest.VorgangsId,
                        VorgangsStatus = updateRequest.VorgangsStatus,
                        VorgangsText = updateRequest.VorgangsText,
                        Vorname = updateRequest.Vorname,
                        WiedervorlageBis = updateRequest.WiedervorlageBis,
                        WiedervorlageVon = updateRequest.WiedervorlageVon
                    };
        }

        /// <summary>
        /// Wraps the OPS entries of a process aggregate. OpsListe is enumerated directly, so a
        /// present wrapper needs a non-null list. Each element goes through the OpsDTOV7 overload
        /// at the end of the class, and null elements are filtered out.
        /// </summary>
        private static OpsResponse Map(OpsResponseV7 responseV7)
        {
            return responseV7 == null
                ? null
                : new OpsResponse()
                {
                    Id = responseV7.Id,
                    OpsListe = responseV7.OpsListe.Select(Map).Where(v => v != null).ToList()
                };
        }

        /// <summary>
        /// Wraps the ICD entries of a process aggregate. IcdListe is enumerated directly, so a
        /// present wrapper needs a non-null list. Elements are converted by the IcdDTOV7 overload,
        /// and nulls among them are removed.
        /// </summary>
        private static IcdResponse Map(IcdResponseV7 responseV7)
        {
            return responseV7 == null
                ? null
                : new IcdResponse()
                {
                    Id = responseV7.Id,
                    IcdListe = responseV7.IcdListe.Select(Map).Where(d => d != null).ToList()
                };
        }

        /// <summary>
        /// VBT aggregate. AnsprechpartnerData, LeistungserbringerProcessData, AntwortData,
        /// BegehungData and BegehungsfaelleData are each mapped by the overload for their V7 type,
        /// and each is null when the source part is null.
        /// </summary>
        public static VbtProcessGetResponse Map(VbtProcessGetResponseV7 responseV7)
        {
            return responseV7 == null
                ? null
                : new VbtProcessGetResponse()
                {
                    Id = responseV7.Id,
                    AnsprechpartnerData = Map(responseV7.AnsprechpartnerData),
                    LeistungserbringerProcessData = Map(responseV7.LeistungserbringerProcessData),
                    AntwortData = Map(responseV7.AntwortData),
                    BegehungData = Map(responseV7.BegehungData),
                    BegehungsfaelleData = Map(responseV7.BegehungsfaelleData)
            };
        }

        /// <summary>
        /// UBL aggregate. Same pattern as the VBT one but without AntwortData. Each part is
        /// delegated, and a missing part stays null.
        /// </summary>
        public static UblProcessGetResponse Map(UblProcessGetResponseV7 responseV7)
        {
            return responseV7 == null
                ? null
                : new UblProcessGetResponse()
                {
                    Id = responseV7.Id,
                    AnsprechpartnerData = Map(responseV7.AnsprechpartnerData),
                    BegehungData = Map(responseV7.BegehungData),
                    BegehungsfaelleData = Map(responseV7.BegehungsfaelleData),
                    LeistungserbringerProcessData = Map(responseV7.LeistungserbringerProcessData)
            };
        }
        
        /// <summary>
        /// Information process aggregate. Only the id and the core process record are carried over.
        /// </summary>
        public static InformationProcessGetResponse Map(InformationProcessGetResponseV7 responseV7)
        {
            return responseV7 == null
                ? null
                : new InformationProcessGetResponse()
                {
                    Id = responseV7.Id,
                    LeistungserbringerProcessData = Map(responseV7.LeistungserbringerProcessData)
            };
        }

        /// <summary>
        /// Wraps the VDP list of a process aggregate. The source list is VdpListe but the target
        /// property is VdpData. VdpListe is enumerated directly, so it must be non-null when the
        /// wrapper is present, and null elements are dropped.
        /// </summary>
        private static VdpListResponse Map(VdpListResponseV7 responseV7)
        {
            return responseV7 == null
                ? null
                : new VdpListResponse()
                {
                    Id = responseV7.Id,
                    VdpData = responseV7.VdpListe.Select(Map).Where(d => d != null).ToList()
            };
        }

        /// <summary>
        /// Maps one VDP entry. It serves both the aggregate wrapper above and the VdpSearchResponse
        /// list. DatumBeauftragung is converted with ToDateTime. Pruefgegenstaende is assigned
        /// straight through, without the null-to-empty substitution the VdpResponse mapper applies.
        /// </summary>
        private static VdpDto Map(VdpDTOV7 vdpDto)
        {
            return vdpDto == null ? null : new VdpDto
            {
                DatumBeauftragung = vdpDto.DatumBeauftragung.ToDateTime(),
                Id = vdpDto.Id,
                PruefungOrt = vdpDto.PruefungOrt,
                MandantOrganisationId = vdpDto.MandantOrganisationId,
                TeilnehmerOrganisationId = vdpDto.TeilnehmerOrganisationId,
                VorgangsId = vdpDto.VorgangsId,
                Pruefgegenstaende = vdpDto.Pruefgegenstaende
            };
        }

        /// <summary>
        /// Organisation search result. OrganisationsDatenListe goes through the list overload, so
        /// it is an empty list rather than null when the source has none. PageInformation comes
        /// from the paging mapper and is null if the source has no paging block.
        /// </summary>
        public static OrganisationSearchResponse Map(OrganisationSearchResponseV7 organisationSearchResponse)
        {
            return organisationSearchResponse == null
                ? null
                : new OrganisationSearchResponse()
                {
                    Id = organisationSearchResponse.Id,
                    OrganisationsDatenListe = Map(organisationSearchResponse.OrganisationsDatenListe),
                    PageInformation = Map(organisationSearchResponse.PageInformation)
            };
        }

        /// <summary>
        /// Converts the paging block used as PageInformation by the search results. CurrentOffset,
        /// DataMaxCount, FilteredDataMaxCount and Id are copied unchanged, so the counts mean
        /// exactly what the API sent.
        /// </summary>
        private static PagingDto Map(PagingDTO pagingDto)
        {
            return pagingDto == null
                ? null
                : new PagingDto()
                {
                    CurrentOffset = pagingDto.CurrentOffset,
                    DataMaxCount = pagingDto.DataMaxCount,
                    FilteredDataMaxCount = pagingDto.FilteredDataMaxCount,
                    Id = pagingDto.Id
            };
        }

        /// <summary>
        /// Turns the organisation list into an IList. Null becomes an empty list. For three source
        /// entries where the middle one is null, the element overload returns null for it and Where
        /// removes it, leaving two entries.
        /// </summary>
        private static IList<OrganisationLeDataDto> Map(IEnumerable<OrganisationDataDTOV7> organisationDataDtoV7)
        {
            return organisationDataDtoV7 == null ? new List<OrganisationLeDataDto>() : organisationDataDtoV7.Select(Map).Where(d => d != null).ToList();
        }

        /// <summary>
        /// Maps one organisation. OrganisationAttribute goes through the list overload below, so it
        /// is empty rather than null when absent. All other fields, Iban and ReadOnly included, are
        /// copied as they are.
        /// </summary>
        private static OrganisationLeDataDto Map(OrganisationDataDTOV7 organisationDataDtoV7)
        {
            return organisationDataDtoV7 == null ? null : new OrganisationLeDataDto
            {
                HauptIkNr = organisationDataDtoV7.HauptIkNr,
                Hausnummer =  organisationDataDtoV7.Hausnummer,
                Iban = organisationDataDtoV7.Iban,
                Id = organisationDataDtoV7.Id,
                Kuerzel = organisationDataDtoV7.Kuerzel,
                Land = organisationDataDtoV7.Land,
                Name = organisationDataDtoV7.Name,
                NamensZusatz = organisationDataDtoV7.NamensZusatz,
                OrganisationAttribute = Map(organisationDataDtoV7.OrganisationAttribute),
                Ort = organisationDataDtoV7.Ort,
                Plz = organisationDataDtoV7.Plz,
                Postfach = organisationDataDtoV7.Postfach,
                ReadOnly = organisationDataDtoV7.ReadOnly,
                Status = organisationDataDtoV7.Status,
                Telefonnummer = organisationDataDtoV7.Telefonnummer
            };
        }

        /// <summary>
        /// Attribute list of an organisation. Null gives an empty list, and null attributes are
        /// filtered out after mapping.
        /// </summary>
        private static IList<OrganisationAttributeDto> Map(IEnumerable<OrganisationAttributeDTOV7> organisationAttributeDto)
        {
            return organisationAttributeDto == null ? new List<OrganisationAttributeDto>() :organisationAttributeDto.Select(Map).Where(o => o != null).ToList();
        }

        /// <summary>
        /// Maps one organisation attribute. The source property is spelled Iknummer and feeds
        /// IkNummer.
        /// </summary>
        private static OrganisationAttributeDto Map(OrganisationAttributeDTOV7 organisationAttributeDto)
        {
            return organisationAttributeDto == null ? null : new OrganisationAttributeDto
            {
                Id = organisationAttributeDto.Id,
                IkNummer = organisationAttributeDto.Iknummer,
            };
        }

        /// <summary>
        /// Outgoing check-in request. Only Betreff, ExterneVorgangsNummer, VorgangsArt, VorgangsId
        /// and VorgangsText are copied, and any other data on the Models request is not sent.
        /// </summary>
        public static ProcessCheckInRequestV7 Map(ProcessCheckInRequest processCheckInRequest)
        {
            return processCheckInRequest == null
                ? null
                : new ProcessCheckInRequestV7
                {
                    Betreff = processCheckInRequest.Betreff,
                    ExterneVorgangsNummer = processCheckInRequest.ExterneVorgangsNummer,
                    VorgangsArt = processCheckInRequest.VorgangsArt,
                    VorgangsId = processCheckInRequest.VorgangsId,
                    VorgangsText = processCheckInRequest.VorgangsText,
            };
        }

        /// <summary>
        /// Incoming variable data. The unqualified KeyValueDTO here resolves to the v7 type and
        /// Models.KeyValueDTO is the target. Null gives an empty list, so both ProcessResponse
        /// mappers can rely on a non-null VariableDaten.
        /// </summary>
        private static IList<Models.KeyValueDTO> Map(IEnumerable<KeyValueDTO> variableDaten)
        {
            return variableDaten == null ? new List<Models.KeyValueDTO>() : variableDaten.Select(Map).Where(v => v != null).ToList();
        }

        /// <summary>
        /// Copies one key/value pair from the v7 type into the Models type. A null pair gives null,
        /// which the list overload above then drops.
        /// </summary>
        private static Models.KeyValueDTO Map(KeyValueDTO keyValueDto)
        {
            return keyValueDto == null
                ? null
                : new Models.KeyValueDTO
                {
                    Key = keyValueDto.Key,
                    Value = keyValueDto.Value
                };
        }

        /// <summary>
        /// Translates the deadline status of a search DTO. Null passes through. Each of the five
        /// named members maps to the ProcessResponseFristStatus member of the same name.
        /// </summary>
        private static ProcessResponseFristStatus? Map(LeistungserberingerSearchProcessDTOV7FristStatus? fristStatus)
        {
            if (fristStatus == null) return null;
            
            // Example: GEFAEHRDET becomes ProcessResponseFristStatus.GEFAEHRDET. An integer cast
            // to the enum that matches none of the five names reaches the discard arm and throws
            // ArgumentOutOfRangeException. That aborts the whole ProcessResponse, and with it
            // every search result list that contains it.
            return fristStatus switch
            {
                LeistungserberingerSearchProcessDTOV7FristStatus.OFFEN => ProcessResponseFristStatus.OFFEN,
                LeistungserberingerSearchProcessDTOV7FristStatus.FRIST_UEBERSCHRITTEN => ProcessResponseFristStatus.FRIST_UEBERSCHRITTEN,
                LeistungserberingerSearchProcessDTOV7FristStatus.DELETED => ProcessResponseFristStatus.DELETED,
                LeistungserberingerSearchProcessDTOV7FristStatus.ERLEDIGT => ProcessResponseFristStatus.ERLEDIGT,
                LeistungserberingerSearchProcessDTOV7FristStatus.GEFAEHRDET => ProcessResponseFristStatus.GEFAEHRDET,
                _ => throw new ArgumentOutOfRangeException(nameof(fristStatus), fristStatus, null),
            };
        }

        /// <summary>
        /// Incoming user metadata. Only Id, Name and Vorname are set on the Models object, and its
        /// other properties keep their defaults. Used for Bearbeiter in both ProcessResponse
        /// mappers.
        /// </summary>
        private static UserMetaDataDto Map(UserMetaDataDTOV7 bearbeiter)
        {
            return bearbeiter == null ? null : new UserMetaDataDto
            {
                Id = bearbeiter.Id,
                Name = bearbeiter.Name,
                Vorname = bearbeiter.Vorname
            };
        }

        /// <summary>
        /// Outgoing answer update. The three proposed dates, the three answer dates with their
        /// reasons, the three results and the organisation ids are copied as they are. No
        /// ToDateTime is applied in this direction.
        /// </summary>
        public static AntwortUpdateRequestV7 Map(AntwortUpdateRequest antwortUpdateRequest)
        {
            return antwortUpdateRequest == null
                ? null
                : new AntwortUpdateRequestV7
                {
                    Ablehnungsgrund = antwortUpdateRequest.Ablehnungsgrund,
                    AntwortTerminDreiBegruendung = antwortUpdateRequest.AntwortTerminDreiBegruendung,
                    AntwortTerminDreiDat = antwortUpdateRequest.AntwortTerminDreiDat,
                    AntwortTerminEinsBegruendung = antwortUpdateRequest.AntwortTerminEinsBegruendung,
                    AntwortTerminEinsDat = antwortUpdateRequest.AntwortTerminEinsDat,
                    AntwortTerminZweiBegruendung = antwortUpdateRequest.AntwortTerminZweiBegruendung,
                    AntwortTerminZweiDat = antwortUpdateRequest.AntwortTerminZweiDat,
                    ErgebnisTerminDrei = antwortUpdateRequest.ErgebnisTerminDrei,
                    ErgebnisTerminEins = antwortUpdateRequest.ErgebnisTerminEins,
                    ErgebnisTerminZwei = antwortUpdateRequest.ErgebnisTerminZwei,
                    Id = antwortUpdateRequest.Id,
                    MandantOrganisationId = antwortUpdateRequest.MandantOrganisationId,
                    TeilnehmerOrganisationId = antwortUpdateRequest.TeilnehmerOrganisationId,
                    TerminDreiDat = antwortUpdateRequest.TerminDreiDat,
                    TerminEinsDat = antwortUpdateRequest.TerminEinsDat,
                    TerminZweiDat = antwortUpdateRequest.TerminZweiDat,
                    VorgangsId = antwortUpdateRequest.VorgangsId,
                };
        }

        /// <summary>
        /// Incoming answer. The six date fields, TerminEins/Zwei/DreiDat and
        /// AntwortTerminEins/Zwei/DreiDat, go through ToDateTime. Reasons, results and ids are
        /// assigned unchanged.
        /// </summary>
        public static AntwortResponse Map(AntwortResponseV7 antwortUpdateV7Async)
        {
            
            return antwortUpdateV7Async == null
                ? null
                : new AntwortResponse
                {
                    Ablehnungsgrund = antwortUpdateV7Async.Ablehnungsgrund,
                    AntwortTerminDreiBegruendung = antwortUpdateV7Async.AntwortTerminDreiBegruendung,
                    AntwortTerminDreiDat = antwortUpdateV7Async.AntwortTerminDreiDat.ToDateTime(),
                    AntwortTerminEinsBegruendung = antwortUpdateV7Async.AntwortTerminEinsBegruendung,
                    AntwortTerminEinsDat = antwortUpdateV7Async.AntwortTerminEinsDat.ToDateTime(),
                    AntwortTerminZweiBegruendung = antwortUpdateV7Async.AntwortTerminZweiBegruendung,
                    AntwortTerminZweiDat = antwortUpdateV7Async.AntwortTerminZweiDat.ToDateTime(),
                    ErgebnisTerminDrei = antwortUpdateV7Async.ErgebnisTerminDrei,
                    ErgebnisTerminEins = antwortUpdateV7Async.ErgebnisTerminEins,
                    ErgebnisTerminZwei = antwortUpdateV7Async.ErgebnisTerminZwei,
                    Id = antwortUpdateV7Async.Id,
                    MandantOrganisationId = antwortUpdateV7Async.MandantOrganisationId,
                    TeilnehmerOrganisationId = antwortUpdateV7Async.TeilnehmerOrganisationId,
                    TerminDreiDat = antwortUpdateV7Async.TerminDreiDat.ToDateTime(),
                    TerminEinsDat = antwortUpdateV7Async.TerminEinsDat.ToDateTime(),
                    TerminZweiDat = antwortUpdateV7Async.TerminZweiDat.ToDateTime(),
                    VorgangsId = antwortUpdateV7Async.VorgangsId,
                };
        }
        /// <summary>
        /// Converts a configuration container. Unlike the other object mappers, a null source does
        /// not give null.
        /// </summary>
        public static Models.ConfigContainer Map(v7.ConfigContainer configGetV7Async)
        {
            // A missing container yields a placeholder with empty Id, Module and Name and an empty
            // Entrys dictionary, so callers can read entries without a null check.
            if (configGetV7Async == null)
            {
                return new Models.ConfigContainer
                {
                    Id = string.Empty,
                    Module = string.Empty,
                    Name = string.Empty,
                    Entrys = new Dictionary<string, string> { }
                };
            }

            // A new dictionary is filled instead of assigning the source's Entrys. If Entrys is
            // null the result still has an empty dictionary.
            var result = new Dictionary<string, string>();
            if (configGetV7Async.Entrys != null)
            {
                foreach (var v7KeyValuePair in configGetV7Async.Entrys)
                {
                    // Dictionary.Add throws ArgumentException on a repeated key, so every key in
                    // the source entries must be distinct. For source entries a=1 and b=2 the
                    // result holds exactly those two pairs.
                    result.Add(v7KeyValuePair.Key, v7KeyValuePair.Value);
                }
            }

            var resultAsDict = new Models.ConfigContainer
            {
                Id = configGetV7Async.Id,
                Module = configGetV7Async.Module,
                Name = configGetV7Async.Name,
                Entrys = result
            };

            return resultAsDict;
        }

        /// <summary>
        /// Outgoing update for a list of Begehungsfall entries. The ids are copied, and
        /// BegehungsfallDatenListe goes through the collection overload below, so a null list is
        /// sent as an empty one.
        /// </summary>
        public static BegehungsfallListeUpdateRequestV7 Map(BegehungsfallListeUpdateRequest begehungsfallListeUpdateRequest)
        {
            return begehungsfallListeUpdateRequest == null
                ? null
                : new BegehungsfallListeUpdateRequestV7
                {
                    BegehungsfallDatenListe = Map(begehungsfallListeUpdateRequest.BegehungsfallDatenListe),
                    Id = begehungsfallListeUpdateRequest.Id,
                    MandantOrganisationId = begehungsfallListeUpdateRequest.MandantOrganisationId,
                    TeilnehmerOrganisationId = begehungsfallListeUpdateRequest.TeilnehmerOrganisationId,
                    VorgangsId = begehungsfallListeUpdateRequest.VorgangsId
            };
        }

        /// <summary>
        /// Builds the outgoing Begehungsfall data collection. Null gives an empty list, and null
        /// entries are removed after mapping.
        /// </summary>
        private static ICollection<BegehungsfallDatenDTOV7> Map(IEnumerable<Models.BegehungsfallDatenDTO> begehungsfallListeUpdateRequest)
        {
            return begehungsfallListeUpdateRequest == null ? new List<BegehungsfallDatenDTOV7>() : begehungsfallListeUpdateRequest.Select(Map).Where(b => b != null).ToList();
        }

        /// <summary>
        /// Maps one outgoing Begehungsfall entry. Ablehnungsgrund, Antwort, the department key and
        /// name, KasseIkNummer, KhIkzAbrechnungsfall, KhStandortnummer, Kvnr and Vorgangsnummer are
        /// copied, together with Id.
        /// </summary>
        private static BegehungsfallDatenDTOV7 Map(Models.BegehungsfallDatenDTO begehungsfallDatenDto)
        {
            return begehungsfallDatenDto == null ? null : new BegehungsfallDatenDTOV7
            {
                Ablehnungsgrund = begehungsfallDatenDto.Ablehnungsgrund,
                Antwort = begehungsfallDatenDto.Antwort,
                EntlassendeFachabteilungKey = begehungsfallDatenDto.EntlassendeFachabteilungKey,
                EntlassendeFachabteilungName = begehungsfallDatenDto.EntlassendeFachabteilungName,
                Id = begehungsfallDatenDto.Id,
                KasseIkNummer = begehungsfallDatenDto.KasseIkNummer,
                KhIkzAbrechnungsfall = begehungsfallDatenDto.KhIkzAbrechnungsfall,
                KhStandortnummer = begehungsfallDatenDto.KhStandortnummer,
                Kvnr = begehungsfallDatenDto.Kvnr,
                Vorgangsnummer = begehungsfallDatenDto.Vorgangsnummer
            };
        }

        /// <summary>
        /// Incoming Begehungsfall list result. BegehungsfallListe goes through the list overload,
        /// so it is empty rather than null when the source has no entries.
        /// </summary>
        public static BegehungsfallResponse Map(BegehungsfallResponseV7 begehungsfallListUpdateV7Async)
        {
            return begehungsfallListUpdateV7Async == null
                ? null
                : new BegehungsfallResponse
                {
                    BegehungsfallListe = Map(begehungsfallListUpdateV7Async.BegehungsfallListe),
                    Id = begehungsfallListUpdateV7Async.Id
            };
        }

        /// <summary>
        /// Incoming Begehungsfall list. Null gives an empty list. Each element goes through the
        /// public element overload below, and nulls are filtered out.
        /// </summary>
        private static IList<BegehungsfallDto> Map(IEnumerable<BegehungsfallDTOV7> begehungsfallListUpdateV7Async)
        {
            return begehungsfallListUpdateV7Async == null ? new List<BegehungsfallDto>() :begehungsfallListUpdateV7Async.Select(Map).Where(b => b != null).ToList();
        }

        /// <summary>
        /// Maps one incoming Begehungsfall. It also copies MandantOrganisationId,
        /// TeilnehmerOrganisationId and VorgangsId, which the outgoing data overload above does not
        /// set. It is public, so callers can convert a single entry.
        /// </summary>
        public static BegehungsfallDto Map(BegehungsfallDTOV7 begehungsfallDto)
        {
            return begehungsfallDto == null
                ? null
                : new BegehungsfallDto
                {
                    Ablehnungsgrund = begehungsfallDto.Ablehnungsgrund,
                    Antwort = begehungsfallDto.Antwort,
                    EntlassendeFachabteilungKey = begehungsfallDto.EntlassendeFachabteilungKey,
                    EntlassendeFachabteilungName = begehungsfallDto.EntlassendeFachabteilungName,
                    Id = begehungsfallDto.Id,
                    KasseIkNummer = begehungsfallDto.KasseIkNummer,
                    KhIkzAbrechnungsfall = begehungsfallDto.KhIkzAbrechnungsfall,
                    KhStandortnummer = begehungsfallDto.KhStandortnummer,
                    Kvnr = begehungsfallDto.Kvnr,
                    MandantOrganisationId = begehungsfallDto.MandantOrganisationId,
                    TeilnehmerOrganisationId = begehungsfallDto.TeilnehmerOrganisationId,
                    VorgangsId = begehungsfallDto.VorgangsId,
                    Vorgangsnummer = begehungsfallDto.Vorgangsnummer
            };
        }

        /// <summary>
        /// Begehungsfall search result. It reuses the list overload used for the update result, so
        /// both results share the same null handling and element mapping.
        /// </summary>
        public static BegehungsfallSearchResponse Map(BegehungsfallSearchResponseV7 begehungsfallSearchV7Async)
        {
            return begehungsfallSearchV7Async == null
                ? null
                : new BegehungsfallSearchResponse
                {
                    BegehungsfallListe = Map(begehungsfallSearchV7Async.BegehungsfallListe),
                    Id = begehungsfallSearchV7Async.Id
            };
        }

        /// <summary>
        /// Outgoing update of a single Begehungsfall. The field set matches the incoming element
        /// overload, organisation and process ids included, and all values are copied unchanged.
        /// </summary>
        public static BegehungsfallUpdateRequestV7 Map(BegehungsfallUpdateRequest begehungsfallListUpdate)
        {
            return begehungsfallListUpdate == null
                ? null
                : new BegehungsfallUpdateRequestV7
                {
                    Ablehnungsgrund = begehungsfallListUpdate.Ablehnungsgrund,
                    Antwort = begehungsfallListUpdate.Antwort,
                    EntlassendeFachabteilungKey = begehungsfallListUpdate.EntlassendeFachabteilungKey,
                    EntlassendeFachabteilungName = begehungsfallListUpdate.EntlassendeFachabteilungName,
                    Id = begehungsfallListUpdate.Id,
                    KasseIkNummer = begehungsfallListUpdate.KasseIkNummer,
                    KhIkzAbrechnungsfall = begehungsfallListUpdate.KhIkzAbrechnungsfall,
                    KhStandortnummer = begehungsfallListUpdate.KhStandortnummer,
                    Kvnr = begehungsfallListUpdate.Kvnr,
                    MandantOrganisationId = begehungsfallListUpdate.MandantOrganisationId,
                    TeilnehmerOrganisationId = begehungsfallListUpdate.TeilnehmerOrganisationId,
                    VorgangsId = begehungsfallListUpdate.VorgangsId,
                    Vorgangsnummer = begehungsfallListUpdate.Vorgangsnummer
            };


        }
        
        /// <summary>
        /// Outgoing creation of an answer. It copies the same date, reason and result fields as the
        /// update mapper above but no MandantOrganisationId or TeilnehmerOrganisationId. Dates are
        /// not converted.
        /// </summary>
        public static CreateAntwortRequestV7 Map(CreateAntwortRequest createAntwortRequest)
        {
            return createAntwortRequest == null
                ? null
                : new CreateAntwortRequestV7
                {
                    Ablehnungsgrund = createAntwortRequest.Ablehnungsgrund,
                    AntwortTerminDreiBegruendung = createAntwortRequest.AntwortTerminDreiBegruendung,
                    AntwortTerminDreiDat = createAntwortRequest.AntwortTerminDreiDat,
                    AntwortTerminEinsBegruendung = createAntwortRequest.AntwortTerminEinsBegruendung,
                    AntwortTerminEinsDat = createAntwortRequest.AntwortTerminEinsDat,
                    AntwortTerminZweiBegruendung = createAntwortRequest.AntwortTerminZweiBegruendung,
                    AntwortTerminZweiDat = createAntwortRequest.AntwortTerminZweiDat,
                    ErgebnisTerminDrei = createAntwortRequest.ErgebnisTerminDrei,
                    ErgebnisTerminEins = createAntwortRequest.ErgebnisTerminEins,
                    ErgebnisTerminZwei = createAntwortRequest.ErgebnisTerminZwei,
                    Id = createAntwortRequest.Id,
                    TerminDreiDat = createAntwortRequest.TerminDreiDat,
                    TerminEinsDat = createAntwortRequest.TerminEinsDat,
                    TerminZweiDat = createAntwortRequest.TerminZweiDat,
                    VorgangsId = createAntwortRequest.VorgangsId
            };
        }
        
        /// <summary>
        /// Outgoing process creation. Scalar and date fields are copied as they are. VariableDaten
        /// is checked for null first because the collection overload would turn null into an empty
        /// list. With the check, null stays null and an empty list stays empty.
        /// </summary>
        public static LeistungserbringerProcessCreateRequestV7 Map(ProcessCreateRequest processCreateRequest)
        {
            return processCreateRequest == null
                ? null
                : new LeistungserbringerProcessCreateRequestV7
                    {
                        Aktenzeichen = processCreateRequest.Aktenzeichen,
                        Arztnummer = processCreateRequest.Arztnummer,
                        AufenthaltBis = processCreateRequest.AufenthaltBis,
                        AufenthaltVon = processCreateRequest.AufenthaltVon,
                        AufnahmenNr = processCreateRequest.AufnahmenNr,
                        Auftragsnummer = processCreateRequest.Auftragsnummer,
                        BearbeitungsStatus = processCreateRequest.BearbeitungsStatus,
                        Bereich = processCreateRequest.Bereich,
                        Betreff = processCreateRequest.Betreff,
                        EntlassendeFachabteilungKey = processCreateRequest.EntlassendeFachabteilungKey,
                        EntlassendeFachabteilungName = processCreateRequest.EntlassendeFachabteilungName,
                        ExterneVorgangsNummer = processCreateRequest.ExterneVorgangsNummer,
                        FreiText = processCreateRequest.FreiText,
                        Geburtsdatum = processCreateRequest.Geburtsdatum,
                        GesperrtAm = processCreateRequest.GesperrtAm,
                        HauptAttributWert = processCreateRequest.HauptAttributWert,
                        Id = processCreateRequest.Id,
                        KasseIkNummer = processCreateRequest.KasseIkNummer,
                        KasseName = processCreateRequest.KasseName,
                        KasseVorgangsNummer = processCreateRequest.KasseVorgangsNummer,
                        KhFallNr = processCreateRequest.KhFallNr,
                        KhIkNummer = processCreateRequest.KhIkNummer,
                        KhIkzAbrechnungsfall = processCreateRequest.KhIkzAbrechnungsfall,
                        KhStandortnummer = processCreateRequest.KhStandortnummer,
                        Kvnr = processCreateRequest.Kvnr,
                        LeIkNummer = processCreateRequest.LeIkNummer,
                        MandantOrganisationsId = processCreateRequest.MandantOrganisationsId,
                        Name = processCreateRequest.Name,
                        Ort = processCreateRequest.Ort,
                        Plz = processCreateRequest.Plz,
                        Titel = processCreateRequest.Titel,
                        VariableDaten = processCreateRequest.VariableDaten == null?null : Map(processCreateRequest.VariableDaten),
                        VorgangsArt = processCreateRequest.VorgangsArt,
                        VorgangsArtTyp = processCreateRequest.VorgangsArtTyp,
                        VorgangsFristEnde = processCreateRequest.VorgangsFristEnde,
                        VorgangsText = processCreateRequest.VorgangsText,
                        VorgangsTyp = processCreateRequest.VorgangsTyp,
                        Vorname = processCreateRequest.Vorname
            };
        }

        /// <summary>
        /// Outgoing event search. Context, the date range, Limit, Offset, Loginname, PrincipalId
        /// and ReferenceId are copied without defaults or bounds checks, so paging values reach the
        /// API exactly as the caller set them.
        /// </summary>
        public static EventSearchRequestV7 Map(EventSearchRequest eventSearchRequest)
        {
            return eventSearchRequest == null
                ? null
                : new EventSearchRequestV7
                {
                    Context = eventSearchRequest.Context,
                    EventDatFrom = eventSearchRequest.EventDatFrom,
                    EventDatTo = eventSearchRequest.EventDatTo,
                    Limit = eventSearchRequest.Limit,
                    Offset = eventSearchRequest.Offset,
                    Loginname = eventSearchRequest.Loginname,
                    PrincipalId = eventSearchRequest.PrincipalId,
                    ReferenceId = eventSearchRequest.ReferenceId
            };
        }
        
        /// <summary>
        /// Event search result. PageInformation uses the paging mapper. EventDataListe is
        /// enumerated directly, so the source must supply a non-null list. Null events are removed
        /// after mapping.
        /// </summary>
        public static EventDataSearchResponse Map(EventDataSearchResponseV7 responseV7)
        {
            return responseV7 == null
                ? null
                : new EventDataSearchResponse
                {
                    Id = responseV7.Id,
                    PageInformation = Map(responseV7.PageInformation),
                    EventDataListe = responseV7.EventDataListe.Select(Map).Where(r => r != null).ToList()
            };
        }

        /// <summary>
        /// Maps one event. EventDat goes through ToDateTime. EventInfoData is enumerated directly,
        /// so each event needs a non-null info list. The remaining ids and the login name are
        /// copied unchanged.
        /// </summary>
        private static EventDataResponse Map(EventDataResponseV7 responseV7)
        {
            return responseV7 == null
                ? null
                : new EventDataResponse()
                {
                    Id = responseV7.Id,
                    Context = responseV7.Context,
                    EventDat = responseV7.EventDat.ToDateTime(),
                    EventInfoData = responseV7.EventInfoData.Select(Map).Where(d => d != null).ToList(),
                    Loginname = responseV7.Loginname,
                    MandantOrganisationId = responseV7.MandantOrganisationId,
                    PrincipalId = responseV7.PrincipalId,
                    TeilnehmerOrganisationId = responseV7.TeilnehmerOrganisationId
            };
        }
        
        /// <summary>
        /// Maps one key/value item of event info, together with its Id. A null item gives null and
        /// is dropped by the caller's filter.
        /// </summary>
        private static EventInfoData Map(EventInfoDataV7 eventInfoDataV7)
        {
            return eventInfoDataV7 == null
                ? null
                : new EventInfoData
                {
                    EventInfoKey = eventInfoDataV7.EventInfoKey,
                    EventInfoValue = eventInfoDataV7.EventInfoValue,
                    Id = eventInfoDataV7.Id
            };
        }

        /// <summary>
        /// Outgoing variable data. The parameter is the Models type and the result is the v7 type.
        /// Null gives an empty list, which is why the process-create mapper tests for null before
        /// calling it.
        /// </summary>
        private static ICollection<KeyValueDTO> Map(IEnumerable<Models.KeyValueDTO> keyValueDto)
        {
            return keyValueDto == null ? new List<KeyValueDTO>() : keyValueDto.Select(Map).Where(k => k != null).ToList();
        }

        /// <summary>
        /// Copies one Models key/value pair into the v7 type. A null pair gives null and is
        /// filtered out by the collection overload.
        /// </summary>
        private static KeyValueDTO Map(Models.KeyValueDTO keyValueDto)
        {
            return keyValueDto == null
                ? null
                : new KeyValueDTO
                {
                    Key = keyValueDto.Key,
                    Value = keyValueDto.Value,
                };
        }

        /// <summary>
        /// Builds a ProcessResponse from a search DTO. Dates such as AbschlussAm, Createdat,
        /// Geburtsdatum, VorgangsFristEnde and the Wiedervorlage range go through ToDateTime.
        /// Bearbeiter keeps only three user fields. DocumentList and VariableDaten become empty
        /// lists when absent, and FristStatus uses the throwing enum mapper for this DTO type.
        /// </summary>
        private static ProcessResponse Map(LeistungserberingerSearchProcessDTOV7 processCreateV7Async)
        {
            return processCreateV7Async == null
                ? null
                : new ProcessResponse
                {
                    AbschlussAm = processCreateV7Async.AbschlussAm.ToDateTime(),
                    Aktenzeichen = processCreateV7Async.Aktenzeichen,
                    Arztnummer = processCreateV7Async.Arztnummer,
                    AufenthaltBis = processCreateV7Async.AufenthaltBis.ToDateTime(),
                    AufenthaltVon = processCreateV7Async.AufenthaltVon.ToDateTime(),
                    AufnahmenNr = processCreateV7Async.AufnahmenNr,
                    Auftragsnummer = processCreateV7Async.Auftragsnummer,
                    Bearbeiter = Map(processCreateV7Async.Bearbeiter),
                    BearbeitungsStatus = processCreateV7Async.BearbeitungsStatus,
                    Bereich = processCreateV7Async.Bereich,
                    Betreff = processCreateV7Async.Betreff,
                    Createdat = processCreateV7Async.Createdat.ToDateTime(),
                    DocumentList = Map(processCreateV7Async.DocumentList),
                    EntlassendeFachabteilungKey = processCreateV7Async.EntlassendeFachabteilungKey,
                    EntlassendeFachabteilungName = processCreateV7Async.EntlassendeFachabteilungName,
                    ExportiertAm = processCreateV7Async.ExportiertAm.ToDateTime(),
                    ExterneVorgangsNummer = processCreateV7Async.ExterneVorgangsNummer,
                    FreiText = processCreateV7Async.FreiText,
                    FristStatus = Map(processCreateV7Async.FristStatus),
                    Geburtsdatum = processCreateV7Async.Geburtsdatum.ToDateTime(),
                    GesperrtAm = processCreateV7Async.GesperrtAm.ToDateTime(),
                    HauptAttributWert = processCreateV7Async.HauptAttributWert,
                    Id = processCreateV7Async.Id,
                    KasseIkNummer = processCreateV7Async.KasseIkNummer,
                    KasseName = processCreateV7Async.KasseName,
                    KasseVorgangsNummer = processCreateV7Async.KasseVorgangsNummer,
                    KhFallNr = processCreateV7Async.KhFallNr,
                    KhIkNummer = processCreateV7Async.KhIkNummer,
                    KhIkzAbrechnungsfall = processCreateV7Async.KhIkzAbrechnungsfall,
                    KhStandortnummer = processCreateV7Async.KhStandortnummer,
                    Kvnr = processCreateV7Async.Kvnr,
                    LeIkNummer = processCreateV7Async.LeIkNummer,
                    LeOrganisationsId = processCreateV7Async.LeOrganisationsId,
                    MandantIk = processCreateV7Async.MandantIk,
                    MandantName = processCreateV7Async.MandantName,
                    Name = processCreateV7Async.Name,
                    OrganisationId = processCreateV7Async.OrganisationId,
                    OrganisationName = processCreateV7Async.OrganisationName,
                    Ort = processCreateV7Async.Ort,
                    Plz = processCreateV7Async.Plz,
                    ProzessKzn = processCreateV7Async.ProzessKzn,
                    Titel = processCreateV7Async.Titel,
                    Updatedat = processCreateV7Async.Updatedat.ToDateTime(),
                    Ursprung = processCreateV7Async.Ursprung,
                    VariableDaten = Map(processCreateV7Async.VariableDaten),
                    VorgangsArt = processCreateV7Async.VorgangsArt,
                    VorgangsArtTyp = processCreateV7Async.VorgangsArtTyp,
                    VorgangsFristEnde = processCreateV7Async.VorgangsFristEnde.ToDateTime(),
                    VorgangsId = processCreateV7Async.VorgangsId,
                    VorgangsStatus = processCreateV7Async.VorgangsStatus,
                    VorgangsText = processCreateV7Async.VorgangsText,
                    VorgangsTyp = processCreateV7Async.VorgangsTyp,
                    VorgangsUrsprung = processCreateV7Async.VorgangsUrsprung,
                    Vorname = processCreateV7Async.Vorname,
                    WiedervorlageBis = processCreateV7Async.WiedervorlageBis.ToDateTime(),
                    WiedervorlageVon = processCreateV7Async.WiedervorlageVon.ToDateTime()
            };
        }

        /// <summary>
        /// Document list of a process. Null gives an empty list. Each file is mapped by the
        /// PortalFileDTOV7 overload near the top, and null files are removed.
        /// </summary>
        private static IList<LeFileDto> Map(IEnumerable<PortalFileDTOV7> documentList)
        {
            return documentList == null ? new List<LeFileDto>()  :documentList.Select(Map).Where(d => d != null).ToList();
        }

        /// <summary>
        /// Process search result. VorgangsListe goes through the list overload below, so it is
        /// empty rather than null when absent. PageInformation can be null.
        /// </summary>
        public static ProcessSearchResponse Map(LeistungserbringerProcessSearchResponseV7 processSearchV7Async)
        {
            return processSearchV7Async == null
                ? null
                : new ProcessSearchResponse
                {
                    Id = processSearchV7Async.Id,
                    PageInformation = Map(processSearchV7Async.PageInformation),
                    VorgangsListe = Map(processSearchV7Async.VorgangsListe)
            };
        }

        /// <summary>
        /// Process list of a search result. Null gives an empty list. An entry with an unknown
        /// FristStatus throws, so mapping of the whole list stops at that entry.
        /// </summary>
        private static IList<ProcessResponse> Map(IEnumerable<LeistungserberingerSearchProcessDTOV7> vorgangsListe)
        {
            return vorgangsListe == null ? new List<ProcessResponse>(): vorgangsListe.Select(Map).Where(v => v != null).ToList();
        }

        /// <summary>
        /// ICD search result. IcdListe uses the null-tolerant list overload, unlike the ICD wrapper
        /// inside the VDP aggregate. PageInformation comes from the paging mapper.
        /// </summary>
        public static IcdSearchResponse Map(IcdSearchResponseV7 icdSearchV7Async)
        {
            return icdSearchV7Async == null
                ? null
                : new IcdSearchResponse
                {
                    IcdListe = Map(icdSearchV7Async.IcdListe),
                    Id = icdSearchV7Async.Id,
                    PageInformation = Map(icdSearchV7Async.PageInformation)
            };
        }

        /// <summary>
        /// ICD list. Null gives an empty list, and null entries are dropped after mapping.
        /// </summary>
        private static IList<IcdDto> Map(IEnumerable<IcdDTOV7> icdListe)
        {
            return icdListe == null ? new List<IcdDto>() :icdListe.Select(Map).Where(i => i != null).ToList();
        }

        /// <summary>
        /// Maps one ICD entry: key, text and the organisation and process ids. Used by both the
        /// search list and the aggregate wrapper.
        /// </summary>
        private static IcdDto Map(IcdDTOV7 icdDto)
        {
            return icdDto == null
                ? null
                : new IcdDto
                {
                    IcdKey = icdDto.IcdKey,
                    IcdText = icdDto.IcdText,
                    Id = icdDto.Id,
                    MandantOrganisationId = icdDto.MandantOrganisationId,
                    TeilnehmerOrganisationId = icdDto.TeilnehmerOrganisationId,
                    VorgangsId = icdDto.VorgangsId
            };
        }

        /// <summary>
        /// Incoming Begehung. DatumDerAnkuendigung, RueckmeldungBis and the three proposed dates
        /// are converted with ToDateTime, and the ids are copied unchanged.
        /// </summary>
        public static BegehungResponse Map(BegehungResponseV7 begehungGetV7Async)
        {
            return begehungGetV7Async == null
                ? null
                : new BegehungResponse
                {
                    DatumDerAnkuendigung = begehungGetV7Async.DatumDerAnkuendigung.ToDateTime(),
                    Id = begehungGetV7Async.Id,
                    MandantOrganisationId = begehungGetV7Async.MandantOrganisationId,
                    RueckmeldungBis = begehungGetV7Async.RueckmeldungBis.ToDateTime(),
                    TeilnehmerOrganisationId = begehungGetV7Async.TeilnehmerOrganisationId,
                    TerminDreiDat = begehungGetV7Async.TerminDreiDat.ToDateTime(),
                    TerminEinsDat = begehungGetV7Async.TerminEinsDat.ToDateTime(),
                    TerminZweiDat = begehungGetV7Async.TerminZweiDat.ToDateTime(),
                    VorgangsId = begehungGetV7Async.VorgangsId
            };
        }

        /// <summary>
        /// Question search result. FragenListe goes through the collection overload below, so it is
        /// empty rather than null, and PageInformation can be null.
        /// </summary>
        public static FragenSearchResponse Map(FragenSearchResponseV7 fragenSearchV7Async)
        {
            return fragenSearchV7Async == null
                ? null
                : new FragenSearchResponse
                {
                    FragenListe = Map(fragenSearchV7Async.FragenListe),
                    Id = fragenSearchV7Async.Id,
                    PageInformation = Map(fragenSearchV7Async.PageInformation)
            };
        }

        /// <summary>
        /// Question list. Null gives an empty list. Each question goes through the element
        /// overload, and null questions are removed. The FragenListResponse wrapper in the
        /// aggregates uses it too.
        /// </summary>
        private static ICollection<FrageDto> Map(IEnumerable<FrageDTOV7> frageDto)
        {
            return frageDto == null ? new List<FrageDto>() : frageDto.Select(Map).Where(v => v != null).ToList();
        }

        /// <summary>
        /// Maps one question. Answer, result, explanation, question fields, Herkunft and all ids
        /// are copied as they are.
        /// </summary>
        private static FrageDto Map(FrageDTOV7 frageDto)
        {
            return frageDto == null
                ? null
                : new FrageDto
                {
                    Antwort = frageDto.Antwort,
                    Ergebnis = frageDto.Ergebnis,
                    Erlaeuterung = frageDto.Erlaeuterung,
                    FrageStellung = frageDto.FrageStellung,
                    FrageText = frageDto.FrageText,
                    Herkunft = frageDto.Herkunft,
                    Id = frageDto.Id,
                    MandantOrganisationId = frageDto.MandantOrganisationId,
                    TeilnehmerOrganisationId = frageDto.TeilnehmerOrganisationId,
                    VorgangsId = frageDto.VorgangsId
                
            };
        }

        /// <summary>
        /// ZE search result. ZeListe goes through the null-tolerant list overload, so an absent
        /// list becomes empty, unlike inside the ZeResponse wrapper above.
        /// </summary>
        public static ZeSearchResponse Map(ZeSearchResponseV7 zeSearchV7Async)
        {
            return zeSearchV7Async == null
                ? null
                : new ZeSearchResponse
                {
                    Id = zeSearchV7Async.Id,
                    PageInformation = Map(zeSearchV7Async.PageInformation),
                    ZeListe = Map(zeSearchV7Async.ZeListe)
            };
        }

        /// <summary>
        /// ZE list. Null gives an empty list, and entries whose mapping gives null are dropped.
        /// </summary>
        private static IList<ZeDto> Map(IEnumerable<ZeDTOV7> begehungsfallListUpdateV6Async)
        {
            return begehungsfallListUpdateV6Async == null ? new List<ZeDto>() : begehungsfallListUpdateV6Async.Select(Map).Where(v => v != null).ToList();
        }

        /// <summary>
        /// Maps one ZE entry: key, text and the organisation and process ids.
        /// </summary>
        private static ZeDto Map(ZeDTOV7 zeDto)
        {
            return zeDto == null
                ? null
                : new ZeDto
                {
                    Id = zeDto.Id,
                    MandantOrganisationId = zeDto.MandantOrganisationId,
                    TeilnehmerOrganisationId = zeDto.TeilnehmerOrganisationId,
                    VorgangsId = zeDto.VorgangsId,
                    ZeKey = zeDto.ZeKey,
                    ZeText = zeDto.ZeText
            };
        }

        /// <summary>
        /// Expert list result. Only Id and GutachterListe are set. The list is empty rather than
        /// null when the source has none.
        /// </summary>
        public static GutachterResponse Map(GutachterResponseV7 gutachterSearchV7Async)
        {
            return gutachterSearchV7Async == null
                ? null
                : new GutachterResponse
                {
                    Id = gutachterSearchV7Async.Id,
                    GutachterListe = Map(gutachterSearchV7Async.GutachterListe),
            };
        }

        /// <summary>
        /// Expert list. Null gives an empty list, and null entries are filtered out after mapping.
        /// </summary>
        private static IList<GutachterDto> Map(IEnumerable<GutachterDTOV7> gutachterListe)
        {
            return gutachterListe == null ? new List<GutachterDto>() : gutachterListe.Select(Map).Where(v => v != null).ToList();
        }

        /// <summary>
        /// Maps one expert with name, first name and the organisation and process ids.
        /// </summary>
        private static GutachterDto Map(GutachterDTOV7 gutachterDto)
        {
            return gutachterDto == null
                ? null
                : new GutachterDto
                {
                    Id = gutachterDto.Id,
                    MandantOrganisationId = gutachterDto.MandantOrganisationId,
                    TeilnehmerOrganisationId = gutachterDto.TeilnehmerOrganisationId,
                    VorgangsId = gutachterDto.VorgangsId,
                    Name = gutachterDto.Name,
                    Vorname = gutachterDto.Vorname,
            };
        }

        /// <summary>
        /// Incoming contact person. Email, Fax, Name, Telefon and the ids are copied unchanged. All
        /// aggregate mappers use it for AnsprechpartnerData.
        /// </summary>
        public static AnsprechpartnerResponse Map(AnsprechpartnerResponseV7 ansprechpartnerGetV7Async)
        {
            return ansprechpartnerGetV7Async == null
                ? null
                : new AnsprechpartnerResponse
                {
                    Email = ansprechpartnerGetV7Async.Email,
                    Fax = ansprechpartnerGetV7Async.Fax,
                    Id = ansprechpartnerGetV7Async.Id,
                    MandantOrganisationId = ansprechpartnerGetV7Async.MandantOrganisationId,
                    Name = ansprechpartnerGetV7Async.Name,
                    TeilnehmerOrganisationId = ansprechpartnerGetV7Async.TeilnehmerOrganisationId,
                    Telefon = ansprechpartnerGetV7Async.Telefon,
                    VorgangsId = ansprechpartnerGetV7Async.VorgangsId
            };
        }

        /// <summary>
        /// Incoming VDP record. DatumBeauftragung goes through ToDateTime. Pruefgegenstaende is
        /// materialised with ToList, and a null source becomes an empty list, so the result always
        /// holds a usable list.
        /// </summary>
        public static VdpResponse Map(VdpResponseV7 processVdpGetV7Async)
        {
            return processVdpGetV7Async == null
                ? null
                : new VdpResponse
                {
                    DatumBeauftragung = processVdpGetV7Async.DatumBeauftragung.ToDateTime(),
                    Id = processVdpGetV7Async.Id,
                    MandantOrganisationId = processVdpGetV7Async.MandantOrganisationId,
                    Pruefgegenstaende = processVdpGetV7Async.Pruefgegenstaende?.ToList() ?? new List<string>(),
                    PruefungOrt = processVdpGetV7Async.PruefungOrt,
                    TeilnehmerOrganisationId = processVdpGetV7Async.TeilnehmerOrganisationId,
                    VorgangsId = processVdpGetV7Async.VorgangsId
            };
        }

        /// <summary>
        /// Incoming Emit record. DatumEmit and DatumPruefung go through ToDateTime, while
        /// Beurteilung, Sachverhalt, PruefungOrt and the ids are copied unchanged.
        /// </summary>
        public static EmitResponse Map(EmitResponseV7 processEmitGetV7Async)
        {
            return processEmitGetV7Async == null
                ? null
                : new EmitResponse
                {
                    Beurteilung = processEmitGetV7Async.Beurteilung,
                    DatumEmit = processEmitGetV7Async.DatumEmit.ToDateTime(),
                    DatumPruefung = processEmitGetV7Async.DatumPruefung.ToDateTime(),
                    Id = processEmitGetV7Async.Id,
                    MandantOrganisationId = processEmitGetV7Async.MandantOrganisationId,
                    PruefungOrt = processEmitGetV7Async.PruefungOrt,
                    Sachverhalt = processEmitGetV7Async.Sachverhalt,
                    TeilnehmerOrganisationId = processEmitGetV7Async.TeilnehmerOrganisationId,
                    VorgangsId = processEmitGetV7Async.VorgangsId
            };
        }

        /// <summary>
        /// Emit aggregate. AnsprechpartnerData, EmitData, FragenData, GutachterData and the process
        /// record are each converted by their own overload, and a missing part stays null.
        /// </summary>
        public static EmitProcessGetResponse Map(EmitProcessGetResponseV7 processAggregateEmitGetV7Async)
        {
            return processAggregateEmitGetV7Async == null
                ? null
                : new EmitProcessGetResponse
                {
                    AnsprechpartnerData = Map(processAggregateEmitGetV7Async.AnsprechpartnerData),
                    EmitData = Map(processAggregateEmitGetV7Async.EmitData),
                    FragenData = Map(processAggregateEmitGetV7Async.FragenData),
                    GutachterData = Map(processAggregateEmitGetV7Async.GutachterData),
                    Id = processAggregateEmitGetV7Async.Id,
                    LeistungserbringerProcessData = Map(processAggregateEmitGetV7Async.LeistungserbringerProcessData)
            };
        }

        /// <summary>
        /// Anforderung aggregate. Only the contact person, the document request list and the
        /// process record are carried over, each null when absent.
        /// </summary>
        public static AnforderungProcessGetResponse Map(AnforderungProcessGetResponseV7 responseV7)
        {
            return responseV7 == null
                ? null
                : new AnforderungProcessGetResponse()
                {
                    Id = responseV7.Id,
                    AnsprechpartnerData = Map(responseV7.AnsprechpartnerData),
                    DocumentRequestData = Map(responseV7.DocumentRequestData),
                    LeistungserbringerProcessData = Map(responseV7.LeistungserbringerProcessData)
            };
        }

        /// <summary>
        /// Wraps the document requests of an aggregate. Unlike the ZE, OPS and ICD wrappers, it
        /// routes its list through the null-tolerant overload, so DocumentRequestListe is empty
        /// rather than null.
        /// </summary>
        private static DocumentRequestListResponse Map(DocumentRequestListResponseV7 responseV7)
        {
            return responseV7 == null
                ? null
                : new DocumentRequestListResponse()
                {
                    Id = responseV7.Id,
                    DocumentRequestListe = Map(responseV7.DocumentRequestListe)
            };
        }

        /// <summary>
        /// Builds a ProcessResponse from a process response DTO. It has the same field list and
        /// conversions as the search-DTO overload above, so both produce the same shape.
        /// FristStatus goes through the enum mapper for this DTO type.
        /// </summary>
        public static ProcessResponse Map(LeistungserbringerProcessResponseV7 processCreateV7Async)
        {
            return processCreateV7Async == null
                ? null
                : new ProcessResponse
                {
                    AbschlussAm = processCreateV7Async.AbschlussAm.ToDateTime(),
                    Aktenzeichen = processCreateV7Async.Aktenzeichen,
                    Arztnummer = processCreateV7Async.Arztnummer,
                    AufenthaltBis = processCreateV7Async.AufenthaltBis.ToDateTime(),
                    AufenthaltVon = processCreateV7Async.AufenthaltVon.ToDateTime(),
                    AufnahmenNr = processCreateV7Async.AufnahmenNr,
                    Auftragsnummer = processCreateV7Async.Auftragsnummer,
                    Bearbeiter = Map(processCreateV7Async.Bearbeiter),
                    BearbeitungsStatus = processCreateV7Async.BearbeitungsStatus,
                    Bereich = processCreateV7Async.Bereich,
                    Betreff = processCreateV7Async.Betreff,
                    Createdat = processCreateV7Async.Createdat.ToDateTime(),
                    DocumentList = Map(processCreateV7Async.DocumentList),
                    EntlassendeFachabteilungKey = processCreateV7Async.EntlassendeFachabteilungKey,
                    EntlassendeFachabteilungName = processCreateV7Async.EntlassendeFachabteilungName,
                    ExportiertAm = processCreateV7Async.ExportiertAm.ToDateTime(),
                    ExterneVorgangsNummer = processCreateV7Async.ExterneVorgangsNummer,
                    FreiText = processCreateV7Async.FreiText,
                    FristStatus = Map(processCreateV7Async.FristStatus),
                    Geburtsdatum = processCreateV7Async.Geburtsdatum.ToDateTime(),
                    GesperrtAm = processCreateV7Async.GesperrtAm.ToDateTime(),
                    HauptAttributWert = processCreateV7Async.HauptAttributWert,
                    Id = processCreateV7Async.Id,
                    KasseIkNummer = processCreateV7Async.KasseIkNummer,
                    KasseName = processCreateV7Async.KasseName,
                    KasseVorgangsNummer = processCreateV7Async.KasseVorgangsNummer,
                    KhFallNr = processCreateV7Async.KhFallNr,
                    KhIkNummer = processCreateV7Async.KhIkNummer,
                    KhIkzAbrechnungsfall = processCreateV7Async.KhIkzAbrechnungsfall,
                    KhStandortnummer = processCreateV7Async.KhStandortnummer,
                    Kvnr = processCreateV7Async.Kvnr,
                    LeIkNummer = processCreateV7Async.LeIkNummer,
                    LeOrganisationsId = processCreateV7Async.LeOrganisationsId,
                    MandantIk = processCreateV7Async.MandantIk,
                    MandantName = processCreateV7Async.MandantName,
                    Name = processCreateV7Async.Name,
                    OrganisationId = processCreateV7Async.OrganisationId,
                    OrganisationName = processCreateV7Async.OrganisationName,
                    Ort = processCreateV7Async.Ort,
                    Plz = processCreateV7Async.Plz,
                    ProzessKzn = processCreateV7Async.ProzessKzn,
                    Titel = processCreateV7Async.Titel,
                    Updatedat = processCreateV7Async.Updatedat.ToDateTime(),
                    Ursprung = processCreateV7Async.Ursprung,
                    VariableDaten = Map(processCreateV7Async.VariableDaten),
                    VorgangsArt = processCreateV7Async.VorgangsArt,
                    VorgangsArtTyp = processCreateV7Async.VorgangsArtTyp,
                    VorgangsFristEnde = processCreateV7Async.VorgangsFristEnde.ToDateTime(),
                    VorgangsId = processCreateV7Async.VorgangsId,
                    VorgangsStatus = processCreateV7Async.VorgangsStatus,
                    VorgangsText = processCreateV7Async.VorgangsText,
                    VorgangsTyp = processCreateV7Async.VorgangsTyp,
                    VorgangsUrsprung = processCreateV7Async.VorgangsUrsprung,
                    Vorname = processCreateV7Async.Vorname,
                    WiedervorlageBis = processCreateV7Async.WiedervorlageBis.ToDateTime(),
                    WiedervorlageVon = processCreateV7Async.WiedervorlageVon.ToDateTime()
            };
        }

        /// <summary>
        /// Translates the deadline status of a process response. Null passes through, and each of
        /// the five named members maps to the target member of the same name.
        /// </summary>
        private static ProcessResponseFristStatus? Map(LeistungserbringerProcessResponseV7FristStatus? fristStatus)
        {
            if (fristStatus == null) return null;
            
            // Example: ERLEDIGT becomes ProcessResponseFristStatus.ERLEDIGT. A cast integer
            // matching no named member throws ArgumentOutOfRangeException, which aborts the whole
            // ProcessResponse mapping rather than leaving the status empty.
            return fristStatus switch
            {
                LeistungserbringerProcessResponseV7FristStatus.OFFEN => ProcessResponseFristStatus.OFFEN,
                LeistungserbringerProcessResponseV7FristStatus.FRIST_UEBERSCHRITTEN => ProcessResponseFristStatus.FRIST_UEBERSCHRITTEN,
                LeistungserbringerProcessResponseV7FristStatus.DELETED => ProcessResponseFristStatus.DELETED,
                LeistungserbringerProcessResponseV7FristStatus.ERLEDIGT => ProcessResponseFristStatus.ERLEDIGT,
                LeistungserbringerProcessResponseV7FristStatus.GEFAEHRDET => ProcessResponseFristStatus.GEFAEHRDET,
                _ => throw new ArgumentOutOfRangeException(nameof(fristStatus), fristStatus, null),
            };
        }

        /// <summary>
        /// Wraps the questions of an aggregate. The list goes through the null-tolerant collection
        /// overload, so FragenListe is empty when the source has none.
        /// </summary>
        private static FragenListResponse Map(FragenListResponseV7 processAggregateEmitGetV7Async)
        {
            return processAggregateEmitGetV7Async == null
                ? null
                : new FragenListResponse
                {
                    FragenListe = Map(processAggregateEmitGetV7Async.FragenListe),
                    Id = processAggregateEmitGetV7Async.Id,
            };
        }

        /// <summary>
        /// Document request search result. The list is empty rather than null when absent, and
        /// PageInformation comes from the paging mapper.
        /// </summary>
        public static DocumentRequestSearchResponse Map(DocumentRequestSearchResponseV7 documentRequestSearchV7Async)
        {
            return documentRequestSearchV7Async == null
                ? null
                : new DocumentRequestSearchResponse
                {
                    Id = documentRequestSearchV7Async.Id,
                    DocumentRequestListe = Map(documentRequestSearchV7Async.DocumentRequestListe),
                    PageInformation = Map(documentRequestSearchV7Async.PageInformation)
            };
        }

        /// <summary>
        /// Document request list. Null gives an empty list, and entries whose mapping is null are
        /// removed.
        /// </summary>
        private static IList<DocumentRequestDto> Map(IEnumerable<DocumentRequestDTOV7> documentRequestListe)
        {
            return documentRequestListe == null ? new List<DocumentRequestDto>() : documentRequestListe.Select(Map).Where(v => v != null).ToList();
        }

        /// <summary>
        /// Maps one document request. DocumentType, Erlaeuterung, DocumentTitle, the class, event
        /// and type codes with their texts, and the ids are all copied unchanged.
        /// </summary>
        private static DocumentRequestDto Map(DocumentRequestDTOV7 documentRequestDto)
        {
            return documentRequestDto == null ? null : new DocumentRequestDto
            {
                DocumentType = documentRequestDto.DocumentType,
                Erlaeuterung = documentRequestDto.Erlaeuterung,
                Id = documentRequestDto.Id,
                MandantOrganisationId= documentRequestDto.MandantOrganisationId,
                TeilnehmerOrganisationId = documentRequestDto.TeilnehmerOrganisationId,
                VorgangsId = documentRequestDto.VorgangsId,
                DocumentTitle = documentRequestDto.DocumentTitle,
                ClassCode = documentRequestDto.ClassCode,
                ClassCodeText = documentRequestDto.ClassCodeText,
                EventCodeList = documentRequestDto.EventCodeList,
                EventCodeListText = documentRequestDto.EventCodeListText,
                TypeCode = documentRequestDto.TypeCode,
                TypeCodeText = documentRequestDto.TypeCodeText
            };
        }

        /// <summary>
        /// OPS search result. OpsListe goes through the null-tolerant list overload, unlike the OPS
        /// wrapper in the VDP aggregate, and PageInformation can be null.
        /// </summary>
        public static OpsSearchResponse Map(OpsSearchResponseV7 opsSearchV7Async)
        {
            return opsSearchV7Async == null
                ? null
                : new OpsSearchResponse
                {
                    Id = opsSearchV7Async.Id,
                    OpsListe = Map(opsSearchV7Async.OpsListe),
                    PageInformation = Map(opsSearchV7Async.PageInformation)
            };
        }

        /// <summary>
        /// VDP search result. The source list VdpListe feeds the target property VdpList through
        /// the list overload, so it is empty when absent.
        /// </summary>
        public static VdpSearchResponse Map(VdpSearchResponseV7 vdpSearchV7Async)
        {
            return vdpSearchV7Async == null
                ? null
                : new VdpSearchResponse
                {
                    Id = vdpSearchV7Async.Id,
                    VdpList = Map(vdpSearchV7Async.VdpListe),
                    PageInformation = Map(vdpSearchV7Async.PageInformation)
            };
        }

        /// <summary>
        /// OPS list. Null gives an empty list, and null entries are dropped after mapping.
        /// </summary>
        private static IList<OpsDto> Map(IEnumerable<OpsDTOV7> opsListe)
        {
            return opsListe == null ? new List<OpsDto>() : opsListe.Select(Map).Where(v => v != null).ToList();
        }

        /// <summary>
        /// VDP list for search results. Null gives an empty list. Each entry goes through the
        /// VdpDTOV7 overload, which leaves Pruefgegenstaende as it came.
        /// </summary>
        private static IList<VdpDto> Map(IEnumerable<VdpDTOV7> vdpListe)
        {
            return vdpListe == null ? new List<VdpDto>() : vdpListe.Select(Map).Where(v => v != null).ToList();
        }

        /// <summary>
        /// Maps one OPS entry: key, text and the organisation and process ids. Used by both the
        /// search list and the aggregate wrapper.
        /// </summary>
        private static OpsDto Map(OpsDTOV7 opsDto)
        {
            return opsDto == null
                ? null
                : new OpsDto
                {
                    Id = opsDto.Id,
                    MandantOrganisationId = opsDto.MandantOrganisationId,
                    OpsKey = opsDto.OpsKey,
                    OpsText = opsDto.OpsText,
                    TeilnehmerOrganisationId = opsDto.TeilnehmerOrganisationId,
                    VorgangsId = opsDto.VorgangsId
            };
        }
    }
}
