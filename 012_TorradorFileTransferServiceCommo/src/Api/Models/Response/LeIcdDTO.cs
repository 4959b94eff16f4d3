/*
 * Builds LeIcdDTO response items from two sources: a sequence of IcdDto or a single stored
 * tEvraraLeICD row.
 */
using System.Collections.Generic;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria.Models;

namespace Torrador.FileTransfer.Service.Common.Api.Models.Response;

public class LeIcdDTO : BaseResponse{
    public string Id { get; set; }
    public string IcdKey { get; set; }
    public string IcdText { get; set; }
    public string MandantOrganisationId { get; set; }
    public string TeilnehmerOrganisationId { get; set; }
    public string VorgangsId { get; set; }

    /// <summary>
    /// Runs lazily as an iterator: nothing is read until the result is enumerated, and each
    /// enumeration builds new objects.
    /// </summary>
    public static IEnumerable<LeIcdDTO> Map(IEnumerable<IcdDto> icdListe)
    {
        // A null source yields an empty sequence instead of null, so callers can call ToList
        // without a null check.
        if (icdListe == null) yield break;

        foreach (var d in icdListe)
            yield return new LeIcdDTO
            {
                Id = d.Id,
                IcdKey = d.IcdKey,
                IcdText = d.IcdText,
                MandantOrganisationId = d.MandantOrganisationId,
                TeilnehmerOrganisationId = d.TeilnehmerOrganisationId,
                VorgangsId = d.VorgangsId
            };
    }

    /// <summary>
    /// The row's Id is not copied, so Id stays null here; iCD must not be null, since its members
    /// are read without a check.
    /// </summary>
    public static LeIcdDTO Map(tEvraraLeICD iCD)
    {
        return new LeIcdDTO
        {
            IcdKey = iCD.IcdKey,
            VorgangsId = iCD.VorgangsId,
            IcdText = iCD.IcdText,
            MandantOrganisationId = iCD.MandantOrganisationId,
            TeilnehmerOrganisationId = iCD.TeilnehmerOrganisationId
        };
    }
}
