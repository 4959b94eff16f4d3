/*
 * Converts between the v6 Elveria API client's request and response types and the library's own
 * Models types, with one overloaded static Map for each pair. Responses returned by the client
 * become Models objects, and request Models become client requests before they are sent. The
 * compiler picks the overload from the argument's static type, so nested objects are mapped by
 * calling Map again, and Select(Map) picks the element overload from the element type. No state is
 * kept, so the methods can be called in any order. Most date fields pass through ToDateTime, and
 * null handling differs from overload to overload.
 */
namespace Torrador.CaldaVex.Elveria.Lib.API.v6.Mapper;

/// <summary>
/// The class has no fields, and every method builds a new target object from its argument. All
/// converters share the name Map. Adding an overload whose parameter type overlaps an existing one
/// can make method-group calls such as Select(Map) ambiguous, and then the class no longer
/// compiles.
/// </summary>
public static class ElveriaApiMapper
{
    #region SystemHealth
    /// <summary>
    /// Builds the health model. Date goes through ToDateTime and ResponseStatus through the private
    /// enum overload below, so an unrecognised status gives a null ResponseStatus instead of an
    /// exception. The dto itself is not null-checked, so a null argument throws
    /// NullReferenceException.
    /// </summary>
    public static Models.SystemHealthResponse Map(HealthDTO dto)
    {
        return new Models.SystemHealthResponse()
        {
            Date = dto.Date.ToDateTime(),
            ResponseStatus = Map(dto.ResponseStatus)
        };
    }

    /// <summary>
    /// Maps the two known statuses by name. Null and any other value fall to the discard arm and
    /// give null. The FristStatus mapper further down throws on unknown values instead. Example:
    /// ERROR becomes ERROR, and an unlisted value becomes null.
    /// </summary>
    private static Models.Enums.SystemHealthResponseStatus? Map(HealthDTOResponseStatus? dtoResponseStatus)
    {
        return dtoResponseStatus switch
        {
            HealthDTOResponseStatus.SUCCESS => Models.Enums.SystemHealthResponseStatus.SUCCESS,
            HealthDTOResponseStatus.ERROR => Models.Enums.SystemHealthResponseStatus.ERROR,
            _ => null
        };
    }
    #endregion


    #region File
    /// <summary>
    /// A null response returns null instead of throwing. Otherwise status code, headers, stream,
    /// client and response are passed by position to the Models.FileResponse constructor, so this
    /// argument order must match that constructor's parameter order.
    /// </summary>
    public static Models.FileResponse Map(FileResponse dto)
    {
        return dto == null ? null : new(dto.StatusCode, dto.Headers, dto.Stream, dto.Client, dto.Response);
    }

    /// <summary>
    /// Outbound direction: wraps an upload model in the client's FileParameter using its data, file
    /// name and content type. There is no null check, so a null uploadFile throws on the first
    /// property access.
    /// </summary>
    public static FileParameter Map(Models.FileParameter uploadFile)
    {
        return new FileParameter(uploadFile.Data, uploadFile.FileName, uploadFile.ContentType);
    }
    #endregion

    #region LeFileDto
    /// <summary>
    /// Copies a client file record field by field. ArchiviertAm, ExportTime, QuittiertAm and
    /// CreateDat go through ToDateTime, and the client's Filelocation is written to FileLocation.
    /// Unlike the PortalFileDTO mapper further down, this one also copies TypeCode and
    /// TypeCodeText. It is also reached through the null-safe LeFileDTO list overload.
    /// </summary>
    public static Models.LeFileDto Map(LeFileDTO leFileDto)
    {
        return new() {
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
    #endregion

    #region License
    /// <summary>
    /// Copies the license upload result one to one. Only Ablaufdatum, ErneuerungsFrist and
    /// ErstelltAm are converted, with ToDateTime. Identifiers, checksum and license data are
    /// assigned as they arrive, and a null argument throws.
    /// </summary>
    public static Models.LicenseUploadResponseDto Map(LicenseUploadResponseDTO licenseUploadResponseDto)
    {
        return new()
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
            Md5Checksumme = licenseUploadResponseDto.Md5Checksumme,
        };
    }
    #endregion

    #region Organisation
    /// <summary>
    /// Maps an organisation search. The organisation list and the paging block go through the
    /// overloads below, and neither is null-checked, so a null in either makes the whole mapping
    /// throw.
    /// </summary>
    public static Models.OrganisationSearchResponse Map(OrganisationSearchResponse organisationSearchResponse)
    {
        return new()
        {
            Id = organisationSearchResponse.Id,
            OrganisationsDatenListe = Map(organisationSearchResponse.OrganisationsDatenListe),
            PageInformation = Map(organisationSearchResponse.PageInformation)
        };
    }

    /// <summary>
    /// Paging mapper shared by every search response here: organisations, processes, ICD,
    /// questions, ZE, document requests and OPS. Offset and both counts are copied unchanged, so a
    /// page with CurrentOffset 20 and DataMaxCount 57 arrives in the model with the same numbers.
    /// </summary>
    private static Models.PagingDto Map(PagingDTO pagingDto)
    {
        return new()
        {
            CurrentOffset = pagingDto.CurrentOffset,
            DataMaxCount = pagingDto.DataMaxCount,
            FilteredDataMaxCount = pagingDto.FilteredDataMaxCount,
            Id = pagingDto.Id,
        };
    }

    /// <summary>
    /// Enumerable.Select throws ArgumentNullException on a null source, so a null organisation list
    /// fails the search mapping. An empty list gives an empty list, and the order is kept.
    /// </summary>
    private static IList<Models.OrganisationLeDataDto> Map(IEnumerable<OrganisationLeDataDTO> licenseUploadResponseDto)
    {
        return licenseUploadResponseDto.Select(Map).ToList();
    }

    /// <summary>
    /// Maps one organisation and recurses into its doctor list and its attribute list through the
    /// IEnumerable overloads below. Both lists must be non-null, because neither overload guards
    /// against null.
    /// </summary>
    private static Models.OrganisationLeDataDto Map(OrganisationLeDataDTO licenseUploadResponseDto)
    {
        return new()
        {
            HauptIkNr = licenseUploadResponseDto.HauptIkNr,
            Hausnummer = licenseUploadResponseDto.Hausnummer,
            Iban = licenseUploadResponseDto.Iban,
            Id = licenseUploadResponseDto.Id,
            Kuerzel = licenseUploadResponseDto.Kuerzel,
            Land = licenseUploadResponseDto.Land,
            LeOrganisationArztListe = Map(licenseUploadResponseDto.LeOrganisationArztListe),
            Name = licenseUploadResponseDto.Name,
            NamensZusatz = licenseUploadResponseDto.NamensZusatz,
            OrganisationAttribute = Map(licenseUploadResponseDto.OrganisationAttribute),
            Ort = licenseUploadResponseDto.Ort,
            Plz = licenseUploadResponseDto.Plz,
            Postfach = licenseUploadResponseDto.Postfach,
            ReadOnly = licenseUploadResponseDto.ReadOnly,
            StammTenantNummer = licenseUploadResponseDto.StammTenantNummer,
            Status = licenseUploadResponseDto.Status,
            Strasse = licenseUploadResponseDto.Strasse,
            Telefonnummer = licenseUploadResponseDto.Telefonnummer,
        };
    }

    /// <summary>
    /// Same pattern as the other list overloads: each attribute goes through the single-item
    /// mapper, and a null list throws ArgumentNullException.
    /// </summary>
    private static IList<Models.OrganisationAttributeDto> Map(IEnumerable<OrganisationAttributeDTO> organisationAttributeDto)
    {
        return organisationAttributeDto.Select(Map).ToList();
    }

    /// <summary>
    /// Carries only the id and the IK number. The source property is spelled Iknummer and the
    /// target IkNummer, so renaming either side needs this line changed.
    /// </summary>
    private static Models.OrganisationAttributeDto Map(OrganisationAttributeDTO organisationAttributeDto)
    {
        return new()
        {
            Id = organisationAttributeDto.Id,
            IkNummer = organisationAttributeDto.Iknummer
        };
    }

    /// <summary>
    /// Maps an organisation's doctor entries. Unlike the KeyValue and LeFileDTO list overloads, it
    /// has no null guard, so a missing list throws instead of giving an empty one.
    /// </summary>
    private static IList<Models.LeOrganisationArztDto> Map(IEnumerable<LeOrganisationArztDTO> licenseUploadResponseDto)
    {
        return licenseUploadResponseDto.Select(Map).ToList();
    }

    /// <summary>
    /// Only ErstelltAm is converted, with ToDateTime. Arztnummer, ErstelltVon and Id are copied as
    /// they are.
    /// </summary>
    private static Models.LeOrganisationArztDto Map(LeOrganisationArztDTO licenseUploadResponseDto)
    {
        return new()
        {
            Arztnummer = licenseUploadResponseDto.Arztnummer,
            ErstelltAm = licenseUploadResponseDto.ErstelltAm.ToDateTime(),
            ErstelltVon = licenseUploadResponseDto.ErstelltVon,
            Id = licenseUploadResponseDto.Id,
        };
    }
    #endregion

    #region Process

    /// <summary>
    /// Outbound check-in request. It copies only Betreff, ExterneVorgangsNummer, VorgangsArt,
    /// VorgangsId and VorgangsText, so no other property of the model reaches the client request.
    /// </summary>
    public static ProcessCheckInRequest Map(Models.ProcessCheckInRequest processCheckInRequest)
    {
        return new ProcessCheckInRequest()
        {
            Betreff = processCheckInRequest.Betreff,
            ExterneVorgangsNummer = processCheckInRequest.ExterneVorgangsNummer,
            VorgangsArt = processCheckInRequest.VorgangsArt,
            VorgangsId = processCheckInRequest.VorgangsId,
            VorgangsText = processCheckInRequest.VorgangsText,
        };
    }

    /// <summary>
    /// Maps a full process record into Models.ProcessResponse. All date fields go through
    /// ToDateTime. Bearbeiter is null-checked here before the UserMetaDataDTO overload is called,
    /// and that overload also returns null for null. FristStatus uses the enum mapper that throws
    /// on unlisted values, so one such status fails the whole record. The process search also uses
    /// this method for each entry of its list.
    /// </summary>
    public static Models.ProcessResponse Map(ProcessResponse processCheckinV6Async)
    {
        return new Models.ProcessResponse()
        {
            AbschlussAm = processCheckinV6Async.AbschlussAm.ToDateTime(),
            Aktenzeichen = processCheckinV6Async.Aktenzeichen,
            Arztnummer = processCheckinV6Async.Arztnummer,
            AufenthaltBis = processCheckinV6Async.AufenthaltBis.ToDateTime(),
            AufenthaltVon = processCheckinV6Async.AufenthaltVon.ToDateTime(),
            AufnahmenNr = processCheckinV6Async.AufnahmenNr,
            Auftragsnummer = processCheckinV6Async.Auftragsnummer,
            Bearbeiter = processCheckinV6Async.Bearbeiter == null ? null : Map(processCheckinV6Async.Bearbeiter),
            BearbeitungsStatus = processCheckinV6Async.BearbeitungsStatus,
            Bereich = processCheckinV6Async.Bereich,
            Betreff = processCheckinV6Async.Betreff,
            Createdat = processCheckinV6Async.Createdat.ToDateTime(),
            DocumentList = Map(processCheckinV6Async.DocumentList),
            EntlassendeFachabteilungKey = processCheckinV6Async.EntlassendeFachabteilungKey,
            EntlassendeFachabteilungName = processCheckinV6Async.EntlassendeFachabteilungName,
            ExportiertAm = processCheckinV6Async.ExportiertAm.ToDateTime(),
            ExterneVorgangsNummer = processCheckinV6Async.ExterneVorgangsNummer,
            FreiText = processCheckinV6Async.FreiText,
            FristStatus = Map(processCheckinV6Async.FristStatus),
            Geburtsdatum = processCheckinV6Async.Geburtsdatum.ToDateTime(),
            GesperrtAm = processCheckinV6Async.GesperrtAm.ToDateTime(),
            HauptAttributWert = processCheckinV6Async.HauptAttributWert,
            Id = processCheckinV6Async.Id,
            KasseIkNummer = processCheckinV6Async.KasseIkNummer,
            KasseName = processCheckinV6Async.KasseName,
            KasseVorgangsNummer = processCheckinV6Async.KasseVorgangsNummer,
            KhFallNr = processCheckinV6Async.KhFallNr,
            KhIkNummer = processCheckinV6Async.KhIkNummer,
            KhIkzAbrechnungsfall = processCheckinV6Async.KhIkzAbrechnungsfall,
            KhStandortnummer = processCheckinV6Async.KhStandortnummer,
            Kvnr = processCheckinV6Async.Kvnr,
            LeIkNummer = processCheckinV6Async.LeIkNummer,
            LeOrganisationsId = processCheckinV6Async.LeOrganisationsId,
            MandantIk = processCheckinV6Async.MandantIk,
            MandantName = processCheckinV6Async.MandantName,
            Name = processCheckinV6Async.Name,
            OrganisationId = processCheckinV6Async.OrganisationId,
            OrganisationName = processCheckinV6Async.OrganisationName,
            Ort = processCheckinV6Async.Ort,
            Plz = processCheckinV6Async.Plz,
            ProzessKzn = processCheckinV6Async.ProzessKzn,
            Titel = processCheckinV6Async.Titel,
            Updatedat = processCheckinV6Async.Updatedat.ToDateTime(),
            Ursprung = processCheckinV6Async.Ursprung,
            VariableDaten = Map(processCheckinV6Async.VariableDaten),
            VorgangsArt = processCheckinV6Async.VorgangsArt,
            VorgangsArtTyp = processCheckinV6Async.VorgangsArtTyp,
            VorgangsFristEnde = processCheckinV6Async.VorgangsFristEnde.ToDateTime(),
            VorgangsId = processCheckinV6Async.VorgangsId,
            VorgangsStatus = processCheckinV6Async.VorgangsStatus,
            VorgangsText = processCheckinV6Async.VorgangsText,
            VorgangsTyp = processCheckinV6Async.VorgangsTyp,
            VorgangsUrsprung = processCheckinV6Async.VorgangsUrsprung,
            Vorname = processCheckinV6Async.Vorname,
            WiedervorlageBis = processCheckinV6Async.WiedervorlageBis.ToDateTime(),
            WiedervorlageVon = processCheckinV6Async.WiedervorlageVon.ToDateTime(),
        };
    }

    /// <summary>
    /// Returns an empty list instead of null when the source is missing, so the model gets a
    /// collection either way. Example: null gives 0 entries, and three pairs give three
    /// Models.KeyValueDTO in the same order.
    /// </summary>
    private static IList<Models.KeyValueDTO> Map(IEnumerable<KeyValueDTO> variableDaten)
    {
        return variableDaten == null ? new List<Models.KeyValueDTO>() : variableDaten.Select(Map).ToList();
    }

    /// <summary>
    /// Copies key and value one to one. There is no duplicate-key check, so repeated keys stay
    /// separate entries, unlike the dictionary built in the config mapper.
    /// </summary>
    private static Models.KeyValueDTO Map(KeyValueDTO keyValueDto)
    {
        return new()
        {
            Key = keyValueDto.Key,
            Value = keyValueDto.Value,
        };
    }

    /// <summary>
    /// Null gives an empty list. Otherwise each file goes through the LeFileDTO mapper, which keeps
    /// TypeCode and TypeCodeText.
    /// </summary>
    private static IList<Models.LeFileDto> Map(IEnumerable<LeFileDTO> documentList)
    {
        return documentList == null ? new List<Models.LeFileDto>() : documentList.Select(Map).ToList();
    }

    /// <summary>
    /// Five named deadline states map to the model states of the same name. Any other value throws
    /// ArgumentOutOfRangeException carrying that value, which aborts the mapping of the surrounding
    /// process. A state added to the client enum must get an arm here, or responses carrying it
    /// will throw.
    /// </summary>
    private static Models.Enums.ProcessResponseFristStatus? Map(LeistungserbringerProcessResponseFristStatus? fristStatus)
    {
        // The early return is needed because null would otherwise reach the discard arm and throw
        // instead of leaving FristStatus empty.
        if (fristStatus == null)
        {
            return null;
        }

        return fristStatus switch
        {
            LeistungserbringerProcessResponseFristStatus.OFFEN => Models.Enums.ProcessResponseFristStatus.OFFEN,
            LeistungserbringerProcessResponseFristStatus.FRIST_UEBERSCHRITTEN =>
                Models.Enums.ProcessResponseFristStatus.FRIST_UEBERSCHRITTEN,
            LeistungserbringerProcessResponseFristStatus.DELETED => Models.Enums.ProcessResponseFristStatus.DELETED,
            LeistungserbringerProcessResponseFristStatus.ERLEDIGT => Models.Enums.ProcessResponseFristStatus.ERLEDIGT,
            LeistungserbringerProcessResponseFristStatus.GEFAEHRDET =>
                Models.Enums.ProcessResponseFristStatus.GEFAEHRDET,
            _ => throw new ArgumentOutOfRangeException(nameof(fristStatus), fristStatus, null)
        };
    }

    /// <summary>
    /// Null input gives null, so a process without an editor keeps a null Bearbeiter. Otherwise Id,
    /// Name and Vorname are copied.
    /// </summary>
    private static Models.UserMetaDataDto Map(UserMetaDataDTO bearbeiter)
    {
        if (bearbeiter == null)
            return null;
        return new Models.UserMetaDataDto()
        {
            Id = bearbeiter.Id,
            Name = bearbeiter.Name,
            Vorname = bearbeiter.Vorname,
        };
    }

    #endregion

    #region Antwort

    /// <summary>
    /// Outbound answer update covering three appointments, each with a date, a reason and a result.
    /// The six date fields pass through ToDateTime even in this outbound direction, whereas the
    /// create-answer mapper assigns its dates directly.
    /// </summary>
    public static AntwortUpdateRequest Map(Models.AntwortUpdateRequest antwortUpdateRequest)
    {
        return new AntwortUpdateRequest()
        {
            Ablehnungsgrund = antwortUpdateRequest.Ablehnungsgrund,
            AntwortTerminDreiBegruendung = antwortUpdateRequest.AntwortTerminDreiBegruendung,
            AntwortTerminDreiDat = antwortUpdateRequest.AntwortTerminDreiDat.ToDateTime(),
            AntwortTerminEinsBegruendung = antwortUpdateRequest.AntwortTerminEinsBegruendung,
            AntwortTerminEinsDat = antwortUpdateRequest.AntwortTerminEinsDat.ToDateTime(),
            AntwortTerminZweiBegruendung = antwortUpdateRequest.AntwortTerminZweiBegruendung,
            AntwortTerminZweiDat = antwortUpdateRequest.AntwortTerminZweiDat.ToDateTime(),
            ErgebnisTerminDrei = antwortUpdateRequest.ErgebnisTerminDrei,
            ErgebnisTerminEins = antwortUpdateRequest.ErgebnisTerminEins,
            ErgebnisTerminZwei = antwortUpdateRequest.ErgebnisTerminZwei,
            Id = antwortUpdateRequest.Id,
            MandantOrganisationId = antwortUpdateRequest.MandantOrganisationId,
            TeilnehmerOrganisationId = antwortUpdateRequest.TeilnehmerOrganisationId,
            TerminDreiDat = antwortUpdateRequest.TerminDreiDat.ToDateTime(),
            TerminEinsDat = antwortUpdateRequest.TerminEinsDat.ToDateTime(),
            TerminZweiDat = antwortUpdateRequest.TerminZweiDat.ToDateTime(),
            VorgangsId = antwortUpdateRequest.VorgangsId,
        };
    }

    /// <summary>
    /// Inbound mirror of the update mapper, with the same seventeen fields and the same six
    /// ToDateTime conversions. A field added to one direction must also be added to the other for
    /// values to round-trip.
    /// </summary>
    public static Models.AntwortResponse Map(AntwortResponse antwortUpdateV6Async)
    {
        return new Models.AntwortResponse()
        {
            Ablehnungsgrund = antwortUpdateV6Async.Ablehnungsgrund,
            AntwortTerminDreiBegruendung = antwortUpdateV6Async.AntwortTerminDreiBegruendung,
            AntwortTerminDreiDat = antwortUpdateV6Async.AntwortTerminDreiDat.ToDateTime(),
            AntwortTerminEinsBegruendung = antwortUpdateV6Async.AntwortTerminEinsBegruendung,
            AntwortTerminEinsDat = antwortUpdateV6Async.AntwortTerminEinsDat.ToDateTime(),
            AntwortTerminZweiBegruendung = antwortUpdateV6Async.AntwortTerminZweiBegruendung,
            AntwortTerminZweiDat = antwortUpdateV6Async.AntwortTerminZweiDat.ToDateTime(),
            ErgebnisTerminDrei = antwortUpdateV6Async.ErgebnisTerminDrei,
            ErgebnisTerminEins = antwortUpdateV6Async.ErgebnisTerminEins,
            ErgebnisTerminZwei = antwortUpdateV6Async.ErgebnisTerminZwei,
            Id = antwortUpdateV6Async.Id,
            MandantOrganisationId = antwortUpdateV6Async.MandantOrganisationId,
            TeilnehmerOrganisationId = antwortUpdateV6Async.TeilnehmerOrganisationId,
            TerminDreiDat = antwortUpdateV6Async.TerminDreiDat.ToDateTime(),
            TerminEinsDat = antwortUpdateV6Async.TerminEinsDat.ToDateTime(),
            TerminZweiDat = antwortUpdateV6Async.TerminZweiDat.ToDateTime(),
            VorgangsId = antwortUpdateV6Async.VorgangsId,
        };
    }
    #endregion

    #region Config

    /// <summary>
    /// Rebuilds the config entries as a new Dictionary. If Entrys is null, the model gets an empty
    /// dictionary instead of null.
    /// </summary>
    public static Models.ConfigContainer Map(ConfigContainer configGetV6Async)
    {
        var entrys = new Dictionary<string, string>();
        if (configGetV6Async.Entrys != null)
        {
            foreach (var entry in configGetV6Async.Entrys)
            {
                // Add is used rather than the indexer, so a duplicate key throws ArgumentException
                // and a null key throws ArgumentNullException, and one bad entry fails the whole
                // config. Example: ("a","1") followed by ("a","2") throws on the second entry
                // instead of keeping "2".
                entrys.Add(entry.Key, entry.Value);
            }
        }

        return new Models.ConfigContainer()
        {
            Id = configGetV6Async.Id,
            Module = configGetV6Async.Module,
            Name = configGetV6Async.Name,
            Entrys = entrys
        };
    }
    #endregion
    #region Begehung
    /// <summary>
    /// Outbound list update for inspection cases. Each case goes through the
    /// Models.BegehungsfallDatenDTO overloads, while MandantOrganisationId,
    /// TeilnehmerOrganisationId and VorgangsId appear once at list level. The list is not
    /// null-checked, so a null list throws ArgumentNullException.
    /// </summary>
    public static BegehungsfallListeUpdateRequest Map(Models.BegehungsfallListeUpdateRequest begehungsfallListeUpdateRequest)
    {
        return new()
        {
            BegehungsfallDatenListe = Map(begehungsfallListeUpdateRequest.BegehungsfallDatenListe),
            Id = begehungsfallListeUpdateRequest.Id,
            MandantOrganisationId = begehungsfallListeUpdateRequest.MandantOrganisationId,
            TeilnehmerOrganisationId = begehungsfallListeUpdateRequest.TeilnehmerOrganisationId,
            VorgangsId = begehungsfallListeUpdateRequest.VorgangsId,
        };
    }

    /// <summary>
    /// Projects each model case to a client BegehungsfallDatenDTO. The result is typed ICollection
    /// to match the request property it fills.
    /// </summary>
    private static ICollection<BegehungsfallDatenDTO> Map(IEnumerable<Models.BegehungsfallDatenDTO> begehungsfallListeUpdateRequest)
    {
        return begehungsfallListeUpdateRequest.Select(Map).ToList();
    }

    /// <summary>
    /// Copies ten per-case fields. The client item has no organisation or process ids of its own;
    /// those travel only on the enclosing list request.
    /// </summary>
    private static BegehungsfallDatenDTO Map(Models.BegehungsfallDatenDTO begehungsfallDatenDto)
    {
        return new BegehungsfallDatenDTO()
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
            Vorgangsnummer = begehungsfallDatenDto.Vorgangsnummer,
        };
    }

    /// <summary>
    /// Inbound result of a list update. BegehungsfallListe goes through the BegehungsfallDTO list
    /// overload, which the search response below also uses.
    /// </summary>
    public static Models.BegehungsfallResponse Map(BegehungsfallResponse begehungsfallListUpdateV6Async)
    {
        return new Models.BegehungsfallResponse()
        {
            BegehungsfallListe = Map(begehungsfallListUpdateV6Async.BegehungsfallListe),
            Id = begehungsfallListUpdateV6Async.Id,
        };
    }

    /// <summary>
    /// No null guard: a null case list throws ArgumentNullException, and an empty list gives an
    /// empty list.
    /// </summary>
    private static IList<Models.BegehungsfallDto> Map(IEnumerable<BegehungsfallDTO> begehungsfallListUpdateV6Async)
    {
        return begehungsfallListUpdateV6Async.Select(Map).ToList();
    }

    /// <summary>
    /// Public, unlike the sibling item mappers, so single cases can be mapped directly. Unlike the
    /// outbound per-case data, each inbound case carries its own MandantOrganisationId,
    /// TeilnehmerOrganisationId and VorgangsId.
    /// </summary>
    public static Models.BegehungsfallDto Map(BegehungsfallDTO begehungsfallDto)
    {
        return new Models.BegehungsfallDto()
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
            Vorgangsnummer = begehungsfallDto.Vorgangsnummer,
        };
    }

    /// <summary>
    /// Same shape as the list-update result: an id plus cases mapped through the shared
    /// BegehungsfallDTO list overload. It has no paging block, unlike the other search responses.
    /// </summary>
    public static Models.BegehungsfallSearchResponse Map(BegehungsfallSearchResponse begehungsfallSearchV6Async)
    {
        return new Models.BegehungsfallSearchResponse()
        {
            BegehungsfallListe = Map(begehungsfallSearchV6Async.BegehungsfallListe),
            Id = begehungsfallSearchV6Async.Id,
        };
    }

    /// <summary>
    /// Outbound update of a single case. It sends the same thirteen fields the inbound case mapper
    /// reads, including the organisation and process ids.
    /// </summary>
    public static BegehungsfallUpdateRequest Map(Models.BegehungsfallUpdateRequest begehungsfallListUpdate)
    {
        return new()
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
            Vorgangsnummer = begehungsfallListUpdate.Vorgangsnummer,
        };
    }
    #endregion

    #region EVRARA

    /// <summary>
    /// Outbound create-answer request. Dates are assigned directly without ToDateTime, so the model
    /// and client date properties must already have compatible types. Unlike the answer update, it
    /// sends no MandantOrganisationId or TeilnehmerOrganisationId.
    /// </summary>
    public static CreateAntwortRequest Map(Models.CreateAntwortRequest createAntwortRequest)
    {
        return new CreateAntwortRequest()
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
            VorgangsId = createAntwortRequest.VorgangsId,
        };
    }
    /// <summary>
    /// Outbound process creation. All fields are copied directly, dates included, without
    /// ToDateTime. VariableDaten goes through the null-safe model-to-client list overload below.
    /// The request has no document list, editor or deadline status, since those appear only on
    /// responses.
    /// </summary>
    public static LeistungserbringerProcessCreateRequest Map(Models.ProcessCreateRequest processCreateRequest)
    {
        return new LeistungserbringerProcessCreateRequest()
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
            VariableDaten = Map(processCreateRequest.VariableDaten),
            VorgangsArt = processCreateRequest.VorgangsArt,
            VorgangsArtTyp = processCreateRequest.VorgangsArtTyp,
            VorgangsFristEnde = processCreateRequest.VorgangsFristEnde,
            VorgangsText = processCreateRequest.VorgangsText,
            VorgangsTyp = processCreateRequest.VorgangsTyp,
            Vorname = processCreateRequest.Vorname,
        };
    }

    /// <summary>
    /// Reverse of the inbound KeyValue list overload: null gives an empty list, so the create
    /// request always carries a collection, and the order of the pairs is kept.
    /// </summary>
    private static ICollection<KeyValueDTO> Map(IEnumerable<Models.KeyValueDTO> keyValueDto)
    {
        return keyValueDto == null ? new List<KeyValueDTO>() : keyValueDto.Select(Map).ToList();
    }

    /// <summary>
    /// Builds one client key/value pair from a model pair. It shares its name with the inbound
    /// overload, and the parameter type alone decides which direction runs.
    /// </summary>
    private static KeyValueDTO Map(Models.KeyValueDTO keyValueDto)
    {
        return new KeyValueDTO()
        {
            Key = keyValueDto.Key,
            Value = keyValueDto.Value,
        };
    }

    /// <summary>
    /// Maps a provider process response into the same Models.ProcessResponse and fills the same
    /// fields as the ProcessResponse mapper. Here Bearbeiter goes straight to the UserMetaDataDTO
    /// overload, whose own null check yields null. FristStatus uses the same throwing enum mapper.
    /// </summary>
    public static Models.ProcessResponse Map(LeistungserbringerProcessResponse processCreateV6Async)
    {
        return new Models.ProcessResponse()
        {
            AbschlussAm = processCreateV6Async.AbschlussAm.ToDateTime(),
            Aktenzeichen = processCreateV6Async.Aktenzeichen,
            Arztnummer = processCreateV6Async.Arztnummer,
            AufenthaltBis = processCreateV6Async.AufenthaltBis.ToDateTime(),
            AufenthaltVon = processCreateV6Async.AufenthaltVon.ToDateTime(),
            AufnahmenNr = processCreateV6Async.AufnahmenNr,
            Auftragsnummer = processCreateV6Async.Auftragsnummer,
            Bearbeiter = Map(processCreateV6Async.Bearbeiter),
            BearbeitungsStatus = processCreateV6Async.BearbeitungsStatus,
            Bereich = processCreateV6Async.Bereich,
            Betreff = processCreateV6Async.Betreff,
            Createdat = processCreateV6Async.Createdat.ToDateTime(),
            DocumentList = Map(processCreateV6Async.DocumentList),
            EntlassendeFachabteilungKey = processCreateV6Async.EntlassendeFachabteilungKey,
            EntlassendeFachabteilungName = processCreateV6Async.EntlassendeFachabteilungName,
            ExportiertAm = processCreateV6Async.ExportiertAm.ToDateTime(),
            ExterneVorgangsNummer = processCreateV6Async.ExterneVorgangsNummer,
            FreiText = processCreateV6Async.FreiText,
            FristStatus = Map(processCreateV6Async.FristStatus),
            Geburtsdatum = processCreateV6Async.Geburtsdatum.ToDateTime(),
            GesperrtAm = processCreateV6Async.GesperrtAm.ToDateTime(),
            HauptAttributWert = processCreateV6Async.HauptAttributWert,
            Id = processCreateV6Async.Id,
            KasseIkNummer = processCreateV6Async.KasseIkNummer,
            KasseName = processCreateV6Async.KasseName,
            KasseVorgangsNummer = processCreateV6Async.KasseVorgangsNummer,
            KhFallNr = processCreateV6Async.KhFallNr,
            KhIkNummer = processCreateV6Async.KhIkNummer,
            KhIkzAbrechnungsfall = processCreateV6Async.KhIkzAbrechnungsfall,
            KhStandortnummer = processCreateV6Async.KhStandortnummer,
            Kvnr = processCreateV6Async.Kvnr,
            LeIkNummer = processCreateV6Async.LeIkNummer,
            LeOrganisationsId = processCreateV6Async.LeOrganisationsId,
            MandantIk = processCreateV6Async.MandantIk,
            MandantName = processCreateV6Async.MandantName,
            Name = processCreateV6Async.Name,
            OrganisationId = processCreateV6Async.OrganisationId,
            OrganisationName = processCreateV6Async.OrganisationName,
            Ort = processCreateV6Async.Ort,
            Plz = processCreateV6Async.Plz,
            ProzessKzn = processCreateV6Async.ProzessKzn,
            Titel = processCreateV6Async.Titel,
            Updatedat = processCreateV6Async.Updatedat.ToDateTime(),
            Ursprung = processCreateV6Async.Ursprung,
            VariableDaten = Map(processCreateV6Async.VariableDaten),
            VorgangsArt = processCreateV6Async.VorgangsArt,
            VorgangsArtTyp = processCreateV6Async.VorgangsArtTyp,
            VorgangsFristEnde = processCreateV6Async.VorgangsFristEnde.ToDateTime(),
            VorgangsId = processCreateV6Async.VorgangsId,
            VorgangsStatus = processCreateV6Async.VorgangsStatus,
            VorgangsText = processCreateV6Async.VorgangsText,
            VorgangsTyp = processCreateV6Async.VorgangsTyp,
            VorgangsUrsprung = processCreateV6Async.VorgangsUrsprung,
            Vorname = processCreateV6Async.Vorname,
            WiedervorlageBis = processCreateV6Async.WiedervorlageBis.ToDateTime(),
            WiedervorlageVon = processCreateV6Async.WiedervorlageVon.ToDateTime(),
        };
    }

    /// <summary>
    /// Unlike the LeFileDTO list overload, this one has no null guard: a null portal file list
    /// throws ArgumentNullException, and an empty list gives an empty list.
    /// </summary>
    private static IList<Models.LeFileDto> Map(IEnumerable<PortalFileDTO> documentList)
    {
        return documentList.Select(Map).ToList();
    }

    /// <summary>
    /// Maps portal files into the same Models.LeFileDto as the LeFileDTO mapper, with the same four
    /// ToDateTime conversions. TypeCode and TypeCodeText are not set, so they keep the model's
    /// defaults.
    /// </summary>
    private static Models.LeFileDto Map(PortalFileDTO portalFileDto)
    {
        return new()
        {
            ArchiviertAm = portalFileDto.ArchiviertAm.ToDateTime(),
            ClassCode = portalFileDto.ClassCode,
            ClassCodeText = portalFileDto.ClassCodeText,
            ExportTime = portalFileDto.ExportTime.ToDateTime(),
            QuittiertAm = portalFileDto.QuittiertAm.ToDateTime(),
            CreateDat = portalFileDto.CreateDat.ToDateTime(),
            Deletable = portalFileDto.Deletable,
            Description = portalFileDto.Description,
            DocumentArt = portalFileDto.DocumentArt,
            DocumentType = portalFileDto.DocumentType,
            FileLocation = portalFileDto.Filelocation,
            Fingerprint = portalFileDto.Fingerprint,
            Fristgerecht = portalFileDto.Fristgerecht,
            GroupId = portalFileDto.GroupId,
            Id = portalFileDto.Id,
            Mimetype = portalFileDto.Mimetype,
            Name = portalFileDto.Name,
            Order = portalFileDto.Order,
            OriginalFileName = portalFileDto.OriginalFileName,
            Size = portalFileDto.Size,
            Ursprung = portalFileDto.Ursprung,
            VorgangsId = portalFileDto.VorgangsId,
            EventCodeList = portalFileDto.EventCodeList,
            EventCodeListText = portalFileDto.EventCodeListText,
        };
    }

    /// <summary>
    /// Process search: paging goes through the shared PagingDto mapper and each entry through
    /// Map(ProcessResponse). One entry with an unlisted deadline status throws, and the whole
    /// search result is lost.
    /// </summary>
    public static Models.ProcessSearchResponse Map(ProcessSearchResponse processSearchV6Async)
    {
        return new Models.ProcessSearchResponse()
        {
            Id = processSearchV6Async.Id,
            PageInformation = Map(processSearchV6Async.PageInformation),
            VorgangsListe  = Map(processSearchV6Async.VorgangsListe),
        };
    }

    /// <summary>
    /// Projects each search entry with the ProcessResponse overload. A null list throws
    /// ArgumentNullException.
    /// </summary>
    private static IList<Models.ProcessResponse> Map(IEnumerable<ProcessResponse> vorgangsListe)
    {
        return vorgangsListe.Select(Map).ToList();
    }

    /// <summary>
    /// ICD search: the list and the paging block are mapped separately, and neither is
    /// null-checked.
    /// </summary>
    public static Models.IcdSearchResponse Map(IcdSearchResponse icdSearchV6Async)
    {
        return new Models.IcdSearchResponse()
        {
            IcdListe = Map(icdSearchV6Async.IcdListe),
            Id = icdSearchV6Async.Id,
            PageInformation = Map(icdSearchV6Async.PageInformation),
        };
    }

    /// <summary>
    /// One ICD model per client entry, in the same order. A null list throws.
    /// </summary>
    private static IList<Models.IcdDto> Map(IEnumerable<IcdDTO> icdListe)
    {
        return icdListe.Select(Map).ToList();
    }

    /// <summary>
    /// Plain copy of key, text and the three ids; it has no date fields.
    /// </summary>
    private static Models.IcdDto Map(IcdDTO icdDto)
    {
        return new()
        {
            IcdKey = icdDto.IcdKey,
            IcdText = icdDto.IcdText,
            Id = icdDto.Id,
            MandantOrganisationId = icdDto.MandantOrganisationId,
            TeilnehmerOrganisationId = icdDto.TeilnehmerOrganisationId,
            VorgangsId = icdDto.VorgangsId,
        };
    }

    /// <summary>
    /// Inspection details: DatumDerAnkuendigung, RueckmeldungBis and the three appointment dates go
    /// through ToDateTime, and the ids are copied.
    /// </summary>
    public static Models.BegehungResponse Map(BegehungResponse begehungGetV6Async)
    {
        return new()
        {
            DatumDerAnkuendigung = begehungGetV6Async.DatumDerAnkuendigung.ToDateTime(),
            Id = begehungGetV6Async.Id,
            MandantOrganisationId = begehungGetV6Async.MandantOrganisationId,
            RueckmeldungBis = begehungGetV6Async.RueckmeldungBis.ToDateTime(),
            TeilnehmerOrganisationId = begehungGetV6Async.TeilnehmerOrganisationId,
            TerminDreiDat = begehungGetV6Async.TerminDreiDat.ToDateTime(),
            TerminEinsDat = begehungGetV6Async.TerminEinsDat.ToDateTime(),
            TerminZweiDat = begehungGetV6Async.TerminZweiDat.ToDateTime(),
            VorgangsId = begehungGetV6Async.VorgangsId,
        };
    }

    /// <summary>
    /// Question search: FragenListe goes through the ICollection overload below, which the question
    /// list inside the emit aggregate also uses.
    /// </summary>
    public static Models.FragenSearchResponse Map(FragenSearchResponse fragenSearchV6Async)
    {
        return new()
        {
            FragenListe = Map(fragenSearchV6Async.FragenListe),
            Id = fragenSearchV6Async.Id,
            PageInformation = Map(fragenSearchV6Async.PageInformation),
        };
    }

    /// <summary>
    /// Returns ICollection rather than IList, unlike most list mappers here. A null list throws
    /// ArgumentNullException.
    /// </summary>
    private static ICollection<Models.FrageDto> Map(IEnumerable<FrageDTO> frageDto)
    {
        return frageDto.Select(Map).ToList();
    }

    /// <summary>
    /// Copies the question, answer, result, explanation and origin fields plus the three ids; it
    /// converts nothing.
    /// </summary>
    private static Models.FrageDto Map(FrageDTO frageDto)
    {
        return new()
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
            VorgangsId = frageDto.VorgangsId,
        };
    }

    /// <summary>
    /// ZE search: the list and the paging block are mapped through their own overloads, and neither
    /// is null-checked.
    /// </summary>
    public static Models.ZeSearchResponse Map(ZeSearchResponse zeSearchV6Async)
    {
        return new()
        {
            Id = zeSearchV6Async.Id,
            PageInformation = Map(zeSearchV6Async.PageInformation),
            ZeListe = Map(zeSearchV6Async.ZeListe),
        };
    }

    /// <summary>
    /// Projects each ZE entry; the odd parameter name does not affect which overload is chosen. A
    /// null list throws.
    /// </summary>
    private static IList<Models.ZeDto> Map(IEnumerable<ZeDTO> begehungsfallListUpdateV6Async)
    {
        return begehungsfallListUpdateV6Async.Select(Map).ToList();
    }

    /// <summary>
    /// Copies key, text and ids unchanged.
    /// </summary>
    private static Models.ZeDto Map(ZeDTO zeDto)
    {
        return new()
        {
            Id = zeDto.Id,
            MandantOrganisationId = zeDto.MandantOrganisationId,
            TeilnehmerOrganisationId = zeDto.TeilnehmerOrganisationId,
            VorgangsId = zeDto.VorgangsId,
            ZeKey = zeDto.ZeKey,
            ZeText = zeDto.ZeText,
        };
    }

    /// <summary>
    /// Expert list response: it has only an id and the list, and no paging block.
    /// </summary>
    public static Models.GutachterResponse Map(GutachterResponse gutachterSearchV6Async)
    {
        return new()
        {
            Id = gutachterSearchV6Async.Id,
            GutachterListe = Map(gutachterSearchV6Async.GutachterListe),
        };
    }

    /// <summary>
    /// Each expert is mapped in order; a null list throws ArgumentNullException.
    /// </summary>
    private static IList<Models.GutachterDto> Map(IEnumerable<GutachterDTO> gutachterListe)
    {
        return gutachterListe.Select(Map).ToList();
    }

    /// <summary>
    /// Copies name, first name and the three ids.
    /// </summary>
    private static Models.GutachterDto Map(GutachterDTO gutachterDto)
    {
        return new()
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
    /// Contact-person response: a plain copy of the contact fields and ids with no conversions. It
    /// is also used for the contact part of the emit aggregate.
    /// </summary>
    public static Models.AnsprechpartnerResponse Map(AnsprechpartnerResponse ansprechpartnerGetV6Async)
    {
        return new()
        {
            Email = ansprechpartnerGetV6Async.Email,
            Fax = ansprechpartnerGetV6Async.Fax,
            Id = ansprechpartnerGetV6Async.Id,
            MandantOrganisationId = ansprechpartnerGetV6Async.MandantOrganisationId,
            Name = ansprechpartnerGetV6Async.Name,
            TeilnehmerOrganisationId = ansprechpartnerGetV6Async.TeilnehmerOrganisationId,
            Telefon = ansprechpartnerGetV6Async.Telefon,
            VorgangsId = ansprechpartnerGetV6Async.VorgangsId,
        };
    }

    /// <summary>
    /// Pruefgegenstaende is copied into a new list with ToList, which throws ArgumentNullException
    /// when the source is null. DatumBeauftragung goes through ToDateTime.
    /// </summary>
    public static Models.VdpResponse Map(VdpResponse processVdpGetV6Async)
    {
        return new()
        {
            DatumBeauftragung = processVdpGetV6Async.DatumBeauftragung.ToDateTime(),
            Id = processVdpGetV6Async.Id,
            MandantOrganisationId = processVdpGetV6Async.MandantOrganisationId,
            Pruefgegenstaende = processVdpGetV6Async.Pruefgegenstaende.ToList(),
            PruefungOrt = processVdpGetV6Async.PruefungOrt,
            TeilnehmerOrganisationId = processVdpGetV6Async.TeilnehmerOrganisationId,
            VorgangsId = processVdpGetV6Async.VorgangsId,
        };
    }

    /// <summary>
    /// Emit details: DatumEmit and DatumPruefung go through ToDateTime, and the assessment, facts
    /// and location text are copied as they are.
    /// </summary>
    public static Models.EmitResponse Map(EmitResponse processEmitGetV6Async)
    {
        return new()
        {
            Beurteilung = processEmitGetV6Async.Beurteilung,
            DatumEmit = processEmitGetV6Async.DatumEmit.ToDateTime(),
            DatumPruefung = processEmitGetV6Async.DatumPruefung.ToDateTime(),
            Id = processEmitGetV6Async.Id,
            MandantOrganisationId = processEmitGetV6Async.MandantOrganisationId,
            PruefungOrt = processEmitGetV6Async.PruefungOrt,
            Sachverhalt = processEmitGetV6Async.Sachverhalt,
            TeilnehmerOrganisationId = processEmitGetV6Async.TeilnehmerOrganisationId,
            VorgangsId = processEmitGetV6Async.VorgangsId,
        };
    }

    /// <summary>
    /// Aggregate emit view. Each part is mapped by the overload that matches its type, and nothing
    /// is null-checked here. The contact, emit, question-list and expert overloads dereference
    /// their argument, so a missing part throws instead of leaving that property null.
    /// </summary>
    public static Models.EmitProcessGetResponse Map(EmitProcessGetResponse processAggregateEmitGetV6Async)
    {
        return new()
        {
            AnsprechpartnerData = Map(processAggregateEmitGetV6Async.AnsprechpartnerData),
            EmitData = Map(processAggregateEmitGetV6Async.EmitData),
            FragenData = Map(processAggregateEmitGetV6Async.FragenData),
            GutachterData = Map(processAggregateEmitGetV6Async.GutachterData),
            Id = processAggregateEmitGetV6Async.Id,
            LeistungserbringerProcessData = Map(processAggregateEmitGetV6Async.LeistungserbringerProcessData),
        };
    }

    /// <summary>
    /// Question list without paging, used only inside the emit aggregate. It reuses the ICollection
    /// question mapper.
    /// </summary>
    private static Models.FragenListResponse Map(FragenListResponse processAggregateEmitGetV6Async)
    {
        return new()
        {
            FragenListe = Map(processAggregateEmitGetV6Async.FragenListe),
            Id = processAggregateEmitGetV6Async.Id,
        };
    }

    /// <summary>
    /// Document-request search: the types are named through ElveriaApiClientV6, and the list and
    /// paging block are mapped separately without null checks.
    /// </summary>
    public static Models.DocumentRequestSearchResponse Map(ElveriaApiClientV6.DocumentRequestSearchResponse documentRequestSearchV6Async)
    {
        return new()
        {
            Id = documentRequestSearchV6Async.Id,
            DocumentRequestListe = Map(documentRequestSearchV6Async.DocumentRequestListe),
            PageInformation = Map(documentRequestSearchV6Async.PageInformation),
        };
    }

    /// <summary>
    /// Takes an ICollection of client document requests and returns them in order. A null
    /// collection throws ArgumentNullException.
    /// </summary>
    private static IList<Models.DocumentRequestDto> Map(ICollection<ElveriaApiClientV6.DocumentRequestDTO> documentRequestListe)
    {
        return documentRequestListe.Select(Map).ToList();
    }

    /// <summary>
    /// Copies document kind, type, explanation and ids; it converts nothing.
    /// </summary>
    private static Models.DocumentRequestDto Map(ElveriaApiClientV6.DocumentRequestDTO documentRequestDto)
    {
        return new()
        {
            DocumentArt = documentRequestDto.DocumentArt,
            DocumentType = documentRequestDto.DocumentType,
            Erlaeuterung = documentRequestDto.Erlaeuterung,
            Id = documentRequestDto.Id,
            MandantOrganisationId = documentRequestDto.MandantOrganisationId,
            TeilnehmerOrganisationId = documentRequestDto.TeilnehmerOrganisationId,
            VorgangsId = documentRequestDto.VorgangsId,
        };
    }

    /// <summary>
    /// OPS search: the list and the paging block are mapped through their own overloads, and
    /// neither is null-checked.
    /// </summary>
    public static Models.OpsSearchResponse Map(OpsSearchResponse opsSearchV6Async)
    {
        return new()
        {
            Id = opsSearchV6Async.Id,
            OpsListe = Map(opsSearchV6Async.OpsListe),
            PageInformation = Map(opsSearchV6Async.PageInformation),
        };
    }

    /// <summary>
    /// One OPS model per client entry, in order. A null collection throws.
    /// </summary>
    private static IList<Models.OpsDto> Map(ICollection<OpsDTO> opsListe)
    {
        return opsListe.Select(Map).ToList();
    }

    /// <summary>
    /// Copies the OPS key, text and the three ids unchanged.
    /// </summary>
    private static Models.OpsDto Map(OpsDTO opsDto)
    {
        return new()
        {
            Id = opsDto.Id,
            MandantOrganisationId = opsDto.MandantOrganisationId,
            OpsKey = opsDto.OpsKey,
            OpsText = opsDto.OpsText,
            TeilnehmerOrganisationId = opsDto.TeilnehmerOrganisationId,
            VorgangsId = opsDto.VorgangsId,
        };
    }
    #endregion
}
