/*
 * Turns question search results into response types. Create(FragenSearchResponse) wraps the paging
 * data and a converted question list. Create(tEvraraLeQuestion) turns one stored question row into
 * a FrageDto.
 */
using System.Collections.Generic;
using System.Linq;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeFragenSearchResponse : BaseResponse{
    public string Id { get; set; }
    public ICollection<LeFrageDTO> FragenListe { get; set; }
    public PagingDto PageInformation { get; set; }

    public static LeFragenSearchResponse Create(FragenSearchResponse response)
    {
        // A null input returns null rather than an empty response, so callers must check the
        // result before using it.
        if (response == null) return null;

        return new LeFragenSearchResponse
        {
            PageInformation = response.PageInformation,
            FragenListe = LeFrageDTO.Map(response.FragenListe).ToList()
        };
    }

    /// <summary>
    /// questions must not be null, because its members are read without a check; its Id becomes a
    /// string through ToString while the other fields are copied as they are.
    /// </summary>
    public static FrageDto Create(tEvraraLeQuestion questions)
    {
        var convertedFraage = new FrageDto
        {
            Id = questions.Id.ToString(),
            Antwort = questions.Antwort,
            VorgangsId = questions.VorgangsId,
            Ergebnis = questions.Ergebnis,
            Erlaeuterung = questions.Erlaeuterung,
            FrageStellung = questions.FrageStellung,
            FrageText = questions.FrageText,
            Herkunft = questions.Herkunft,
            MandantOrganisationId = questions.MandantOrganisationId,
            TeilnehmerOrganisationId = questions.TeilnehmerOrganisationId
        };

        return convertedFraage;
    }
}
