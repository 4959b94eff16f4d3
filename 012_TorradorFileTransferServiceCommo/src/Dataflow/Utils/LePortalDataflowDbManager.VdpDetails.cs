/*
 * Copies the detail data of one process response into six child tables: VDP, questions, ICDs, OPS,
 * additional charges and contact person. Each table goes through the shared
 * CreateOrUpdateProcessDetails helper. The helper gets the table, a predicate that selects the
 * rows with this process's VorgangsId, a delegate that builds new rows from the response, and a
 * delegate that maps the response onto an existing row t.
 */
using Microsoft.EntityFrameworkCore;

using Torrador.IXROVO.Database;
using Torrador.IXROVO.Database.Tables;
using Torrador.CaldaVex.Elveria;
using Torrador.CaldaVex.Elveria.Models;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.FileTransfer.Service.Common.Database.Tables.Extensions;

using Newtonsoft.Json;

using Polly;

using System.Security.Cryptography;

namespace Torrador.FileTransfer.Service.Common.Dataflow.Utils;
public partial class LePortalDataflowDbManager
{
	/// <summary>
	/// The six tables are handled one after another, each awaited before the next starts, because
	/// they all share the one EF Core context db, which does not allow concurrent operations.
	/// </summary>
	public async Task CreateOrUpdateProcessDetailsAsync(tEvraraLEProcess dbProcess, VdpProcessGetResponse r, IXROVOAppDbContext db)
	{
		// The filter lambdas below read dbProcess.VorgangsId when they are evaluated later, so a
		// null process is rejected here rather than failing inside the helper.
		ArgumentNullException.ThrowIfNull(dbProcess);

		/*****************************************************************************
		 * Update VDP
		 *****************************************************************************/
		ArgumentNullException.ThrowIfNull(db.tEvraraLeVdp);
		// VDP is a single row per process, so both delegates return a one-element list mapped from
		// r.VdpData. The update maps that data onto the existing row t instead of a new row.
		await CreateOrUpdateProcessDetails(
		db.tEvraraLeVdp,
		v => v.VorgangsId == dbProcess.VorgangsId,
		() => new List<tEvraraLeVdp> { tEvraraLeVdpExtensions.Map(new tEvraraLeVdp(), LeVdpResponse.Map(r.VdpData)) },
		t => new List<tEvraraLeVdp> { tEvraraLeVdpExtensions.Map(t, LeVdpResponse.Map(r.VdpData)) }
		).ConfigureAwait(false);

		/*****************************************************************************
		 * Update Questions
		 *****************************************************************************/
		ArgumentNullException.ThrowIfNull(db.tEvraraLeQuestion);
		// For updates, the question list is filtered to the entries whose Id equals the row's
		// ObjectId. For example, a stored row with ObjectId 7 is mapped only from question 7. If
		// several entries share that Id, each one is mapped onto the same row t.
		await CreateOrUpdateProcessDetails(
		db.tEvraraLeQuestion,
		q => q.VorgangsId == dbProcess.VorgangsId,
		() => LeFrageDTO.Map(r.FragenData?.FragenListe).Select(dto => tEvraraLeQuestionExtensions.Map(new tEvraraLeQuestion(), dto)),
		t => LeFrageDTO.Map(r.FragenData?.FragenListe?.Where(f => f.Id == t.ObjectId)).Select(dto => tEvraraLeQuestionExtensions.Map(t, dto))
		).ConfigureAwait(false);

		/*****************************************************************************
		 * Update ICDs
		 *****************************************************************************/
		ArgumentNullException.ThrowIfNull(db.tEvraraLeICD);
		// ICDs follow the question pattern, matching each stored row to its list entry by
		// ObjectId.
		await CreateOrUpdateProcessDetails(
		db.tEvraraLeICD,
		i => i.VorgangsId == dbProcess.VorgangsId,
		() => LeIcdDTO.Map(r.IcdData?.IcdListe).Select(dto => tEvraraLeICDExtensions.Map(new tEvraraLeICD(), dto)),
		t => LeIcdDTO.Map(r.IcdData?.IcdListe?.Where(i => i.Id == t.ObjectId)).Select(dto => tEvraraLeICDExtensions.Map(t, dto))
		).ConfigureAwait(false);

		/*****************************************************************************
		 * Update OPS
		 *****************************************************************************/
		ArgumentNullException.ThrowIfNull(db.tEvraraLeOPS);
		// OPS entries use the same ObjectId matching as questions and ICDs.
		await CreateOrUpdateProcessDetails(
		db.tEvraraLeOPS,
		o => o.VorgangsId == dbProcess.VorgangsId,
		() => LeOpsDTO.Map(r.OpsData?.OpsListe).Select(dto => tEvraraLeOPSExtensions.Map(new tEvraraLeOPS(), dto)),
		t => LeOpsDTO.Map(r.OpsData?.OpsListe?.Where(o => o.Id == t.ObjectId)).Select(dto => tEvraraLeOPSExtensions.Map(t, dto))
		).ConfigureAwait(false);

		/*****************************************************************************
		 * Update Additional Charges (Zusatzentgeltkennung)
		 *****************************************************************************/
		ArgumentNullException.ThrowIfNull(db.tEvraraLeAdditionalCharges);
		// Additional charges also match each existing row to the list entry with the same Id.
		await CreateOrUpdateProcessDetails(
		db.tEvraraLeAdditionalCharges,
		c => c.VorgangsId == dbProcess.VorgangsId,
		() => LeZeDTO.Map(r.ZeData?.ZeListe).Select(dto => tEvraraLeAdditionalChargesExtensions.Map(new tEvraraLeAdditionalCharges(), dto)),
		t => LeZeDTO.Map(r.ZeData?.ZeListe?.Where(z => z.Id == t.ObjectId)).Select(dto => tEvraraLeAdditionalChargesExtensions.Map(t, dto))
		).ConfigureAwait(false);

		/*****************************************************************************
		 * Update Contact Person (Ansprechpartner)
		 *****************************************************************************/
		ArgumentNullException.ThrowIfNull(db.tEvraraLeContactPerson);
		// Like VDP, the contact person is a single row built from r.AnsprechpartnerData.
		await CreateOrUpdateProcessDetails(
		db.tEvraraLeContactPerson,
		p => p.VorgangsId == dbProcess.VorgangsId,
		() => new List<tEvraraLeContactPerson> { tEvraraLeContactPersonExtensions.Map(new tEvraraLeContactPerson(), LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData)) },
		t => new List<tEvraraLeContactPerson> { tEvraraLeContactPersonExtensions.Map(t, LeAnsprechpartnerResponse.Map(r.AnsprechpartnerData)) }
		).ConfigureAwait(false);
	}
}
