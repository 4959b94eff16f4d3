namespace Torrador.CaldaVex.Elveria.Lib.API.v7
{
    using System.Net.Http;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Torrador.CaldaVex.Elveria.Models;
    using System;

    /// <summary>
    /// The Elveria Api Client for Version 7
    /// </summary>
    internal partial class ElveriaApiClientV7 : ElveriaAbstractBaseApiClient
    {
        /// <summary>
        /// Gets the list of Begehungsfaelle.
        /// </summary>
        /// <remarks>
        /// Gets the list of Begehungsfaelle that matches the specified criteria.
        /// </remarks>
        /// <param name="limit">Das Limit (Default: 0)</param>
        /// <param name="offset">Der Offset (Default: 0)</param>
        /// <param name="vorgangsId">VorgangsId der Suchanfrage</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<BegehungsfallSearchResponse> BegehungsfallSearch(int limit, int offset, string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Every wrapper has this shape: the V7 call runs inside ExecuteRequestAsync, receiving
            // the wrapper's token ct rather than cancellationToken, and the response is mapped to
            // the portal model before it is returned. Passing cancellationToken straight into the
            // inner call would bypass whatever token the wrapper supplies. ConfigureAwait(false)
            // lets the mapping continue without the caller's synchronization context.
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await BegehungsfallSearchV7Async(limit, offset, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Aktualisiert einen Begehungsfall.
        /// </summary>
        /// <remarks>
        /// Aktualisiert einen Begehungsfall.
        /// </remarks>
        /// <param name="begehungsfallUpdateRequest">Die Daten zur Aktualisierung des Begehungsfalls.</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<BegehungsfallDto> BegehungsfallUpdate(BegehungsfallUpdateRequest begehungsfallUpdateRequest, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The request is mapped to its V7 model inside the lambda, so a mapping exception is
            // raised within ExecuteRequestAsync rather than before it. If the wrapper runs the
            // lambda more than once, the mapping runs again on each run.
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await BegehungsfallUpdateV7Async(Mapper.ElveriaApiMapper.Map(begehungsfallUpdateRequest), ct).ConfigureAwait(false)), cancellationToken);
        }
        
        /// <summary>
        /// Löscht einen Cache
        /// </summary>
        /// <remarks>
        /// Löscht einen spezifischen Cache (property: CacheName) für einen Mandanten (property: Tenant), oder für alle mandaten (null). Falls cacheName null ist, werden alle Caches für einen Mandanten gelöscht.
        /// </remarks>
        /// <param name="cacheName">Name des Caches</param>
        /// <param name="tenant">Mandant</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<bool> CacheClear(string cacheName, string tenant, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The service result goes back unmapped, because the answer is already a plain bool.
            // Null is passed through for cacheName and tenant, and the remarks give null its
            // meaning: all caches, or all tenants.
            return ExecuteRequestAsync(async (ct) => await SystemCacheClearAsync(cacheName, tenant, ct).ConfigureAwait(false), cancellationToken);
        }

        /// <summary>
        /// Gibt alle Cachenamen zurück.
        /// </summary>
        /// <remarks>
        /// Gibt alle Cachenamen zurück, welche derzeit gecached sind.
        /// </remarks>
        /// <param name="tenant">Mandant</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<ICollection<string>> GetCacheNames(string tenant, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // This result is also returned without a mapper, because the collection of cache names
            // is already a portal-side type.
            return ExecuteRequestAsync(async (ct) => await SystemCacheGetCacheListAsync(tenant, ct).ConfigureAwait(false), cancellationToken);    
        }
        
        /// <summary>
        /// Gets a single Configuration Value.
        /// </summary>
        /// <param name="mandant">Mandant der Konfiguration</param>
        /// <param name="module">Modul der Konfiguration</param>
        /// <param name="paramName">Name des Konfigurationsparameters</param>
        /// <param name="tenant">Mandant</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<Models.ConfigContainer> ConfigGet(string mandant, string module, string paramName, string tenant, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Both mandant and tenant are forwarded separately and unchanged. One must not be
            // substituted for the other.
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await ConfigGetAsync(mandant, module, paramName, tenant, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Antwort erstellen
        /// </summary>
        /// <param name="antwortCreateRequest">Der Container welcher alle einzureichenden Daten enthält.</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<AntwortResponse> AntwortCreate(CreateAntwortRequest antwortCreateRequest, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The inbound request is converted with the same mapper type as the outbound response,
            // with the overload chosen by argument type. The portal model must therefore have a
            // Map overload to its V7 counterpart, or this will not compile.
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await AntwortCreateV7Async(Mapper.ElveriaApiMapper.Map(antwortCreateRequest), ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Liefert die vorhandene Antwort für einen bestimmten Vorgang.
        /// </summary>
        /// <param name="vorgangsId">Die "bearbeiterVorgangID", welche beim Anlegen eines Vorgangs zurück gegeben wird.</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<AntwortResponse> AntwortGet(string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await AntwortGetV7Async(vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Response aller benötigten Informationen nach erfolgreicher Anlage des Geschäftsvorfalls.
        /// </summary>
        /// <remarks>
        /// Liefert die Response aller benötigten Informationen nach erfolgreicher Anlage des Geschäftsvorfalls.
        /// </remarks>
        /// <param name="externeVorgangsNummer">Einreicher-Vorgangsnummer (in der Regel IK gefolgt von fortlaufender Nummer)</param>
        /// <param name="vorgangsId">Bearbeiter-Vorgangs-ID. Identifikation des Vorgangs. Wird bei Vorgangsanlage (implizit erzeugt) oder für Test-/Anwendungszwecke auch von Elveria vorgebbar.</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<ProcessResponse> ProcessGet(string externeVorgangsNummer, string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {       
            // The continueOnCapturedContext: false argument does the same as the positional false
            // used elsewhere.
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await ProcessGetV7Async(externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(continueOnCapturedContext: false)), cancellationToken);
        }

        /// <summary>
        /// Liefert die Response für einen bestimmten Vorgang mit allen angefragten Informationen
        /// </summary>
        /// <remarks>
        /// Liefert die Response für einen bestimmten Vorgang mit allen angefragten Informationen
        /// </remarks>
        /// <param name="externeVorgangsNummer">Einreicher-Vorgangsnummer (in der Regel IK gefolgt von fortlaufender Nummer)</param>
        /// <param name="vorgangsId">Bearbeiter-Vorgangs-ID. Identifikation des Vorgangs. Wird bei Vorgangsanlage (implizit erzeugt) oder für Test-/Anwendungszwecke auch von Elveria vorgebbar.</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<InformationProcessGetResponse> ProcessAggregateInformationGet(string externeVorgangsNummer, string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Both identifiers are handed to the service unchanged. This wrapper adds no rule
            // about which one must be set.
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await ProcessAggregateInformationGetV7Async(externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Liefert die Response für einen bestimmten Vorgang mit allen angefragten Informationen
        /// </summary>
        /// <remarks>
        /// Liefert die Response für einen bestimmten Vorgang mit allen angefragten Informationen
        /// </remarks>
        /// <param name="externeVorgangsNummer">Einreicher-Vorgangsnummer (in der Regel IK gefolgt von fortlaufender Nummer)</param>
        /// <param name="vorgangsId">Bearbeiter-Vorgangs-ID. Identifikation des Vorgangs. Wird bei Vorgangsanlage (implizit erzeugt) oder für Test-/Anwendungszwecke auch von Elveria vorgebbar.</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<UblProcessGetResponse> ProcessAggregateUblGet(string externeVorgangsNummer, string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await ProcessAggregateUblGetV7Async(externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Neuanlage Vorgang für Leistungserbringer
        /// </summary>
        /// <remarks>
        /// Anlegen eines Geschäftsvorfalls für Leistungserbringer. Externe Vorgangsnummer ist optional. Wenn in der Anfrage eine externe Vorgangsnummer vorgegeben wird, die es in Elveria schon gibt, wird der existierende Vorgang ggf. ergänzt, bzw. gesperrt.
        /// </remarks>
        /// <param name="leistungserbringerProcessCreateRequest">Die Request um einen neuen Vorgang (asynchron) anzulegen.</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<ProcessResponse> ProcessCreate(ProcessCreateRequest leistungserbringerProcessCreateRequest, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The portal's ProcessCreateRequest is mapped to the V7 create model before sending.
            // When the externe Vorgangsnummer already exists, the service may extend or lock the
            // existing case, so repeating this call is not a plain duplicate create.
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await ProcessCreateV7Async(Mapper.ElveriaApiMapper.Map(leistungserbringerProcessCreateRequest), ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Vorgänge suchen
        /// </summary>
        /// <param name="auftragsnummer">Auftragsnummer - Feldname im Fallauftrag und im rueckmelde</param>
        /// <param name="bearbeiterBenutzerName">User, der aktuell den Vorgang bearbeitet.</param>
        /// <param name="erstelltAmBis">Ergebnis muss erstellungsdatum &lt; Wert liefern. Format ISO 8601 yyyy-mm-ddThh:mm:ss.SSSZ - Beispiel: 2019-04-09T13:47:05.619Z</param>
        /// <param name="erstelltAmVon">Ergebnis muss erstellungsdatum &gt;= Wert liefern. Format ISO 8601 yyyy-mm-ddThh:mm:ss.SSSZ - Beispiel: 2019-04-09T13:47:05.619Z</param>
        /// <param name="fallNr">Fallnummer</param>
        /// <param name="fristBis">Format ISO 8601 yyyy-mm-ddThh:mm:ss.SSSZ - Beispiel: 2019-04-09T13:47:05.619Z - Ergebnis muss Frist-Ablaufdatum &lt;= Untergrenze liefern.</param>
        /// <param name="fristVon">Format ISO 8601 yyyy-mm-ddThh:mm:ss.SSSZ - Beispiel: 2019-04-09T13:47:05.619Z - Ergebnis muss Frist-Ablaufdatum &gt;= Untergrenze liefern.</param>
        /// <param name="gesperrtAm">Datumswert seitdem der Vorgang gesperrt ist müssen alle Vorgänge zurück geliefert werden.</param>
        /// <param name="herkunft">Herkunft - Wert im Feld Herkunft im Fallauftrag</param>
        /// <param name="id">Id des Vorgangs in Vorgang PELDERIO</param>
        /// <param name="ikNummer">Ikkennung Vorgangs-Eigentuemers</param>
        /// <param name="limit">Wert MUSS groesser 0 sein und wird auf 200 beschraenkt! (Default: 0)</param>
        /// <param name="name">Name (Nachname) des Patienten im Vorgang</param>
        /// <param name="offset">Wert MUSS groesser 0 sein (Default: 0)</param>
        /// <param name="updateDatBis">Ergebnis muss das update_dat &lt; Wert liefern. Format ISO 8601 yyyy-mm-ddThh:mm:ss.SSSZ - Beispiel: 2019-04-09T13:47:05.619Z</param>
        /// <param name="updateDatVon">Ergebnis muss das update_dat &gt;= Wert liefern. Format ISO 8601 yyyy-mm-ddThh:mm:ss.SSSZ - Beispiel: 2019-04-09T13:47:05.619Z</param>
        /// <param name="status">Status zur Bearbeitung</param>
        /// <param name="vorgangsStatus">Vorgangsstatus im Vorgangssystem</param>
        /// <param name="vorgangsTyp">Vorgangstyp - EBB Eindeutiger Bezeichner für Vorgangsablauf</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<ProcessSearchResponse> ProcessSearch(string auftragsnummer, string bearbeiterBenutzerName, DateTimeOffset? erstelltAmBis, DateTimeOffset? erstelltAmVon, string fallNr, DateTimeOffset? fristBis, DateTimeOffset? fristVon, DateTimeOffset? gesperrtAm, string herkunft, string id, string ikNummer, int limit, string name, int offset, DateTimeOffset? updateDatBis, DateTimeOffset? updateDatVon, string status, string vorgangsStatus, string vorgangsTyp, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The V7 call takes its arguments by position in an order that differs from this
            // method's parameters: status comes right after offset, ahead of updateDatBis and
            // updateDatVon, and vorgangsStatus and vorgangsTyp come last. Every value is a string
            // or a nullable DateTimeOffset, so a swap can still compile. Any change to either
            // signature must keep each name lined up with its position.
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await ProcessSearchV7Async(auftragsnummer, bearbeiterBenutzerName, erstelltAmBis, erstelltAmVon, fallNr, fristBis, fristVon, gesperrtAm, herkunft, id, ikNummer, limit, name, offset, status, updateDatBis, updateDatVon, vorgangsStatus, vorgangsTyp, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Events für eine bestimmtes Suchkriterium werden zurückgegeben.
        /// </summary>
        /// <remarks>
        /// Events für eine bestimmtes Suchkriterium werden zurückgegeben.
        /// </remarks>
        /// <param name="eventSearchRequest">The request container object.</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<EventDataSearchResponse> EventSearch(EventSearchRequest eventSearchRequest, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The search criteria travel as one mapped request object, not as query parameters, so
            // adding a criterion means updating the portal model, the V7 model and the mapper
            // together.
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await EventRequestSearchV7Async(Mapper.ElveriaApiMapper.Map(eventSearchRequest), ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Liste der ICD-Codes
        /// </summary>
        /// <param name="limit">Die Maximalanzahl der Ergebnisse (Default: 0)</param>
        /// <param name="offset">Der Offset gibt an, ab welchem Eintrag das Ergebnis ausgegeben wird (Default: 0)</param>
        /// <param name="vorgangsId">(optional) VorgangsId der Suchanfrage</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<IcdSearchResponse> IcdSearch(int? limit, int? offset, string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // A null limit or offset is sent as 0, because the V7 call takes plain ints. A caller
            // passing (null, 20, "X") sends limit 0 and offset 20. The service therefore cannot
            // tell an omitted value from an explicit 0.
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await IcdSearchV7Async(limit.GetValueOrDefault(0), offset.GetValueOrDefault(0), vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Gibt die Daten einer kompletten Begehung aus.
        /// </summary>
        /// <remarks>
        /// Gibt die Daten einer kompletten Begehung aus. Eine Begehung enthält mehrere Fälle, aus welchen mindestens ein Maßnahmentyp bestimmt wird.
        /// </remarks>
        /// <param name="vorgangsId">Die Vorgangsid</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<BegehungResponse> BegehungGet(string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await BegehungGetV7Async(vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Fragen durchsuchen
        /// </summary>
        /// <param name="limit">Das Limit (Default: 0)</param>
        /// <param name="offset">Der Offset (Default: 0)</param>
        /// <param name="vorgangsId">VorgangsId der Suchanfrage</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<FragenSearchResponse> FragenSearch(int limit, int offset, string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The limit and offset are non-nullable here and pass straight through, unlike
            // IcdSearch and ZeSearch.
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await FragenSearchV7Async(limit, offset, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// ZE-Daten zu dieses Geschäftsvorfall
        /// </summary>
        /// <remarks>
        /// Liste der Leistungserbringerdaten zu diesem Geschäftsvorfall
        /// </remarks>
        /// <param name="limit">Die Maximalanzahl der Ergebnisse (Default: 0)</param>
        /// <param name="offset">Der Offset gibt an, ab welchem Eintrag das Ergebnis ausgegeben wird (Default: 0)</param>
        /// <param name="vorgangsId">(optional) VorgangsId der Suchanfrage</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<ZeSearchResponse> ZeSearch(int? limit, int? offset, string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Null limit and offset become 0 here, as in IcdSearch, so an omitted value and an
            // explicit 0 reach the service the same way.
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await ZeSearchV7Async(limit.GetValueOrDefault(0), offset.GetValueOrDefault(0), vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Gets the Gutachter Data of specific Vorgang.
        /// </summary>
        /// <remarks>
        /// Gets the Gutachter Data of specific Vorgang.
        /// </remarks>
        /// <param name="vorgangsId">Die Vorgangsid</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<GutachterResponse> GutachterSearch(string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await GutachterSearchV7Async(vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Gets the EVRARA Ansprechpartner.
        /// </summary>
        /// <remarks>
        /// Gets the EVRARA Ansprechpartner.
        /// </remarks>
        /// <param name="vorgangsId">Die Vorgangsid</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<AnsprechpartnerResponse> AnsprechpartnerGet(string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await AnsprechpartnerGetV7Async(vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Stellungnahme Information
        /// </summary>
        /// <remarks>
        /// Zu dieser Stellungnahme werden alle relevanten Informationen ausgegeben.
        /// </remarks>
        /// <param name="vorgangsId">Die "bearbeiterVorgangID", welche beim Anlegen eines Vorgangs zurück gegeben wird.</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<VdpResponse> ProcessVdpGet(string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await ProcessVdpGetV7Async(vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Zeitkritische Information
        /// </summary>
        /// <remarks>
        /// Zu dieser Zeitkritischen Meldung werden alle relevanten Informationen ausgegeben.
        /// </remarks>
        /// <param name="vorgangsId">Die "bearbeiterVorgangID", welche beim Anlegen eines Vorgangs zurück gegeben wird.</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<EmitResponse> ProcessEmitGet(string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await ProcessEmitGetV7Async(vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Liefert die Response alle benötigten Informationen zu einer zeitkritischen Meldung nach erfolgreicher Anlage des Geschäftsvorfalls.
        /// </summary>
        /// <remarks>
        /// Liefert die Response alle benötigten Informationen zu einer zeitkritischen Meldung nach erfolgreicher Anlage des Geschäftsvorfalls.
        /// </remarks>
        /// <param name="externeVorgangsNummer">Einreicher-Vorgangsnummer (in der Regel IK gefolgt von fortlaufender Nummer)</param>
        /// <param name="vorgangsId">Bearbeiter-Vorgangs-ID. Identifikation des Vorgangs. Wird bei Vorgangsanlage (implizit erzeugt) oder für Test-/Anwendungszwecke auch von Elveria vorgebbar.</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<EmitProcessGetResponse> ProcessAggregateEmitGet(string externeVorgangsNummer, string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await ProcessAggregateEmitGetV7Async(externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Liefert die Response für einen bestimmten VBT-Vorgang mit allen angefragten Informationen
        /// </summary>
        /// <remarks>
        /// Liefert die Response für einen bestimmten VBT-Vorgang mit allen angefragten Informationen
        /// </remarks>
        /// <param name="externeVorgangsNummer">Einreicher-Vorgangsnummer (in der Regel IK gefolgt von fortlaufender Nummer)</param>
        /// <param name="vorgangsId">Bearbeiter-Vorgangs-ID. Identifikation des Vorgangs. Wird bei Vorgangsanlage (implizit erzeugt) oder für Test-/Anwendungszwecke auch von Elveria vorgebbar.</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<VbtProcessGetResponse> ProcessAggregateVbtGet(string externeVorgangsNummer, string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await ProcessAggregateVbtGetV7Async(externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Liefert die StrPruefung-Response mit allen angefragten Informationen
        /// </summary>
        /// <remarks>
        /// Liefert die StrPruefung-Response mit allen angefragten Informationen
        /// </remarks>
        /// <param name="externeVorgangsNummer">Externe VorgangsnNummer des Vorgangs</param>
        /// <param name="vorgangsId">Bearbeiter-Vorgangs-ID. Identifikation des Vorgangs. Wird bei Vorgangsanlage (implizit erzeugt) oder für Test-/Anwendungszwecke auch von Elveria vorgebbar.</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<StrpruefungProcessGetResponse> ProcessAggregateStrpruefungGet(string externeVorgangsNummer, string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await ProcessAggregateStrpruefungGetV7Async(externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Gibt die Daten der StrPruefung zurück, welche neu erstellt wurde.
        /// </summary>
        /// <remarks>
        /// Gibt die Daten der StrPruefung zurück, welche neu erstellt wurde wurde.
        /// </remarks>
        /// <param name="req">Der Container welcher alle einzureichenden Daten enthält.</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<StrpruefungProcessGetResponse> ProcessAggregateStrpruefungCreate(StrpruefungProcessCreateRequest req, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The create and update calls both return StrpruefungProcessGetResponse, so one
            // response mapping covers all three StrPruefung methods.
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await ProcessAggregateStrpruefungCreateV7Async(Mapper.ElveriaApiMapper.Map(req), ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Gibt die Daten der StrPruefung zurück, welche aktualisiert wurde.
        /// </summary>
        /// <remarks>
        /// Gibt die Daten der StrPruefung zurück, welche aktualisiert wurde.
        /// </remarks>
        /// <param name="req">Der Container welcher alle einzureichenden Daten enthält.</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<StrpruefungProcessGetResponse> ProcessAggregateStrpruefungUpdate(StrpruefungProcessUpdateRequest req, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The update request is mapped inside the wrapper, just as for create, so failures
            // during mapping surface through ExecuteRequestAsync.
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await ProcessAggregateStrpruefungUpdateV7Async(Mapper.ElveriaApiMapper.Map(req), ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Liefert die Response für einen bestimmten VDP-Vorgang mit allen angefragten Informationen
        /// </summary>
        /// <remarks>
        /// Liefert die Response für einen bestimmten VDP-Vorgang mit allen angefragten Informationen
        /// </remarks>
        /// <param name="externeVorgangsNummer">Einreicher-Vorgangsnummer (in der Regel IK gefolgt von fortlaufender Nummer)</param>
        /// <param name="vorgangsId">Bearbeiter-Vorgangs-ID. Identifikation des Vorgangs. Wird bei Vorgangsanlage (implizit erzeugt) oder für Test-/Anwendungszwecke auch von Elveria vorgebbar.</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<VdpProcessGetResponse> ProcessAggregateVdpGet(string externeVorgangsNummer, string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await ProcessAggregateVdpGetV7Async(externeVorgangsNummer, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Setzt ein Dokument als mitgeteilt
        /// </summary>
        /// <remarks>
        /// Setzt ein Dokument als mitgeteilt und liefert den zugehörige Vorgang im falle eines komplett mitgeteilten Vorgangs
        /// </remarks>
        /// <param name="context">Context des Dokuments (ERP|ANTRAG|CASE|EMIT)</param>
        /// <param name="docId">Dokument Id</param>
        /// <param name="referenceId">EVRARA ReferenceId</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<Models.FileResponse> DocumentAcknowledge(string context, string docId, string referenceId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The context string is passed through without checking. The allowed values listed in
            // the parameter docs are enforced only by the service.
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await DocumentAcknowledgeV7Async(context, docId, referenceId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Dokumentanforderungen durchsuchen
        /// </summary>
        /// <param name="limit">Das Limit (Default: 0)</param>
        /// <param name="offset">Der Offset (Default: 0)</param>
        /// <param name="vorgangsId">VorgangsId der Suchanfrage</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<DocumentRequestSearchResponse> DocumentRequestSearch(int limit, int offset, string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // The values of limit and offset are forwarded untouched. The wrapper does not check
            // the page bounds.
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await DocumentRequestSearchV7Async(limit, offset, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// OPS durchsuchen
        /// </summary>
        /// <param name="limit">Das Limit (Default: 0)</param>
        /// <param name="offset">Der Offset (Default: 0)</param>
        /// <param name="vorgangsId">VorgangsId der Suchanfrage</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<OpsSearchResponse> OpsSearch(int limit, int offset, string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await OpsSearchV7Async(limit, offset, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// Stellungnahmen durchsuchen
        /// </summary>
        /// <param name="limit">Das Limit (Default: 0)</param>
        /// <param name="offset">Der Offset (Default: 0)</param>
        /// <param name="vorgangsId">VorgangsId der Suchanfrage</param>
        /// <returns>Success</returns>
        /// <exception cref="ElveriaApiException">A server side error occurred.</exception>
        public override Task<VdpSearchResponse> VdpSearch(int limit, int offset, string vorgangsId, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            return ExecuteRequestAsync(async (ct) => Mapper.ElveriaApiMapper.Map(await VdpSearchV7Async(limit, offset, vorgangsId, ct).ConfigureAwait(false)), cancellationToken);
        }

        /// <summary>
        /// This struct pairs a deserialized response object with the raw response text it came
        /// from, so both stay available together.
        /// </summary>
        protected struct ObjectResponseResult<T>
        {
            /// <summary>
            /// Both values are set only here, and the properties have no setters, so a result
            /// cannot change after it is built.
            /// </summary>
            public ObjectResponseResult(T responseObject, string responseText)
            {
                Object = responseObject;
                Text = responseText;
            }

            public T Object { get; }

            public string Text { get; }
        }
        
    }
}
