/*
 * Copies portal question data onto tEvraraLeQuestion rows in place. Map takes the service's own
 * LeFrageDTO. Update takes the library's FrageDto, converts it through LeFrageDTO.Map and then
 * reuses Map, so both paths write the same fields.
 */
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;

public static class tEvraraLeQuestionExtensions
{
    /// <summary>
    /// Ten fields are copied, with the row's ObjectId taken from dto.Id. There is no null check, so
    /// a null dto throws a NullReferenceException.
    /// </summary>
    public static tEvraraLeQuestion Map(this tEvraraLeQuestion leQuestion, LeFrageDTO dto)
    {
        leQuestion.MandantOrganisationId = dto.MandantOrganisationId;
        leQuestion.Antwort = dto.Antwort;
        leQuestion.VorgangsId = dto.VorgangsId;
        leQuestion.Ergebnis = dto.Ergebnis;
        leQuestion.ObjectId = dto.Id;
        leQuestion.Erlaeuterung = dto.Erlaeuterung;
        leQuestion.FrageStellung = dto.FrageStellung;
        leQuestion.TeilnehmerOrganisationId = dto.TeilnehmerOrganisationId;
        leQuestion.Herkunft = dto.Herkunft;
        leQuestion.FrageText = dto.FrageText;

        return leQuestion;
    }

    /// <summary>
    /// Updates the row from the portal question; without a question the row stays as it is.
    /// </summary>
    public static tEvraraLeQuestion Update(this tEvraraLeQuestion leQuestion, Torrador.CaldaVex.Elveria.Models.FrageDto? dto) =>
        dto is null ? leQuestion : leQuestion.Map(LeFrageDTO.Map(new[] { dto }).First());
}
