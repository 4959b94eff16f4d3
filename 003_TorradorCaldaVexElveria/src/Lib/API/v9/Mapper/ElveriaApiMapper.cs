/*
 * Converts between the v9 API client types and the library's own Models types in both directions.
 * Responses and search results from the client become Models objects, and Models request objects
 * become the client's V9 request types. Every method is an overload of Map, so the compiler picks
 * the conversion from the argument's static type, and aggregate mappers reach their nested parts
 * by calling Map again on each child. No state is kept between calls. Most single-object overloads
 * map null to null, the list helpers turn null into an empty list and drop null items, and a few
 * mappers always return an object.
 */
using Torrador.CaldaVex.Elveria.Models;
using Torrador.CaldaVex.Elveria.Models.Enums;
using ConfigContainer = Torrador.CaldaVex.Elveria.Models.ConfigContainer;
using FileParameter = Torrador.CaldaVex.Elveria.Models.FileParameter;
using VdpDto = Torrador.CaldaVex.Elveria.Models.VdpDto;
using VdpProcessGetResponse = Torrador.CaldaVex.Elveria.Models.VdpProcessGetResponse;

namespace Torrador.CaldaVex.Elveria.Lib.API.v9.Mapper;

/// <summary>
/// The type aliases above make the bare names ConfigContainer, FileParameter, VdpDto and
/// VdpProcessGetResponse resolve to the Models types. The client's types with the same names are
/// written out with their full EVRARA_Elveria_Api_V9.Client prefix. The bare KeyValueDTO is not the
/// Models one, which is always written as Models.KeyValueDTO. All overloads share the name Map, so
/// a new overload whose parameter type matches an existing one, or that converts implicitly to it,
/// can change which method an existing call or Select(Map) method group binds to.
/// </summary>
public static class ElveriaApiMapper
{
  /// <summary>
  /// The Date goes through ToDateTime, and the status goes through the private enum overload just
  /// below. A null DTO gives a null response rather than an empty one.
  /// </summary>
  public static SystemHealthResponse? Map(HealthDTO? dto)
  {
    if (dto == null) return null;


    return new SystemHealthResponse()
    {
      Date = dto.Date.ToDateTime(),
      ResponseStatus = Map(dto.ResponseStatus)
    };
  }

  /// <summary>
  /// Unlike the FristStatus mappers further down, this switch never throws. A null status and any
  /// value other than ERROR or SUCCESS both fall to the discard arm and give null. An unexpected
  /// health status therefore leaves ResponseStatus empty, and the rest of the health response is
  /// still returned.
  /// </summary>
  private static SystemHealthResponseStatus? Map(HealthDTOResponseStatus? dtoResponseStatus)
  {
    return dtoResponseStatus switch
    {
      HealthDTOResponseStatus.ERROR => SystemHealthResponseStatus.ERROR,
      HealthDTOResponseStatus.SUCCESS => SystemHealthResponseStatus.SUCCESS,
      _ => null
    };
  }

  /// <summary>
  /// Passes the client's status code, headers, stream, client and response to the model constructor
  /// in positional order. The stream is neither read nor repositioned here, so its position is
  /// whatever the caller left it at.
  /// </summary>
  public static FileResponse? Map(EVRARA_Elveria_Api_V9.Client.FileResponse? dto)
  {
    if (dto == null) return null;

    return new FileResponse(dto.StatusCode, dto.Headers, dto.Stream, dto.Client, dto.Response);
  }

  /// <summary>
  /// Runs in the request direction: a model upload file becomes the client's FileParameter. The
  /// constructor takes Data, FileName and ContentType by position, so reordering the arguments
  /// changes which value lands where.
  /// </summary>
  public static EVRARA_Elveria_Api_V9.Client.FileParameter? Map(FileParameter? uploadFile)
  {
    if (uploadFile == null) return null;

    return new EVRARA_Elveria_Api_V9.Client.FileParameter(uploadFile.Data, uploadFile.FileName, uploadFile.ContentType);
  }

  /// <summary>
  /// Turns one portal file record into a LeFileDto. The four timestamps ArchiviertAm, ExportTime,
  /// QuittiertAm and CreateDat go through ToDateTime, and every other value is assigned as it
  /// comes. The client's Filelocation becomes FileLocation here. Both ProcessResponse mappers reach
  /// this method through the DocumentList helper.
  /// </summary>
  public static LeFileDto? Map(PortalFileDTOV9? leFileDto)
  {
    if (leFileDto == null) return null;

    return new LeFileDto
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
  /// Converts three dates, Ablaufdatum, ErneuerungsFrist and ErstelltAm, with ToDateTime.
  /// Everything else is copied as given, including ApiClientId, ApiClientSecret and Md5Checksumme,
  /// so the returned model carries the same client credentials the response contained.
  /// </summary>
  public static LicenseUploadResponseDto? Map(LicenseUploadResponseDTOV9? licenseUploadResponseDto)
  {
    if (licenseUploadResponseDto == null) return null;
    return new LicenseUploadResponseDto()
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
  /// Builds the aggregate by handing each part to the Map overload that matches the part's type,
  /// with no logic of its own. A missing part comes back null in the result rather than as an empty
  /// object, because those single-object overloads return null for null input.
  /// </summary>
  public static EpgProcessGetResponse? Map(EpgProcessGetResponseV9? responseV9)
  {
    if (responseV9 == null) return null;

    return new EpgProcessGetResponse
    {
      Id = responseV9.Id,
      AnsprechpartnerData = Map(responseV9.AnsprechpartnerData),
      DocumentRequestData = Map(responseV9.DocumentRequestData),
      FragenData = Map(responseV9.FragenData),
      LeistungserbringerProcessData = Map(responseV9.LeistungserbringerProcessData),
      VdpData = Map(responseV9.VdpData)
    };
  }

  /// <summary>
  /// Follows the same pattern as the Epg aggregate, with ICD, OPS and ZE parts in place of document
  /// requests. Each list part keeps its own Id because the list wrapper mappers copy it next to the
  /// converted items.
  /// </summary>
  public static VdpProcessGetResponse? Map(VdpProcessGetResponseV9? responseV9)
  {
    if (responseV9 == null) return null;

    return new VdpProcessGetResponse
    {
      Id = responseV9.Id,
      AnsprechpartnerData = Map(responseV9.AnsprechpartnerData),
      IcdData = Map(responseV9.IcdData),
      FragenData = Map(responseV9.FragenData),
      LeistungserbringerProcessData = Map(responseV9.LeistungserbringerProcessData),
      VdpData = Map(responseV9.VdpData),
      OpsData = Map(responseV9.OpsData),
      ZeData = Map(responseV9.ZeData)
    };
  }

  /// <summary>
  /// Each element of ZeListe goes through the single-item ZeDTOV9 overload, and null results are
  /// filtered out before the list is materialised. For example, three entries of which one is null
  /// give a two-element list. ZeListe itself must be non-null here, because Select on a null source
  /// throws ArgumentNullException. The trailing ! only silences the nullable warning left over
  /// after the filter.
  /// </summary>
  private static ZeResponse? Map(ZeResponseV9? responseV9)
  {
    if (responseV9 == null) return null;


    return new ZeResponse
    {
      Id = responseV9.Id,
      ZeListe = responseV9.ZeListe.Select(Map).Where(d => d != null).ToList()!
    };
  }

  /// <summary>
  /// Builds the Strpruefung aggregate from four parts, each converted by its own overload. A
  /// missing part stays null.
  /// </summary>
  public static StrpruefungProcessGetResponse? Map(StrpruefungProcessGetResponseV9? responseV9)
  {
    if (responseV9 == null) return null;

    return new StrpruefungProcessGetResponse
    {
      Id = responseV9.Id,
      LeistungserbringerProcessData = Map(responseV9.LeistungserbringerProcessData),
      AnsprechpartnerData = Map(responseV9.AnsprechpartnerData),
      OpsData = Map(responseV9.OpsData),
      LokationData = Map(responseV9.LokationData)
    };
  }

  /// <summary>
  /// Request direction: builds the client's create request, with each sub-request converted by its
  /// own overload. The Lokation and Ops overloads never return null, so those two parts are always
  /// present in the outgoing request, with an empty list when the model had none. The
  /// Leistungserbringer and Ansprechpartner parts follow their overloads' null-to-null rule.
  /// </summary>
  public static StrpruefungProcessCreateRequestV9? Map(StrpruefungProcessCreateRequest? createRequest)
  {
    if (createRequest == null) return null;
    return new StrpruefungProcessCreateRequestV9
    {
      Id = createRequest.Id,
      LeistungserbringerProcessCreateData = Map(createRequest.LeistungserbringerProcessCreateData),
      OpsCreateData = Map(createRequest.OpsCreateData),
      LokationCreateData = Map(createRequest.LokationCreateData),
      AnsprechpartnerCreateData = Map(createRequest.AnsprechpartnerCreateData)
    };
  }

  /// <summary>
  /// Copies the eight contact fields one to one, with no conversion or validation. Empty strings
  /// and null values are passed on exactly as the model holds them.
  /// </summary>
  public static CreateAnsprechpartnerRequestV9? Map(CreateAnsprechpartnerRequest? createRequest)
  {
    if (createRequest == null) return null;

    return new CreateAnsprechpartnerRequestV9
    {
      Id = createRequest.Id,
      Email = createRequest.Email,
      Fax = createRequest.Fax,
      MandantOrganisationId = createRequest.MandantOrganisationId,
      Name = createRequest.Name,
      TeilnehmerOrganisationId = createRequest.TeilnehmerOrganisationId,
      Telefon = createRequest.Telefon,
      VorgangsId = createRequest.VorgangsId
    };
  }

  /// <summary>
  /// Copies the Id, and converts the Leistungserbringer part through the private update overload,
  /// which also maps Bearbeiter and VariableDaten.
  /// </summary>
  public static StrpruefungProcessUpdateRequestV9? Map(StrpruefungProcessUpdateRequest? updateRequest)
  {
    if (updateRequest == null) return null;

    return new StrpruefungProcessUpdateRequestV9
    {
      Id = updateRequest.Id,
      LeistungserbringerProcessUpdateData = Map(updateRequest.LeistungserbringerProcessUpdateData),
      LokationUpdateData = null,
      OpsUpdateData = null
    };
  }

  /// <summary>
  /// Request direction for the editing user: all six fields are copied. The reverse overload
  /// further down copies only Id, Name and Vorname.
  /// </summary>
  private static UserMetaDataDTOV9? Map(UserMetaDataDto? data)
  {
    if (data == null) return null;

    return new UserMetaDataDTOV9()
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
  /// Date fields such as AufenthaltVon, Geburtsdatum and VorgangsFristEnde are assigned without
  /// ToDateTime, unlike in the response mappers. Their model types must therefore already be
  /// assignable to the client's types. Bearbeiter goes through the UserMetaDataDto overload above.
  /// </summary>
  private static LeistungserbringerProcessUpdateRequestV9? Map(LeistungserbringerProcessUpdateRequest? updateRequest)
  {
    if (updateRequest == null) return null;

    return new LeistungserbringerProcessUpdateRequestV9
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
      VariableDaten = updateRequest.VariableDaten?.Select(Map).Where(d => d != null).ToList()!,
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
  /// Wraps the OPS items of an aggregate response. OpsListe is enumerated directly, so it must be
  /// non-null, and null results from the item mapper are removed.
  /// </summary>
  private static OpsResponse? Map(OpsResponseV9? responseV9)
  {
    if (responseV9 == null) return null;

    return new OpsResponse
    {
      Id = responseV9.Id,
      OpsListe = responseV9.OpsListe.Select(Map).Where(v => v != null).ToList()!
    };
  }

  /// <summary>
  /// Same wrapping as the OPS list, for locations. LokationListe must be non-null, and null items
  /// are dropped.
  /// </summary>
  private static LokationListResponse? Map(LokationListResponseV9? responseV9)
  {
    if (responseV9 == null) return null;

    return new LokationListResponse
    {
      Id = responseV9.Id,
      LokationListe = responseV9.LokationListe.Select(Map).Where(v => v != null).ToList()!
    };
  }

  /// <summary>
  /// Copies all thirteen location fields, including the two organisation ids and VorgangsId. The
  /// request-side LokationDTO overload copies only ten of these. It leaves out those three, which
  /// are set on the enclosing list request instead.
  /// </summary>
  private static LokationDTO? Map(LokationDTOV9? dtoV9)
  {
    if (dtoV9 == null) return null;

    return new LokationDTO
    {
      AttributeValue = dtoV9.AttributeValue,
      Hausnummer = dtoV9.Hausnummer,
      Id = dtoV9.Id,
      Korrespondenz = dtoV9.Korrespondenz,
      Land = dtoV9.Land,
      MandantOrganisationId = dtoV9.MandantOrganisationId,
      Name = dtoV9.Name,
      Ort = dtoV9.Ort,
      Plz = dtoV9.Plz,
      Strasse = dtoV9.Strasse,
      TeilnehmerOrganisationId = dtoV9.TeilnehmerOrganisationId,
      Type = dtoV9.Type,
      VorgangsId = dtoV9.VorgangsId
    };
  }

  /// <summary>
  /// Wraps the ICD items of an aggregate response. IcdListe is enumerated directly, and null items
  /// are dropped by the filter.
  /// </summary>
  private static IcdResponse? Map(IcdResponseV9? responseV9)
  {
    if (responseV9 == null) return null;

    return new IcdResponse
    {
      Id = responseV9.Id,
      IcdListe = responseV9.IcdListe.Select(Map).Where(d => d != null).ToList()!
    };
  }

  /// <summary>
  /// Assembles the Vbt aggregate from five parts, each converted by its matching overload.
  /// AntwortData uses the AntwortResponse mapper and the Begehung parts use theirs, so a missing
  /// part stays null.
  /// </summary>
  public static VbtProcessGetResponse? Map(VbtProcessGetResponseV9? responseV9)
  {
    if (responseV9 == null) return null;

    return new VbtProcessGetResponse
    {
      Id = responseV9.Id,
      AnsprechpartnerData = Map(responseV9.AnsprechpartnerData),
      LeistungserbringerProcessData = Map(responseV9.LeistungserbringerProcessData),
      AntwortData = Map(responseV9.AntwortData),
      BegehungData = Map(responseV9.BegehungData),
      BegehungsfaelleData = Map(responseV9.BegehungsfaelleData)
    };
  }

  /// <summary>
  /// Same assembly as the Vbt aggregate without the Antwort part. A null part stays null.
  /// </summary>
  public static UblProcessGetResponse? Map(UblProcessGetResponseV9? responseV9)
  {
    if (responseV9 == null) return null;

    return new UblProcessGetResponse
    {
      Id = responseV9.Id,
      AnsprechpartnerData = Map(responseV9.AnsprechpartnerData),
      BegehungData = Map(responseV9.BegehungData),
      BegehungsfaelleData = Map(responseV9.BegehungsfaelleData),
      LeistungserbringerProcessData = Map(responseV9.LeistungserbringerProcessData)
    };
  }

  /// <summary>
  /// Carries only the Id and the Leistungserbringer part, so the result is essentially one
  /// ProcessResponse with an Id wrapper.
  /// </summary>
  public static InformationProcessGetResponse? Map(InformationProcessGetResponseV9? responseV9)
  {
    if (responseV9 == null) return null;

    return new InformationProcessGetResponse
    {
      Id = responseV9.Id,
      LeistungserbringerProcessData = Map(responseV9.LeistungserbringerProcessData)
    };
  }


  /// <summary>
  /// Renames the client's VdpListe to VdpData in the model. Each item goes through the VdpDTOV9
  /// overload, and null items are removed, so the count can shrink.
  /// </summary>
  private static VdpListResponse? Map(VdpListResponseV9? responseV9)
  {
    if (responseV9 == null) return null;

    return new VdpListResponse
    {
      Id = responseV9.Id,
      VdpData = responseV9.VdpListe.Select(Map).Where(d => d != null).ToList()!,
    };
  }

  /// <summary>
  /// Only DatumBeauftragung is converted with ToDateTime. Pruefgegenstaende is assigned as it is,
  /// so it is not turned into a fresh list here, unlike in the VdpResponse mapper.
  /// </summary>
  private static VdpDto? Map(VdpDTOV9? vdpDto)
  {
    if (vdpDto == null) return null;
    return new VdpDto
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
  /// OrganisationsDatenListe goes through the list helper, which never returns null, so callers can
  /// iterate it without a check. PageInformation stays null when the response has none.
  /// </summary>
  public static OrganisationSearchResponse? Map(OrganisationSearchResponseV9? organisationSearchResponse)
  {
    if (organisationSearchResponse == null) return null;

    return new OrganisationSearchResponse
    {
      Id = organisationSearchResponse.Id,
      OrganisationsDatenListe = Map(organisationSearchResponse.OrganisationsDatenListe),
      PageInformation = Map(organisationSearchResponse.PageInformation)
    };
  }

  /// <summary>
  /// Copies the four paging values unchanged. For example, CurrentOffset 40, DataMaxCount 120 and
  /// FilteredDataMaxCount 35 arrive as 40, 120 and 35; no offset or count is recalculated.
  /// </summary>
  private static PagingDto? Map(PagingDTO? pagingDto)
  {
    if (pagingDto == null) return null;

    return new PagingDto
    {
      CurrentOffset = pagingDto.CurrentOffset,
      DataMaxCount = pagingDto.DataMaxCount,
      FilteredDataMaxCount = pagingDto.FilteredDataMaxCount,
      Id = pagingDto.Id
    };
  }

  /// <summary>
  /// A null input gives an empty list rather than null. Items that map to null are dropped, so [a,
  /// null, b] yields two organisations.
  /// </summary>
  private static IList<OrganisationLeDataDto> Map(IEnumerable<OrganisationDataDTOV9?>? organisationDataDtoV9)
  {
    if (organisationDataDtoV9 == null) return new List<OrganisationLeDataDto>();

    return organisationDataDtoV9.Select(Map).Where(d => d != null).ToList()!;
  }

  /// <summary>
  /// Copies the organisation's address and account fields directly. The nested
  /// OrganisationAttribute goes through the attribute list helper, so it is never null in the
  /// result.
  /// </summary>
  private static OrganisationLeDataDto? Map(OrganisationDataDTOV9? organisationDataDtoV9)
  {
    if (organisationDataDtoV9 == null) return null;

    return new OrganisationLeDataDto
    {
      HauptIkNr = organisationDataDtoV9.HauptIkNr,
      Hausnummer = organisationDataDtoV9.Hausnummer,
      Iban = organisationDataDtoV9.Iban,
      Id = organisationDataDtoV9.Id,
      Kuerzel = organisationDataDtoV9.Kuerzel,
      Land = organisationDataDtoV9.Land,
      Name = organisationDataDtoV9.Name,
      NamensZusatz = organisationDataDtoV9.NamensZusatz,
      OrganisationAttribute = Map(organisationDataDtoV9.OrganisationAttribute),
      Ort = organisationDataDtoV9.Ort,
      Plz = organisationDataDtoV9.Plz,
      Postfach = organisationDataDtoV9.Postfach,
      ReadOnly = organisationDataDtoV9.ReadOnly,
      Status = organisationDataDtoV9.Status,
      Telefonnummer = organisationDataDtoV9.Telefonnummer
    };
  }

  /// <summary>
  /// A null attribute list becomes an empty list, and null attributes are skipped, which keeps
  /// OrganisationAttribute safe to enumerate.
  /// </summary>
  private static IList<OrganisationAttributeDto> Map(
    IEnumerable<OrganisationAttributeDTOV9?>? organisationAttributeDto)
  {
    if (organisationAttributeDto == null) return new List<OrganisationAttributeDto>();

    return organisationAttributeDto.Select(Map).Where(o => o != null).ToList()!;
  }

  /// <summary>
  /// The client's Iknummer, with a lower-case n, is assigned to the model's IkNummer. Id is the
  /// only other value carried over.
  /// </summary>
  private static OrganisationAttributeDto? Map(OrganisationAttributeDTOV9? organisationAttributeDto)
  {
    if (organisationAttributeDto == null) return null;

    return new OrganisationAttributeDto
    {
      Id = organisationAttributeDto.Id,
      IkNummer = organisationAttributeDto.Iknummer
    };
  }

  /// <summary>
  /// Request direction for check-in. Only these five fields are sent; nothing else of the model
  /// request reaches the client.
  /// </summary>
  public static ProcessCheckInRequestV9? Map(ProcessCheckInRequest? processCheckInRequest)
  {
    if (processCheckInRequest == null) return null;
    return new ProcessCheckInRequestV9()
    {
      Betreff = processCheckInRequest.Betreff,
      ExterneVorgangsNummer = processCheckInRequest.ExterneVorgangsNummer,
      VorgangsArt = processCheckInRequest.VorgangsArt,
      VorgangsId = processCheckInRequest.VorgangsId,
      VorgangsText = processCheckInRequest.VorgangsText
    };
  }

  /// <summary>
  /// Response direction for variable data, from the client KeyValueDTO to Models.KeyValueDTO. A
  /// null input gives an empty list, so VariableDaten on a ProcessResponse is never null.
  /// </summary>
  private static IList<Models.KeyValueDTO> Map(IEnumerable<KeyValueDTO?>? variableDaten)
  {
    if (variableDaten == null) return new List<Models.KeyValueDTO>();
    return variableDaten.Select(Map).Where(v => v != null).ToList()!;
  }

  /// <summary>
  /// Copies Key and Value unchanged. Duplicate keys are kept, because the result is a list and not
  /// a dictionary.
  /// </summary>
  private static Models.KeyValueDTO? Map(KeyValueDTO? keyValueDto)
  {
    if (keyValueDto == null) return null;
    return new Models.KeyValueDTO
    {
      Key = keyValueDto.Key,
      Value = keyValueDto.Value
    };
  }

  /// <summary>
  /// Maps the five named FristStatus values one to one. A null status returns null before the
  /// switch is reached, but any other value throws ArgumentOutOfRangeException. That exception
  /// propagates out of the ProcessResponse mapper and aborts the whole mapping of a search result
  /// list.
  /// </summary>
  private static ProcessResponseFristStatus? Map(LeistungserbringerSearchProcessDTOV9FristStatus? fristStatus)
  {
    if (fristStatus == null) return null;

    return fristStatus switch
    {
      LeistungserbringerSearchProcessDTOV9FristStatus.OFFEN => ProcessResponseFristStatus.OFFEN,
      LeistungserbringerSearchProcessDTOV9FristStatus.FRIST_UEBERSCHRITTEN => ProcessResponseFristStatus
        .FRIST_UEBERSCHRITTEN,
      LeistungserbringerSearchProcessDTOV9FristStatus.DELETED => ProcessResponseFristStatus.DELETED,
      LeistungserbringerSearchProcessDTOV9FristStatus.ERLEDIGT => ProcessResponseFristStatus.ERLEDIGT,
      LeistungserbringerSearchProcessDTOV9FristStatus.GEFAEHRDET => ProcessResponseFristStatus.GEFAEHRDET,
      _ => throw new ArgumentOutOfRangeException(nameof(fristStatus), fristStatus, null)
    };
  }

  /// <summary>
  /// Works the same way as the previous overload, for the enum type spelled
  /// LeistungserberingerSearchProcessDTOV9FristStatus. The two ProcessResponse mappers bind to
  /// whichever of these overloads matches the declared type of their FristStatus. An enum value
  /// added on the client side needs an arm in the matching switch, or it will throw.
  /// </summary>
  private static ProcessResponseFristStatus? Map(LeistungserberingerSearchProcessDTOV9FristStatus? fristStatus)
  {
    if (fristStatus == null) return null;

    return fristStatus switch
    {
      LeistungserberingerSearchProcessDTOV9FristStatus.OFFEN => ProcessResponseFristStatus.OFFEN,
      LeistungserberingerSearchProcessDTOV9FristStatus.FRIST_UEBERSCHRITTEN => ProcessResponseFristStatus
        .FRIST_UEBERSCHRITTEN,
      LeistungserberingerSearchProcessDTOV9FristStatus.DELETED => ProcessResponseFristStatus.DELETED,
      LeistungserberingerSearchProcessDTOV9FristStatus.ERLEDIGT => ProcessResponseFristStatus.ERLEDIGT,
      LeistungserberingerSearchProcessDTOV9FristStatus.GEFAEHRDET => ProcessResponseFristStatus.GEFAEHRDET,
      _ => throw new ArgumentOutOfRangeException(nameof(fristStatus), fristStatus, null)
    };
  }

  /// <summary>
  /// Copies only Id, Name and Vorname into the model. Alias, FullName and Loginname from the client
  /// object are not carried over.
  /// </summary>
  private static UserMetaDataDto? Map(UserMetaDataDTOV9? bearbeiter)
  {
    if (bearbeiter == null) return null;

    return new UserMetaDataDto
    {
      Id = bearbeiter.Id,
      Name = bearbeiter.Name,
      Vorname = bearbeiter.Vorname
    };
  }

  /// <summary>
  /// Request direction for updating an Antwort. All date fields are assigned as they are, without
  /// conversion, so the model's types must match the client's.
  /// </summary>
  public static AntwortUpdateRequestV9? Map(AntwortUpdateRequest? antwortUpdateRequest)
  {
    if (antwortUpdateRequest == null) return null;

    return new AntwortUpdateRequestV9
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
      VorgangsId = antwortUpdateRequest.VorgangsId
    };
  }

  /// <summary>
  /// Response direction for the same data. The six date fields, the three AntwortTermin dates and
  /// the three Termin dates, go through ToDateTime. The texts, results and ids are copied directly.
  /// </summary>
  public static AntwortResponse? Map(AntwortResponseV9? antwortUpdateV9Async)
  {
    if (antwortUpdateV9Async == null) return null;

    return new AntwortResponse
    {
      Ablehnungsgrund = antwortUpdateV9Async.Ablehnungsgrund,
      AntwortTerminDreiBegruendung = antwortUpdateV9Async.AntwortTerminDreiBegruendung,
      AntwortTerminDreiDat = antwortUpdateV9Async.AntwortTerminDreiDat.ToDateTime(),
      AntwortTerminEinsBegruendung = antwortUpdateV9Async.AntwortTerminEinsBegruendung,
      AntwortTerminEinsDat = antwortUpdateV9Async.AntwortTerminEinsDat.ToDateTime(),
      AntwortTerminZweiBegruendung = antwortUpdateV9Async.AntwortTerminZweiBegruendung,
      AntwortTerminZweiDat = antwortUpdateV9Async.AntwortTerminZweiDat.ToDateTime(),
      ErgebnisTerminDrei = antwortUpdateV9Async.ErgebnisTerminDrei,
      ErgebnisTerminEins = antwortUpdateV9Async.ErgebnisTerminEins,
      ErgebnisTerminZwei = antwortUpdateV9Async.ErgebnisTerminZwei,
      Id = antwortUpdateV9Async.Id,
      MandantOrganisationId = antwortUpdateV9Async.MandantOrganisationId,
      TeilnehmerOrganisationId = antwortUpdateV9Async.TeilnehmerOrganisationId,
      TerminDreiDat = antwortUpdateV9Async.TerminDreiDat.ToDateTime(),
      TerminEinsDat = antwortUpdateV9Async.TerminEinsDat.ToDateTime(),
      TerminZweiDat = antwortUpdateV9Async.TerminZweiDat.ToDateTime(),
      VorgangsId = antwortUpdateV9Async.VorgangsId
    };
  }

  /// <summary>
  /// Never returns null. A null config yields a placeholder whose Id, Module and Name are empty
  /// strings and whose Entrys is an empty dictionary, so callers can read entries without null
  /// checks.
  /// </summary>
  public static ConfigContainer Map(EVRARA_Elveria_Api_V9.Client.ConfigContainer? configGetV9Async)
  {
    if (configGetV9Async == null)
    {
      return new ConfigContainer
      {
        Id = string.Empty,
        Module = string.Empty,
        Name = string.Empty,
        Entrys = new Dictionary<string, string>()
      };
    }


    // A new dictionary is filled rather than the client's Entrys being reused, so the model owns
    // its own map.
    var dict = new Dictionary<string, string>();
    // A null Entrys leaves the dictionary empty instead of failing.
    if (configGetV9Async.Entrys != null)
      foreach (var entry in configGetV9Async.Entrys)
      {
        // Dictionary.Add throws ArgumentException on a duplicate key and ArgumentNullException on
        // a null key. The ! operators only silence nullable warnings; they do not replace null
        // values.
        dict.Add(entry.Key!, entry.Value!);
      }


    return new ConfigContainer
    {
      Id = configGetV9Async.Id,
      Module = configGetV9Async.Module,
      Name = configGetV9Async.Name,
      Entrys = dict
    };
  }

  /// <summary>
  /// Request direction for a list of Begehungsfall updates. The items go through the list helper
  /// below, while the process and organisation ids are set once on the enclosing request.
  /// </summary>
  public static BegehungsfallListeUpdateRequestV9? Map(BegehungsfallListeUpdateRequest? begehungsfallListeUpdateRequest)
  {
    if (begehungsfallListeUpdateRequest == null) return null;

    return new BegehungsfallListeUpdateRequestV9
    {
      BegehungsfallDatenListe = Map(begehungsfallListeUpdateRequest.BegehungsfallDatenListe),
      Id = begehungsfallListeUpdateRequest.Id,
      MandantOrganisationId = begehungsfallListeUpdateRequest.MandantOrganisationId,
      TeilnehmerOrganisationId = begehungsfallListeUpdateRequest.TeilnehmerOrganisationId,
      VorgangsId = begehungsfallListeUpdateRequest.VorgangsId
    };
  }

  /// <summary>
  /// A null list gives an empty collection, and items that map to null are dropped.
  /// </summary>
  private static ICollection<BegehungsfallDatenDTOV9> Map(
    IEnumerable<BegehungsfallDatenDTO>? begehungsfallListeUpdateRequest)
  {
    if (begehungsfallListeUpdateRequest == null) return new List<BegehungsfallDatenDTOV9>();

    return begehungsfallListeUpdateRequest.Select(Map).Where(b => b != null).ToList()!;
  }

  /// <summary>
  /// Copies ten fields per case. The organisation ids and VorgangsId are not among them, because
  /// the enclosing list request carries those.
  /// </summary>
  private static BegehungsfallDatenDTOV9? Map(BegehungsfallDatenDTO? begehungsfallDatenDto)
  {
    if (begehungsfallDatenDto == null) return null;

    return new BegehungsfallDatenDTOV9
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
  /// Response direction. BegehungsfallListe goes through the list helper, so the result always has
  /// a non-null list, even when the client sent none.
  /// </summary>
  public static BegehungsfallResponse? Map(BegehungsfallResponseV9? begehungsfallListUpdateV9Async)
  {
    if (begehungsfallListUpdateV9Async == null) return null;

    return new BegehungsfallResponse
    {
      BegehungsfallListe = Map(begehungsfallListUpdateV9Async.BegehungsfallListe),
      Id = begehungsfallListUpdateV9Async.Id
    };
  }

  /// <summary>
  /// Shared by the Begehungsfall response and search mappers. A null input gives an empty list, and
  /// null items are removed.
  /// </summary>
  private static IList<BegehungsfallDto> Map(IEnumerable<BegehungsfallDTOV9>? begehungsfallListUpdateV9Async)
  {
    if (begehungsfallListUpdateV9Async == null) return new List<BegehungsfallDto>();

    return begehungsfallListUpdateV9Async.Select(Map).Where(b => b != null).ToList()!;
  }

  /// <summary>
  /// Public because callers also convert single cases. Unlike the request-side item overload, it
  /// also copies MandantOrganisationId, TeilnehmerOrganisationId and VorgangsId, giving thirteen
  /// fields.
  /// </summary>
  public static BegehungsfallDto? Map(BegehungsfallDTOV9? begehungsfallDto)
  {
    if (begehungsfallDto == null) return null;

    return new BegehungsfallDto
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
  /// Reuses the same list helper as the Begehungsfall response, so search results and update
  /// results come out in the same shape with a non-null list.
  /// </summary>
  public static BegehungsfallSearchResponse? Map(BegehungsfallSearchResponseV9? begehungsfallSearchV9Async)
  {
    if (begehungsfallSearchV9Async == null) return null;

    return new BegehungsfallSearchResponse
    {
      BegehungsfallListe = Map(begehungsfallSearchV9Async.BegehungsfallListe),
      Id = begehungsfallSearchV9Async.Id
    };
  }

  /// <summary>
  /// Request direction for a single case. It copies the same thirteen fields as the response item
  /// mapper, including the organisation ids and VorgangsId.
  /// </summary>
  public static BegehungsfallUpdateRequestV9? Map(BegehungsfallUpdateRequest? begehungsfallListUpdate)
  {
    if (begehungsfallListUpdate == null) return null;

    return new BegehungsfallUpdateRequestV9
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
  /// Request direction for creating an Antwort. Dates pass through unconverted, and no organisation
  /// ids are set on the outgoing request.
  /// </summary>
  public static CreateAntwortRequestV9? Map(CreateAntwortRequest? createAntwortRequest)
  {
    if (createAntwortRequest == null) return null;

    return new CreateAntwortRequestV9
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
  /// Request direction for creating a Leistungserbringer process. Every scalar, including the
  /// dates, is copied as it is.
  /// </summary>
  public static LeistungserbringerProcessCreateRequestV9? Map(ProcessCreateRequest? processCreateRequest)
  {
    if (processCreateRequest == null) return null;

    return new LeistungserbringerProcessCreateRequestV9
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
      VariableDaten = processCreateRequest.VariableDaten == null ? null : Map(processCreateRequest.VariableDaten),
      VorgangsArt = processCreateRequest.VorgangsArt,
      VorgangsArtTyp = processCreateRequest.VorgangsArtTyp,
      VorgangsFristEnde = processCreateRequest.VorgangsFristEnde,
      VorgangsText = processCreateRequest.VorgangsText,
      VorgangsTyp = processCreateRequest.VorgangsTyp,
      Vorname = processCreateRequest.Vorname
    };
  }

  /// <summary>
  /// Never returns null; a missing model still yields a request.
  /// </summary>
  public static LokationCreateListeRequestV9? Map(LokationCreateListeRequest? locationCreateRequest)
  {
    // The request is created before the null check, so a null model still produces an object with
    // an empty, non-null LokationDatenListe. Id, VorgangsId and the organisation ids are then left
    // unset.
    var res = new LokationCreateListeRequestV9
    {
      LokationDatenListe = new List<LokationDatenDTOV9>()
    };
    if (locationCreateRequest == null) return res;

    res.Id = locationCreateRequest.Id;
    res.VorgangsId = locationCreateRequest.VorgangsId;
    res.MandantOrganisationId = locationCreateRequest.MandantOrganisationId;
    res.TeilnehmerOrganisationId = locationCreateRequest.TeilnehmerOrganisationId;
    // There is no null filter here. The item overload always returns a new object, so the output
    // list has exactly as many entries as the input. LokationDatenListe must be non-null and must
    // not contain null items: Select throws ArgumentNullException on a null source, and a null
    // item makes the item overload throw NullReferenceException.
    res.LokationDatenListe = locationCreateRequest.LokationDatenListe.Select(Map).ToList();
    return res;
  }

  /// <summary>
  /// Takes a non-nullable LokationDTO and has no null check. It copies ten fields; the organisation
  /// ids and VorgangsId belong on the enclosing list request.
  /// </summary>
  public static LokationDatenDTOV9? Map(LokationDTO dto)
  {
    return new LokationDatenDTOV9
    {
      AttributeValue = dto.AttributeValue,
      Hausnummer = dto.Hausnummer,
      Id = dto.Id,
      Korrespondenz = dto.Korrespondenz,
      Land = dto.Land,
      Name = dto.Name,
      Ort = dto.Ort,
      Plz = dto.Plz,
      Strasse = dto.Strasse,
      Type = dto.Type
    };
  }

  /// <summary>
  /// Follows the same always-return rule as the Lokation list: a null model gives a request with an
  /// empty OpsDatenListe and no ids set.
  /// </summary>
  public static OpsCreateListeRequestV9? Map(OpsCreateListeRequest? opsCreateRequest)
  {
    var res = new OpsCreateListeRequestV9
    {
      OpsDatenListe = new List<OpsDatenDTOV9>()
    };
    if (opsCreateRequest == null) return res;

    res.Id = opsCreateRequest.Id;
    res.VorgangsId = opsCreateRequest.VorgangsId;
    res.MandantOrganisationId = opsCreateRequest.MandantOrganisationId;
    res.TeilnehmerOrganisationId = opsCreateRequest.TeilnehmerOrganisationId;
    // Converts each OPS item inline rather than through a separate overload, so the output has one
    // entry per input entry. OpsDatenListe and its items must be non-null, because the projection
    // reads from every item.
    res.OpsDatenListe = opsCreateRequest.OpsDatenListe.Select(t => new OpsDatenDTOV9
    {
      AnzStationen = t.AnzStationen,
      Id = t.Id,
      Jahr = t.Jahr,
      NameStationen = t.NameStationen,
      OpsKey = t.OpsKey,
      OpsText = t.OpsText
    }).ToList();
    return res;
  }

  /// <summary>
  /// Request direction for event searches. Limit and Offset are passed through without checks or
  /// clamping. For example, Offset 50 with Limit 25 is sent as 50 and 25.
  /// </summary>
  public static EventSearchRequestV9? Map(EventSearchRequest? eventSearchRequest)
  {
    if (eventSearchRequest == null) return null;
    return new EventSearchRequestV9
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
  /// PageInformation goes through the paging overload and may be null. EventDataListe is enumerated
  /// directly, so it must be non-null, and events that map to null are removed.
  /// </summary>
  public static EventDataSearchResponse? Map(EventDataSearchResponseV9? responseV9)
  {
    if (responseV9 == null) return null;

    return new EventDataSearchResponse
    {
      Id = responseV9.Id,
      PageInformation = Map(responseV9.PageInformation),
      EventDataListe = responseV9.EventDataListe.Select(Map).Where(r => r != null).ToList()!
    };
  }

  /// <summary>
  /// EventDat goes through ToDateTime. EventInfoData is enumerated directly, so it must be
  /// non-null, and null entries are filtered out.
  /// </summary>
  private static EventDataResponse? Map(EventDataResponseV9? responseV9)
  {
    if (responseV9 == null) return null;

    return new EventDataResponse
    {
      Id = responseV9.Id,
      Context = responseV9.Context,
      EventDat = responseV9.EventDat.ToDateTime(),
      EventInfoData = responseV9.EventInfoData.Select(Map).Where(d => d != null).ToList()!,
      Loginname = responseV9.Loginname,
      MandantOrganisationId = responseV9.MandantOrganisationId,
      PrincipalId = responseV9.PrincipalId,
      TeilnehmerOrganisationId = responseV9.TeilnehmerOrganisationId
    };
  }

  /// <summary>
  /// Copies the key, value and Id of one event info entry unchanged.
  /// </summary>
  private static EventInfoData? Map(EventInfoDataV9? eventInfoDataV9)
  {
    if (eventInfoDataV9 == null) return null;


    return new EventInfoData
    {
      EventInfoKey = eventInfoDataV9.EventInfoKey,
      EventInfoValue = eventInfoDataV9.EventInfoValue,
      Id = eventInfoDataV9.Id
    };
  }

  /// <summary>
  /// Request direction, from Models.KeyValueDTO to the client KeyValueDTO. The parameter is
  /// declared non-nullable but is still checked: a null input returns an empty collection.
  /// </summary>
  private static ICollection<KeyValueDTO> Map(
    IEnumerable<Models.KeyValueDTO?> keyValueDto)
  {
    if (keyValueDto == null) return new List<KeyValueDTO>();
    return keyValueDto.Select(Map).Where(k => k != null).ToList()!;
  }

  /// <summary>
  /// Copies Key and Value as they are; empty keys and values are passed on unchanged.
  /// </summary>
  private static KeyValueDTO? Map(Models.KeyValueDTO? keyValueDto)
  {
    if (keyValueDto == null) return null;

    return new KeyValueDTO
    {
      Key = keyValueDto.Key,
      Value = keyValueDto.Value
    };
  }

  /// <summary>
  /// Converts a search result row into the same ProcessResponse as the single-process mapper
  /// further down; the field lists of the two must be kept in step. Eleven date fields go through
  /// ToDateTime. Bearbeiter, DocumentList, FristStatus and VariableDaten use their own overloads.
  /// DocumentList and VariableDaten therefore come out as lists that are never null, while an
  /// unknown FristStatus throws.
  /// </summary>
  private static ProcessResponse? Map(LeistungserbringerSearchProcessDTOV9? processCreateV9Async)
  {
    if (processCreateV9Async == null) return null;

    return new ProcessResponse
    {
      AbschlussAm = processCreateV9Async.AbschlussAm.ToDateTime(),
      Aktenzeichen = processCreateV9Async.Aktenzeichen,
      Arztnummer = processCreateV9Async.Arztnummer,
      AufenthaltBis = processCreateV9Async.AufenthaltBis.ToDateTime(),
      AufenthaltVon = processCreateV9Async.AufenthaltVon.ToDateTime(),
      AufnahmenNr = processCreateV9Async.AufnahmenNr,
      Auftragsnummer = processCreateV9Async.Auftragsnummer,
      Bearbeiter = Map(processCreateV9Async.Bearbeiter),
      BearbeitungsStatus = processCreateV9Async.BearbeitungsStatus,
      Bereich = processCreateV9Async.Bereich,
      Betreff = processCreateV9Async.Betreff,
      Createdat = processCreateV9Async.Createdat.ToDateTime(),
      DocumentList = Map(processCreateV9Async.DocumentList),
      EntlassendeFachabteilungKey = processCreateV9Async.EntlassendeFachabteilungKey,
      EntlassendeFachabteilungName = processCreateV9Async.EntlassendeFachabteilungName,
      ExportiertAm = processCreateV9Async.ExportiertAm.ToDateTime(),
      ExterneVorgangsNummer = processCreateV9Async.ExterneVorgangsNummer,
      FreiText = processCreateV9Async.FreiText,
      FristStatus = Map(processCreateV9Async.FristStatus),
      Geburtsdatum = processCreateV9Async.Geburtsdatum.ToDateTime(),
      GesperrtAm = processCreateV9Async.GesperrtAm.ToDateTime(),
      HauptAttributWert = processCreateV9Async.HauptAttributWert,
      Id = processCreateV9Async.Id,
      KasseIkNummer = processCreateV9Async.KasseIkNummer,
      KasseName = processCreateV9Async.KasseName,
      KasseVorgangsNummer = processCreateV9Async.KasseVorgangsNummer,
      KhFallNr = processCreateV9Async.KhFallNr,
      KhIkNummer = processCreateV9Async.KhIkNummer,
      KhIkzAbrechnungsfall = processCreateV9Async.KhIkzAbrechnungsfall,
      KhStandortnummer = processCreateV9Async.KhStandortnummer,
      Kvnr = processCreateV9Async.Kvnr,
      LeIkNummer = processCreateV9Async.LeIkNummer,
      LeOrganisationsId = processCreateV9Async.LeOrganisationsId,
      MandantIk = processCreateV9Async.MandantIk,
      MandantName = processCreateV9Async.MandantName,
      Name = processCreateV9Async.Name,
      OrganisationId = processCreateV9Async.OrganisationId,
      OrganisationName = processCreateV9Async.OrganisationName,
      Ort = processCreateV9Async.Ort,
      Plz = processCreateV9Async.Plz,
      ProzessKzn = processCreateV9Async.ProzessKzn,
      Titel = processCreateV9Async.Titel,
      Updatedat = processCreateV9Async.Updatedat.ToDateTime(),
      Ursprung = processCreateV9Async.Ursprung,
      VariableDaten = Map(processCreateV9Async.VariableDaten),
      VorgangsArt = processCreateV9Async.VorgangsArt,
      VorgangsArtTyp = processCreateV9Async.VorgangsArtTyp,
      VorgangsFristEnde = processCreateV9Async.VorgangsFristEnde.ToDateTime(),
      VorgangsId = processCreateV9Async.VorgangsId,
      VorgangsStatus = processCreateV9Async.VorgangsStatus,
      VorgangsText = processCreateV9Async.VorgangsText,
      VorgangsTyp = processCreateV9Async.VorgangsTyp,
      VorgangsUrsprung = processCreateV9Async.VorgangsUrsprung,
      Vorname = processCreateV9Async.Vorname,
      WiedervorlageBis = processCreateV9Async.WiedervorlageBis.ToDateTime(),
      WiedervorlageVon = processCreateV9Async.WiedervorlageVon.ToDateTime()
    };
  }

  /// <summary>
  /// Shared by both ProcessResponse mappers for DocumentList. A null list becomes empty, and null
  /// results are dropped, so [a, null, b] yields two LeFileDto objects.
  /// </summary>
  private static IList<LeFileDto> Map(IEnumerable<PortalFileDTOV9>? documentList)
  {
    if (documentList == null) return new List<LeFileDto>();
    return documentList.Select(Map).Where(d => d != null).ToList()!;
  }

  /// <summary>
  /// VorgangsListe goes through the process list helper, so the result always has a list.
  /// PageInformation stays null when absent.
  /// </summary>
  public static ProcessSearchResponse? Map(LeistungserbringerProcessSearchResponseV9? processSearchV9Async)
  {
    if (processSearchV9Async == null) return null;

    return new ProcessSearchResponse
    {
      Id = processSearchV9Async.Id,
      PageInformation = Map(processSearchV9Async.PageInformation),
      VorgangsListe = Map(processSearchV9Async.VorgangsListe)
    };
  }

  /// <summary>
  /// Converts each row with the search-DTO ProcessResponse overload. One row with an unrecognised
  /// FristStatus throws, and that exception ends the mapping of the whole list rather than skipping
  /// the row.
  /// </summary>
  private static IList<ProcessResponse> Map(IEnumerable<LeistungserbringerSearchProcessDTOV9>? vorgangsListe)
  {
    if (vorgangsListe == null) return new List<ProcessResponse>();

    return vorgangsListe.Select(Map).Where(v => v != null).ToList()!;
  }

  /// <summary>
  /// IcdListe goes through the list helper and is never null in the result. PageInformation may be
  /// null.
  /// </summary>
  public static IcdSearchResponse? Map(IcdSearchResponseV9? icdSearchV9Async)
  {
    if (icdSearchV9Async == null) return null;

    return new IcdSearchResponse
    {
      IcdListe = Map(icdSearchV9Async.IcdListe),
      Id = icdSearchV9Async.Id,
      PageInformation = Map(icdSearchV9Async.PageInformation)
    };
  }

  /// <summary>
  /// A null input gives an empty list, and null items are removed.
  /// </summary>
  private static IList<IcdDto> Map(IEnumerable<IcdDTOV9?>? icdListe)
  {
    if (icdListe == null) return new List<IcdDto>();

    return icdListe.Select(Map).Where(i => i != null).ToList()!;
  }

  /// <summary>
  /// Copies the key, text and the three ids unchanged.
  /// </summary>
  private static IcdDto? Map(IcdDTOV9? icdDto)
  {
    if (icdDto == null) return null;

    return new IcdDto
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
  /// Converts five dates with ToDateTime: DatumDerAnkuendigung, RueckmeldungBis and the three
  /// Termin dates. The ids are copied directly.
  /// </summary>
  public static BegehungResponse? Map(BegehungResponseV9? begehungGetV9Async)
  {
    if (begehungGetV9Async == null) return null;

    return new BegehungResponse
    {
      DatumDerAnkuendigung = begehungGetV9Async.DatumDerAnkuendigung.ToDateTime(),
      Id = begehungGetV9Async.Id,
      MandantOrganisationId = begehungGetV9Async.MandantOrganisationId,
      RueckmeldungBis = begehungGetV9Async.RueckmeldungBis.ToDateTime(),
      TeilnehmerOrganisationId = begehungGetV9Async.TeilnehmerOrganisationId,
      TerminDreiDat = begehungGetV9Async.TerminDreiDat.ToDateTime(),
      TerminEinsDat = begehungGetV9Async.TerminEinsDat.ToDateTime(),
      TerminZweiDat = begehungGetV9Async.TerminZweiDat.ToDateTime(),
      VorgangsId = begehungGetV9Async.VorgangsId
    };
  }

  /// <summary>
  /// FragenListe comes from the collection helper below, so it is never null. PageInformation may
  /// be null.
  /// </summary>
  public static FragenSearchResponse? Map(FragenSearchResponseV9? fragenSearchV9Async)
  {
    if (fragenSearchV9Async == null) return null;

    return new FragenSearchResponse
    {
      FragenListe = Map(fragenSearchV9Async.FragenListe),
      Id = fragenSearchV9Async.Id,
      PageInformation = Map(fragenSearchV9Async.PageInformation)
    };
  }

  /// <summary>
  /// Shared by the Fragen search and Fragen list mappers. A null input gives an empty list, and
  /// null items are dropped.
  /// </summary>
  private static ICollection<FrageDto> Map(IEnumerable<FrageDTOV9>? frageDto)
  {
    if (frageDto == null) return new List<FrageDto>();

    return frageDto.Select(Map).Where(v => v != null).ToList()!;
  }

  /// <summary>
  /// Copies ten question fields as they are, with no date conversion.
  /// </summary>
  private static FrageDto? Map(FrageDTOV9? frageDto)
  {
    if (frageDto == null) return null;

    return new FrageDto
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
  /// ZeListe goes through the list helper and is never null here, unlike in the ZE wrapper of the
  /// Vdp aggregate, which enumerates the list directly.
  /// </summary>
  public static ZeSearchResponse? Map(ZeSearchResponseV9? zeSearchV9Async)
  {
    if (zeSearchV9Async == null) return null;

    return new ZeSearchResponse
    {
      Id = zeSearchV9Async.Id,
      PageInformation = Map(zeSearchV9Async.PageInformation),
      ZeListe = Map(zeSearchV9Async.ZeListe)
    };
  }

  /// <summary>
  /// A null input gives an empty list, and items that map to null are removed.
  /// </summary>
  private static IList<ZeDto> Map(IEnumerable<ZeDTOV9>? begehungsfallListUpdateV6Async)
  {
    if (begehungsfallListUpdateV6Async == null) return new List<ZeDto>();

    return begehungsfallListUpdateV6Async.Select(Map).Where(v => v != null).ToList()!;
  }

  /// <summary>
  /// Copies the key, text and three ids of one ZE entry unchanged.
  /// </summary>
  private static ZeDto? Map(ZeDTOV9? zeDto)
  {
    if (zeDto == null) return null;

    return new ZeDto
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
  /// GutachterListe comes from the list helper, so it is never null.
  /// </summary>
  public static GutachterResponse? Map(GutachterResponseV9? gutachterSearchV9Async)
  {
    if (gutachterSearchV9Async == null) return null;

    return new GutachterResponse
    {
      Id = gutachterSearchV9Async.Id,
      GutachterListe = Map(gutachterSearchV9Async.GutachterListe)
    };
  }

  /// <summary>
  /// A null input gives an empty list, and null items are skipped.
  /// </summary>
  private static IList<GutachterDto> Map(IEnumerable<GutachterDTOV9?>? gutachterListe)
  {
    if (gutachterListe == null) return new List<GutachterDto>();

    return gutachterListe.Select(Map).Where(v => v != null).ToList()!;
  }

  /// <summary>
  /// Copies the name, first name and the ids unchanged.
  /// </summary>
  private static GutachterDto? Map(GutachterDTOV9? gutachterDto)
  {
    if (gutachterDto == null) return null;
    return new GutachterDto
    {
      Id = gutachterDto.Id,
      MandantOrganisationId = gutachterDto.MandantOrganisationId,
      TeilnehmerOrganisationId = gutachterDto.TeilnehmerOrganisationId,
      VorgangsId = gutachterDto.VorgangsId,
      Name = gutachterDto.Name,
      Vorname = gutachterDto.Vorname
    };
  }

  /// <summary>
  /// Copies all eight contact fields. This is the response-side counterpart of the create-request
  /// overload and has the same set of fields.
  /// </summary>
  public static AnsprechpartnerResponse? Map(AnsprechpartnerResponseV9? ansprechpartnerGetV9Async)
  {
    if (ansprechpartnerGetV9Async == null) return null;

    return new AnsprechpartnerResponse
    {
      Email = ansprechpartnerGetV9Async.Email,
      Fax = ansprechpartnerGetV9Async.Fax,
      Id = ansprechpartnerGetV9Async.Id,
      MandantOrganisationId = ansprechpartnerGetV9Async.MandantOrganisationId,
      Name = ansprechpartnerGetV9Async.Name,
      TeilnehmerOrganisationId = ansprechpartnerGetV9Async.TeilnehmerOrganisationId,
      Telefon = ansprechpartnerGetV9Async.Telefon,
      VorgangsId = ansprechpartnerGetV9Async.VorgangsId
    };
  }

  /// <summary>
  /// Only DatumBeauftragung is converted. Pruefgegenstaende is copied into a new list by ToList,
  /// and a null value becomes an empty list of strings, so the model never holds null there.
  /// </summary>
  public static VdpResponse? Map(VdpResponseV9? processVdpGetV9Async)
  {
    if (processVdpGetV9Async == null) return null;

    return new VdpResponse
    {
      DatumBeauftragung = processVdpGetV9Async.DatumBeauftragung.ToDateTime(),
      Id = processVdpGetV9Async.Id,
      MandantOrganisationId = processVdpGetV9Async.MandantOrganisationId,
      Pruefgegenstaende = processVdpGetV9Async.Pruefgegenstaende?.ToList() ?? new List<string>(),
      PruefungOrt = processVdpGetV9Async.PruefungOrt,
      TeilnehmerOrganisationId = processVdpGetV9Async.TeilnehmerOrganisationId,
      VorgangsId = processVdpGetV9Async.VorgangsId
    };
  }

  /// <summary>
  /// Converts DatumEmit and DatumPruefung with ToDateTime; the remaining texts and ids are copied
  /// directly.
  /// </summary>
  public static EmitResponse? Map(EmitResponseV9? processEmitGetV9Async)
  {
    if (processEmitGetV9Async == null) return null;

    return new EmitResponse
    {
      Beurteilung = processEmitGetV9Async.Beurteilung,
      DatumEmit = processEmitGetV9Async.DatumEmit.ToDateTime(),
      DatumPruefung = processEmitGetV9Async.DatumPruefung.ToDateTime(),
      Id = processEmitGetV9Async.Id,
      MandantOrganisationId = processEmitGetV9Async.MandantOrganisationId,
      PruefungOrt = processEmitGetV9Async.PruefungOrt,
      Sachverhalt = processEmitGetV9Async.Sachverhalt,
      TeilnehmerOrganisationId = processEmitGetV9Async.TeilnehmerOrganisationId,
      VorgangsId = processEmitGetV9Async.VorgangsId
    };
  }

  /// <summary>
  /// Assembles the Emit aggregate from five parts, each converted by its matching overload. A
  /// missing part stays null.
  /// </summary>
  public static EmitProcessGetResponse? Map(EmitProcessGetResponseV9? processAggregateEmitGetV9Async)
  {
    if (processAggregateEmitGetV9Async == null) return null;

    return new EmitProcessGetResponse
    {
      AnsprechpartnerData = Map(processAggregateEmitGetV9Async.AnsprechpartnerData),
      EmitData = Map(processAggregateEmitGetV9Async.EmitData),
      FragenData = Map(processAggregateEmitGetV9Async.FragenData),
      GutachterData = Map(processAggregateEmitGetV9Async.GutachterData),
      Id = processAggregateEmitGetV9Async.Id,
      LeistungserbringerProcessData = Map(processAggregateEmitGetV9Async.LeistungserbringerProcessData)
    };
  }

  /// <summary>
  /// Carries the contact, the document request list and the Leistungserbringer part. Each is
  /// converted by its own overload, and a missing part stays null.
  /// </summary>
  public static AnforderungProcessGetResponse? Map(AnforderungProcessGetResponseV9? responseV9)
  {
    if (responseV9 == null) return null;

    return new AnforderungProcessGetResponse
    {
      Id = responseV9.Id,
      AnsprechpartnerData = Map(responseV9.AnsprechpartnerData),
      DocumentRequestData = Map(responseV9.DocumentRequestData),
      LeistungserbringerProcessData = Map(responseV9.LeistungserbringerProcessData)
    };
  }


  /// <summary>
  /// DocumentRequestListe goes through the list helper, so the wrapper's list is never null even
  /// when the client sent none.
  /// </summary>
  private static DocumentRequestListResponse? Map(DocumentRequestListResponseV9? responseV9)
  {
    if (responseV9 == null) return null;

    return new DocumentRequestListResponse
    {
      Id = responseV9.Id,
      DocumentRequestListe = Map(responseV9.DocumentRequestListe)
    };
  }

  /// <summary>
  /// Public single-process counterpart of the search-row mapper above, with an identical field
  /// list. Both must be changed together, or processes will look different depending on whether
  /// they came from a search or a direct fetch.
  /// </summary>
  public static ProcessResponse? Map(LeistungserbringerProcessResponseV9? processCreateV9Async)
  {
    if (processCreateV9Async == null) return null;

    return new ProcessResponse
    {
      AbschlussAm = processCreateV9Async.AbschlussAm.ToDateTime(),
      Aktenzeichen = processCreateV9Async.Aktenzeichen,
      Arztnummer = processCreateV9Async.Arztnummer,
      AufenthaltBis = processCreateV9Async.AufenthaltBis.ToDateTime(),
      AufenthaltVon = processCreateV9Async.AufenthaltVon.ToDateTime(),
      AufnahmenNr = processCreateV9Async.AufnahmenNr,
      Auftragsnummer = processCreateV9Async.Auftragsnummer,
      Bearbeiter = Map(processCreateV9Async.Bearbeiter),
      BearbeitungsStatus = processCreateV9Async.BearbeitungsStatus,
      Bereich = processCreateV9Async.Bereich,
      Betreff = processCreateV9Async.Betreff,
      Createdat = processCreateV9Async.Createdat.ToDateTime(),
      DocumentList = Map(processCreateV9Async.DocumentList),
      EntlassendeFachabteilungKey = processCreateV9Async.EntlassendeFachabteilungKey,
      EntlassendeFachabteilungName = processCreateV9Async.EntlassendeFachabteilungName,
      ExportiertAm = processCreateV9Async.ExportiertAm.ToDateTime(),
      ExterneVorgangsNummer = processCreateV9Async.ExterneVorgangsNummer,
      FreiText = processCreateV9Async.FreiText,
      FristStatus = Map(processCreateV9Async.FristStatus),
      Geburtsdatum = processCreateV9Async.Geburtsdatum.ToDateTime(),
      GesperrtAm = processCreateV9Async.GesperrtAm.ToDateTime(),
      HauptAttributWert = processCreateV9Async.HauptAttributWert,
      Id = processCreateV9Async.Id,
      KasseIkNummer = processCreateV9Async.KasseIkNummer,
      KasseName = processCreateV9Async.KasseName,
      KasseVorgangsNummer = processCreateV9Async.KasseVorgangsNummer,
      KhFallNr = processCreateV9Async.KhFallNr,
      KhIkNummer = processCreateV9Async.KhIkNummer,
      KhIkzAbrechnungsfall = processCreateV9Async.KhIkzAbrechnungsfall,
      KhStandortnummer = processCreateV9Async.KhStandortnummer,
      Kvnr = processCreateV9Async.Kvnr,
      LeIkNummer = processCreateV9Async.LeIkNummer,
      LeOrganisationsId = processCreateV9Async.LeOrganisationsId,
      MandantIk = processCreateV9Async.MandantIk,
      MandantName = processCreateV9Async.MandantName,
      Name = processCreateV9Async.Name,
      OrganisationId = processCreateV9Async.OrganisationId,
      OrganisationName = processCreateV9Async.OrganisationName,
      Ort = processCreateV9Async.Ort,
      Plz = processCreateV9Async.Plz,
      ProzessKzn = processCreateV9Async.ProzessKzn,
      Titel = processCreateV9Async.Titel,
      Updatedat = processCreateV9Async.Updatedat.ToDateTime(),
      Ursprung = processCreateV9Async.Ursprung,
      VariableDaten = Map(processCreateV9Async.VariableDaten),
      VorgangsArt = processCreateV9Async.VorgangsArt,
      VorgangsArtTyp = processCreateV9Async.VorgangsArtTyp,
      VorgangsFristEnde = processCreateV9Async.VorgangsFristEnde.ToDateTime(),
      VorgangsId = processCreateV9Async.VorgangsId,
      VorgangsStatus = processCreateV9Async.VorgangsStatus,
      VorgangsText = processCreateV9Async.VorgangsText,
      VorgangsTyp = processCreateV9Async.VorgangsTyp,
      VorgangsUrsprung = processCreateV9Async.VorgangsUrsprung,
      Vorname = processCreateV9Async.Vorname,
      WiedervorlageBis = processCreateV9Async.WiedervorlageBis.ToDateTime(),
      WiedervorlageVon = processCreateV9Async.WiedervorlageVon.ToDateTime()
    };
  }

  /// <summary>
  /// FragenListe goes through the shared collection helper, so it is never null. The Id of the
  /// wrapper is copied as well.
  /// </summary>
  private static FragenListResponse? Map(FragenListResponseV9? processAggregateEmitGetV9Async)
  {
    if (processAggregateEmitGetV9Async == null) return null;

    return new FragenListResponse
    {
      FragenListe = Map(processAggregateEmitGetV9Async.FragenListe),
      Id = processAggregateEmitGetV9Async.Id
    };
  }

  /// <summary>
  /// DocumentRequestListe goes through the list helper and is never null. PageInformation may be
  /// null.
  /// </summary>
  public static DocumentRequestSearchResponse? Map(DocumentRequestSearchResponseV9? documentRequestSearchV9Async)
  {
    if (documentRequestSearchV9Async == null) return null;

    return new DocumentRequestSearchResponse
    {
      Id = documentRequestSearchV9Async.Id,
      DocumentRequestListe = Map(documentRequestSearchV9Async.DocumentRequestListe),
      PageInformation = Map(documentRequestSearchV9Async.PageInformation)
    };
  }

  /// <summary>
  /// Shared by the document request search and list mappers. A null input gives an empty list, and
  /// null items are removed.
  /// </summary>
  private static IList<DocumentRequestDto> Map(IEnumerable<DocumentRequestDTOV9>? documentRequestListe)
  {
    if (documentRequestListe == null) return new List<DocumentRequestDto>();

    return documentRequestListe.Select(Map).Where(v => v != null).ToList()!;
  }

  /// <summary>
  /// Copies thirteen fields, including the class, type and event codes with their texts, without
  /// any conversion.
  /// </summary>
  private static DocumentRequestDto? Map(DocumentRequestDTOV9? documentRequestDto)
  {
    if (documentRequestDto == null) return null;

    return new DocumentRequestDto
    {
      DocumentType = documentRequestDto.DocumentType,
      Erlaeuterung = documentRequestDto.Erlaeuterung,
      Id = documentRequestDto.Id,
      MandantOrganisationId = documentRequestDto.MandantOrganisationId,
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
  /// OpsListe goes through the list helper below, so it is never null. PageInformation may be null.
  /// </summary>
  public static OpsSearchResponse? Map(OpsSearchResponseV9? opsSearchV9Async)
  {
    if (opsSearchV9Async == null) return null;

    return new OpsSearchResponse
    {
      Id = opsSearchV9Async.Id,

      OpsListe = Map(opsSearchV9Async.OpsListe),
      PageInformation = Map(opsSearchV9Async.PageInformation)
    };
  }

  /// <summary>
  /// The client's VdpListe becomes VdpList here. It goes through the Vdp list helper, so it is
  /// never null.
  /// </summary>
  public static VdpSearchResponse? Map(VdpSearchResponseV9? vdpSearchV9Async)
  {
    if (vdpSearchV9Async == null) return null;

    return new VdpSearchResponse
    {
      Id = vdpSearchV9Async.Id,
      VdpList = Map(vdpSearchV9Async.VdpListe),
      PageInformation = Map(vdpSearchV9Async.PageInformation)
    };
  }

  /// <summary>
  /// A null input gives an empty list, and null items are dropped.
  /// </summary>
  private static IList<OpsDto> Map(IEnumerable<OpsDTOV9>? opsListe)
  {
    if (opsListe == null) return new List<OpsDto>();

    return opsListe.Select(Map).Where(v => v != null).ToList()!;
  }

  /// <summary>
  /// Converts each item with the VdpDTOV9 overload also used by the Vdp list wrapper, so search
  /// results and aggregate data share one item shape.
  /// </summary>
  private static IList<VdpDto> Map(IEnumerable<VdpDTOV9>? vdpListe)
  {
    if (vdpListe == null) return new List<VdpDto>();

    return vdpListe.Select(Map).Where(v => v != null).ToList()!;
  }

  /// <summary>
  /// Copies the key, text and three ids of one OPS entry unchanged.
  /// </summary>
  private static OpsDto? Map(OpsDTOV9? opsDto)
  {
    if (opsDto == null) return null;

    return new OpsDto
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
