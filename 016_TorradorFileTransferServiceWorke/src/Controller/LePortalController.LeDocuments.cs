/*
 * Streams the documents attached to one hospital case id as LeDocument records. A single query
 * left-joins document descriptions to their data, type, kind, two lookups in the KDL type table
 * and the process record. Rows matching the request's case id are yielded one at a time, with user
 * names resolved per row through GetUserName and GetAttachedByUserName. When no row matches but a
 * process record exists for the case, one placeholder document is yielded instead. When
 * InitializeDatabaseConnection fails, the sequence is empty.
 */
namespace Torrador.FileTransfer.Service.Worker.Controller;

using Torrador.FileTransfer.Service.Common.Api.Models.Request;
using Torrador.FileTransfer.Service.Common.Api.Models.Response;
using Torrador.IXROVO.Database.Tables;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

public partial class LePortalController : BaseController
{
	/// <summary>
	/// The method is an async iterator, so rows are produced while the response is being written
	/// rather than collected first.
	/// </summary>
	[HttpPost("getLeDocuments")]
	[ProducesResponseType(typeof(IAsyncEnumerable<LeDocument>), StatusCodes.Status200OK)]
	[ProducesResponseType(typeof(string), StatusCodes.Status400BadRequest)]
	[ProducesResponseType(typeof(string), StatusCodes.Status401Unauthorized)]
	[ProducesResponseType(typeof(string), StatusCodes.Status403Forbidden)]
	[ProducesResponseType(typeof(string), StatusCodes.Status404NotFound)]
	[ProducesResponseType(typeof(string), StatusCodes.Status500InternalServerError)]
	public async IAsyncEnumerable<LeDocument?> GetLeDocuments(DocumentsRequest request)
	{
		// The using declaration sits inside an iterator, so the pushed Instance property stays on
		// the log context until enumeration finishes or is abandoned.
		using var instanceName = Serilog.Context.LogContext.PushProperty("Instance", $"{GetType().Name}_{DbTenant}");

		// On failure nothing is yielded and no error is raised, so the caller receives an empty
		// sequence.
		if (InitializeDatabaseConnection())
		{
			// Each join uses into plus DefaultIfEmpty, which makes it a left join: a description
			// is kept even without matching data, type, kind, KDL or process rows. The KDL type
			// table is joined twice, once by KdlTypeId against Id and once by KdlTypeExtId against
			// Ext_LE_ID.
			var documents = from docDesc in Database.tEvraraLEDocumentDescription
				join docData in Database.tEvraraLEDocumentData on docDesc.documentId equals docData.DocumentId into docData
				from d in docData.DefaultIfEmpty()
				join docType in Database.tEvraraLeDocumentType on docDesc.DocumentType equals docType.MainDocumentType into docType
				from t in docType.DefaultIfEmpty()
				join docKind in Database.tEvraraLeDocumentKind on docDesc.DocumentKind equals docKind.Id into docKind
				from k in docKind.DefaultIfEmpty()
				join kdlType in Database.tEvraraLeKdlTypes on docDesc.KdlTypeId equals kdlType.Id into kdlType
				from ks in kdlType.DefaultIfEmpty()
				join kdlTypeOld in Database.tEvraraLeKdlTypes on docDesc.KdlTypeExtId equals kdlTypeOld.Ext_LE_ID into kdlTypeOld
				from kso in kdlTypeOld.DefaultIfEmpty()
				join proc in Database.tEvraraLEProcess on docDesc.VorgangsId equals proc.VorgangsId into proc
				from p in proc.DefaultIfEmpty()
				select new
				{
					// The code fields fall back in a fixed order: the description's own value,
					// then the match by external id, then the match by Id. For example, ClassCode
					// null on the description, "A" on kso and "B" on ks gives "A". When no kind
					// row matches, the kind fields become null and DocumentKindMainType becomes 0.
					VorgangsId = docDesc.VorgangsId,
					DocumentType = docDesc.DocumentType,
					DocumentTypeName = t.DocumentType,
					DocumentTypeDescription = t.Description,
					DocumentKindID = k == null ? null : (int?)k.Id,
					DocumentKindName = k == null ? null : k.DocumentKind,
					DocumentKindDescription = k == null ? null : k.Description,
					DocumentKindMainType = k == null ? 0 : k.MainDocumentType,
					ProcessCreateDate = p.Createdate,
					CreateDate = docDesc.CreateDate,
					DocumentName = docDesc.DocumentName,
					DocumentDescription = docDesc.DocumentDescription,
					documentId = docDesc.documentId,
					DocumentSize = docDesc.DocumentSize,
					Ursprung = docDesc.Ursprung,
					FolderID = docDesc.FolderID,
					UploadedOn = docDesc.UploadedOn,
					UploadBy = docDesc.UploadBy,
					KhFallNr = p.KhFallNr,
					ComplaintId = docDesc.ComplaintID,
					FilePath = d.DocumentPath,
					FileName = docDesc.OriginalFileName,
					UploadState = d.LEPortalStatus,
					VorgangsTyp = p.VorgangsTyp,
					ExterneVorgangsNummer = p.ExterneVorgangsNummer,
					ArchivedOn = docDesc.ArchiviertAm,
					AcknowledgedOn = docDesc.QuittiertAm,
					IsScan = docDesc.IsScan,
					IsUserAttached = docDesc.IsUserAttached,
					MimeType = docDesc.MimeType,
					KdlTypeId = docDesc.KdlTypeId,
					KdlTypeExtId = docDesc.KdlTypeExtId,
					ModifiedBy = docDesc.ModifiedBy,
					ClassCode = docDesc.ClassCode ?? kso.Class_code ?? ks.Class_code,
					ClassCodeText = docDesc.ClassCodeText ?? kso.Class_code_text ?? ks.Class_code_text,
					EventCodeList = docDesc.EventCodeList ?? kso.Event_code_list ?? ks.Event_code_list,
					EventCodeListText = docDesc.EventCodeListText ?? kso.Event_code_list_text ?? ks.Event_code_list_text,
					TypeCode = docDesc.TypeCode ?? kso.Type_code ?? ks.Type_code,
					TypeCodeText = docDesc.TypeCodeText ?? kso.Type_code_text ?? ks.Type_code_text,
					KdlDocumentTitle = kso.Document_title ?? ks.Document_title,
					KdlDocumentType = kso.Document_type ?? ks.Document_type,
					Document_Title_extension = docDesc.Document_Title_extension ?? string.Empty,
					viewed = p.viewed
				};

			// Records whether at least one row was yielded, which decides whether the placeholder
			// branch runs.
			var hasDocuments = false;

			// The case-id filter is applied to the projected query, so it compares against the
			// joined process's KhFallNr. Descriptions with no process row have a null KhFallNr and
			// match only a null CaseIdHospital.
			await foreach (var i in documents.Where(i => request.CaseIdHospital == i.KhFallNr).AsAsyncEnumerable().ConfigureAwait(false))
			{
				hasDocuments = true;

				// Ursprung is parsed as an integer for AttachedBy; a non-numeric value such as
				// "SYSTEM" gives 0. Null UploadState becomes an empty string, and null IsScan,
				// IsUserAttached and viewed become false.
				yield return new LeDocument
				{
					VorgangsId = i.VorgangsId,

					ProcessCreateDate = i.ProcessCreateDate,

					DocumentType = i.DocumentType,
					DocumentTypeName = i.DocumentTypeName,
					DocumentTypeDescription = i.DocumentTypeDescription,

					DocumentKindID = i.DocumentKindID,
					DocumentKindName = i.DocumentKindName,
					DocumentKindDescription = i.DocumentKindDescription,
					DocumentKindMainType = i.DocumentKindMainType,

					AttachedOn = i.CreateDate,

					ModifiedBy = i.ModifiedBy,

					Description = i.DocumentDescription,
					Name = i.DocumentName,
					DocumentId = i.documentId,
					Size = i.DocumentSize,
					FolderId = i.FolderID,

					UploadedOn = i.UploadedOn,

					UploadedBy = i.UploadBy,
					UploadedByUserName = await GetUserName(i.UploadBy).ConfigureAwait(false),

					FilePath = i.FilePath,
					FileName = i.FileName,
					UploadState = i.UploadState ?? string.Empty,

					VorgangsTyp = i.VorgangsTyp,
					ExterneVorgangsNummer = i.ExterneVorgangsNummer,

					AttachedBy = int.TryParse(i.Ursprung, out var ursprung) ? ursprung : 0,
					AttachedByUserName = await GetAttachedByUserName(i.Ursprung).ConfigureAwait(false),

					IsLE = true,

					ArchivedOn = i.ArchivedOn,
					AcknowledgedOn = i.AcknowledgedOn,

					IsScan = i.IsScan ?? false,
					IsUserAttached = i.IsUserAttached ?? false,
					MimeType = i.MimeType,

					KdlTypeId = i.KdlTypeId,
					KdlTypeExtId = i.KdlTypeExtId,

					ClassCode = i.ClassCode,
					ClassCodeText = i.ClassCodeText,
					EventCodeList = i.EventCodeList,
					EventCodeListText = i.EventCodeListText,
					TypeCode = i.TypeCode,
					TypeCodeText = i.TypeCodeText,
					KdlDocumentTitle = i.KdlDocumentTitle,
					KdlDocumentType = i.KdlDocumentType,
					Document_Title_extension = i.Document_Title_extension,

					CaseIdHospital = i.KhFallNr,
					IsLeViewed = i.viewed ?? false
				};
			}

			// The existence check runs only after the loop, because the flag is set only while
			// rows are streaming.
			if (!hasDocuments)
			{
				// Only the existence of a process row for the case matters here; none of its
				// fields are read.
				var kasState = await Database.tEvraraLEProcess.FirstOrDefaultAsync(p => request.CaseIdHospital == p.KhFallNr).ConfigureAwait(false);

				if (kasState is not null)
				{
					// The placeholder is marked by Id -1 and IsPlaceholder true and is stamped
					// with the current local time. If no process row exists either, the sequence
					// ends empty.
					yield return new LeDocument
					{
						VorgangsId = string.Empty,
						DocumentType = default,
						CreateDate = DateTime.Now,
						Description = "Es wurden keine Dokumente seitens des MD bereitgestellt!",
						Name = "Kein Dokument vorhanden!",
						Id = -1,
						DocumentId = string.Empty,
						Size = default,
						Ursprung = "SYSTEM",
						FolderId = default,
						UploadedOn = default,
						UploadedBy = default,
						FilePath = string.Empty,
						FileName = string.Empty,
						UploadState = string.Empty,
						VorgangsTyp = string.Empty,
						ExterneVorgangsNummer = string.Empty,
						IsPlaceholder = true
					};
				}
			}
		}
	}
}
