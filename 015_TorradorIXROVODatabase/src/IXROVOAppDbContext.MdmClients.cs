/*
 * Registers MDM clients and resolves them again from their API keys. It also builds a deferred
 * query of cases changed after a transfer, sets SQL Server options, and marks grouper-relevant
 * diagnoses on original case results. RegisterMdmClient inserts or updates a row matched by Text
 * and returns an encrypted key built from that row's Id. GetMdmClientByApiKey undoes the same
 * encryption and Base64 layering to find the row, so both methods must use the same SimpleAes
 * setup. The two Mark methods apply one rule to two different result types.
 */
using System.Collections.Immutable;
using System.Data;
using System.Linq.Expressions;
using System.Text;
using System.Text.Json;
using Torrador.IXROVO.Common;
using Torrador.IXROVO.Common.Extensions.Pollyfills;
using Torrador.IXROVO.Common.Security.Encryption;
using Torrador.IXROVO.DRG;
using Torrador.IXROVO.Database.CustomQueryResults;
using Torrador.IXROVO.Database.Enums;
using Torrador.IXROVO.Database.Extensions;
using Torrador.IXROVO.Database.Interfaces;
using Torrador.IXROVO.Database.Models;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Views;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Design;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.SqlServer.Infrastructure.Internal;
using Microsoft.EntityFrameworkCore.Storage;
using ArgumentNullException = Torrador.IXROVO.Common.Extensions.Pollyfills.ArgumentNullException;
using Diagnose = Torrador.IXROVO.Database.Tables.Diagnose;
using Operationen = Torrador.IXROVO.Database.Tables.Operationen;
using tEvraraMailMetaData_Recipients = Torrador.IXROVO.Database.Tables.tEvraraMailMetaData_Recipients;
using Torrador.IXROVO.Database.StoredProcedureModels;

namespace Torrador.IXROVO.Database {
    public partial class IXROVOAppDbContext : DbContext {

        /// <summary>
        /// Erstellt einen Eintrag in der Datenbank für den MDM Client
        /// Der APi-Schlüssel wird auf der Basis von Konfigurationsparameter und den erzeugten Datenbankfeldern erzeugt
        /// </summary>
        /// <param name="text"></param>
        /// <param name="expirationDate"></param>
        /// <param name="ikList"></param>
        /// <param name="remoteHostname"></param>
        /// <param name="currentUsername"></param>
        /// <returns></returns>
        public async Task<string> RegisterMdmClient(string text, DateTime expirationDate, string ikList, string remoteHostname, string currentUsername) {
            string? apiKey;
            // The new entity is both the insert candidate and the source of the values copied onto
            // an existing row.
            tEvraraMdmClientApiKeys tEvraraMdmClientApiKeys = new tEvraraMdmClientApiKeys() {
                Text = text,
                ExpirationDate = expirationDate,
                IkList = ikList,
                IsBlocked = false,
                LastContact = DateTime.Now,
                RemoteHostname = remoteHostname,
                CurrentUser = currentUsername
            };

            ArgumentNullException.ThrowIfNull(this.tEvraraMdmClientApiKeys, nameof(tEvraraMdmClientApiKeys));

            // Text is the matching key, so registering the same Text again updates the existing
            // row instead of adding a second one. That update resets IsBlocked to false and
            // LastContact to now.
            tEvraraMdmClientApiKeys? tMdmClient = await this.tEvraraMdmClientApiKeys.FirstOrDefaultAsync(k => k.Text == tEvraraMdmClientApiKeys.Text);
            int? clientId = null;

            if (tMdmClient != null) {
                tMdmClient.LastContact = tEvraraMdmClientApiKeys.LastContact;
                tMdmClient.ExpirationDate = tEvraraMdmClientApiKeys.ExpirationDate;
                tMdmClient.IkList = tEvraraMdmClientApiKeys.IkList;
                tMdmClient.IsBlocked = tEvraraMdmClientApiKeys.IsBlocked;
                tMdmClient.RemoteHostname = tEvraraMdmClientApiKeys.RemoteHostname;
                tMdmClient.CurrentUser = tEvraraMdmClientApiKeys.CurrentUser;

                Update(tMdmClient);
                // The Id is already known here because the row was loaded from the database.
                clientId = tMdmClient.Id;
                await SaveChangesAsync().ConfigureAwait(false);
            }
            else {
                var result = await AddAsync(tEvraraMdmClientApiKeys).ConfigureAwait(false);
                await SaveChangesAsync().ConfigureAwait(false);
                // The Id is read only after SaveChangesAsync, so a key generated by the database
                // on insert is available.
                clientId = result.Entity.Id;
            }

            // clientId is set on both branches, so the key is the Id as text. For example, Id 42
            // becomes "42", then its UTF-8 bytes, then Base64 "NDI=", and finally that string is
            // encrypted.
            apiKey = await SimpleAes.EncryptAsync(Convert.ToBase64String(Encoding.UTF8.GetBytes((clientId.ToString() ?? string.Empty)))).ConfigureAwait(false);

            return apiKey;
        }

        /// <summary>
        /// Holt den Mdm-Client aufgrund des vorliegenden API-Keys
        /// Die Verschlüsselung des API-Schlüssels wird über die Applikationskonfiguration erzeugt.
        /// </summary>
        /// <param name="apiKey"></param>
        /// <returns></returns>
        public async Task<tEvraraMdmClientApiKeys?> GetMdmClientByApiKey(string apiKey) {
            // Reverses the layering from RegisterMdmClient: decrypt to the Base64 text (for
            // example "NDI="), then decode it back to "42". Input that does not decode as Base64
            // makes Convert.FromBase64String throw a FormatException.
            var iPIdBytes = Encoding.UTF8.GetBytes((await SimpleAes.DecryptAsync(apiKey).ConfigureAwait(false)));
            string clientId = Encoding.UTF8.GetString(Convert.FromBase64String(Encoding.UTF8.GetString(iPIdBytes)));

            ArgumentNullException.ThrowIfNull(tEvraraMdmClientApiKeys, nameof(tEvraraMdmClientApiKeys));

            // The match compares the Id's string form with the decoded text exactly, so "042"
            // would not find Id 42.
            tEvraraMdmClientApiKeys? tMdmClient = await tEvraraMdmClientApiKeys.FirstOrDefaultAsync(k => k.Id.ToString() == clientId).ConfigureAwait(false);

            return tMdmClient!;
        }

        /// <summary>
        /// Returns a deferred query that runs only when enumerated. A case qualifies if it has a
        /// transfer history entry whose TransferZeit is later than its complaint's ModifiedOn.
        /// Because the SimVarID == 1 test sits inside Any, a case without any history entry never
        /// qualifies.
        /// </summary>
        public async Task<IQueryable<ViewEvraraCasesChangedFromImport>> GetEvraraCasesChangedFromImport() {
            ArgumentNullException.ThrowIfNull(tEvraraCase, nameof(tEvraraCase));
            return tEvraraCase.Where(cse => cse.TransferHistorie.Any(t => cse.Complaint.ModifiedOn < t.TransferZeit && cse.SimVarID == 1))
                .Select(cse => new ViewEvraraCasesChangedFromImport() {
                    ComplaintID = cse.ComplaintID,
                    ModifiedOn = cse.ModifiedOn,
                    CaseID = cse.CaseID,
                    CaseIDsHospital = cse.Complaint.CaseIDsHospital,
                    SourceImport = cse.SourceImport
                });
        }

        /// <summary>
        /// Sets IsGrouperRelevant on every EL and ND diagnosis considered, and sets IsHd on the
        /// first such EL whose IsActive is not false (null counts as active). If any diagnosis has
        /// no DeptCode or equals PseudoDeptCode0, only those are considered; otherwise all are. For
        /// example, with DeptCodes null, 10 and 20 and PseudoDeptCode0 10, only the first two
        /// count. Flags already set to true are never cleared.
        /// </summary>
        internal static void MarkOriginal301GrouperRelevantDiagnoses(Original301CaseResult cse) {
            if (cse.Diagnoses == null) return;

            var useOtherDepartmentCode = cse.Diagnoses.Any(d => d.DeptCode == null || d.DeptCode == cse.PseudoDeptCode0);
            bool wasHdSet = false;

            var diagnoses = !useOtherDepartmentCode ? cse.Diagnoses : cse.Diagnoses.Where(d => d.DeptCode == null || d.DeptCode == cse.PseudoDeptCode0);
            foreach (var diagnose in diagnoses) {
                if (diagnose.DiagType == DiagType.EL) {
                    diagnose.IsGrouperRelevant = true;
                    if (!wasHdSet && diagnose.IsActive != false) {
                        diagnose.IsHd = true;
                        wasHdSet = true;
                    }
                }
                else if (diagnose.DiagType == DiagType.ND) {
                    diagnose.IsGrouperRelevant = true;
                }
            }
        }

        private void ConfigureOptions(SqlServerDbContextOptionsBuilder opts) {
            // The cast truncates to whole seconds, so a timeout of 90.7 seconds becomes 90.
            opts.CommandTimeout((int) CommandTimeout.TotalSeconds);
            opts.AddBulk(options => {
                // FILESTREAM can't be used with SqlBulkInsert
                options.EnableBulkInsert(false);
            });
        }

        /// <summary>
        /// Same rule as MarkOriginal301GrouperRelevantDiagnoses, applied to P21 results; a change
        /// to one usually belongs in both.
        /// </summary>
        internal static void MarkOriginalP21GrouperRelevantDiagnoses(OriginalP21CaseResult cse) {

            if (cse.Diagnoses == null) return;

            var useOtherDepartmentCode = cse.Diagnoses.Any(d => d.DeptCode == null || d.DeptCode == cse.PseudoDeptCode0);
            bool wasHdSet = false;

            var diagnoses = !useOtherDepartmentCode ? cse.Diagnoses : cse.Diagnoses.Where(d => d.DeptCode == null || d.DeptCode == cse.PseudoDeptCode0);

            foreach (var diagnose in diagnoses) {
                if (diagnose.DiagType == DiagType.EL) {
                    diagnose.IsGrouperRelevant = true;
                    if (!wasHdSet && diagnose.IsActive != false) {
                        diagnose.IsHd = true;
                        wasHdSet = true;
                    }
                }
                else if (diagnose.DiagType == DiagType.ND) {
                    diagnose.IsGrouperRelevant = true;
                }
            }
        }
    }
}
