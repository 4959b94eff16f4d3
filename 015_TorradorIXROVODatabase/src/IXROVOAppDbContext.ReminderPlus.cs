using Torrador.IXROVO.Database.CustomQueryResults;
using Torrador.IXROVO.Database.Interfaces;
using Torrador.IXROVO.Database.Tables;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Concurrent;
#if REMINDER_PLUS // the Reminder+ replica queries (P21 replica, [LKF], [TORRADOR], [MDDQS]); their types are not in this code
using Torrador.IXROVO.Database.Ids;
#endif

namespace Torrador.IXROVO.Database
{
    /// <summary>
    /// IXROVO application DB context initialization
    /// </summary>
    public partial class IXROVOAppDbContext : DbContext
    {
#if REMINDER_PLUS // the Reminder+ replica queries (P21 replica, [LKF], [TORRADOR], [MDDQS]); their types are not in this code
        private async Task<OriginalP21CaseResult>
            GetOriginalInfoFromP21AsyncV2(long faellisKey, AdmTypes admType, MedicalServices medicalService,
                DateTime admission, DateTime appointment, string docId)
        {
            // The replica queries take the key as a string, so it is converted once and the same
            // string is used for all of them.
            string faellisKeyString = faellisKey.ToString();
            CaseIds caseId = await this.GetCaseIdAsync(faellisKeyString);
            List<CaseProcedure> procedures = await this.GetOriginalCaseProcedureListAsync(faellisKeyString);
            SelectedMedicalService selectedMedicalService =
                await this.GetSelectedMedicalServiceAsync(faellisKeyString, medicalService);
            // The admission type given by the caller may be replaced here, so the result uses the
            // value this check returns.
            admType = await this.CheckForEmergencyAdmissionTypeAsync(admType, faellisKey);

            return OriginalP21CaseResult.CreateFrom(caseId, procedures, selectedMedicalService, admType, admission,
                appointment, docId);
        }

        /// <summary>
        /// New calls for calls to P21 replica DB from Winforms for Reminder/Reminder+ flow
        /// </summary>
        /// <param name="caseIdsHospital"></param>
        /// <param name="appointmentDateMedicalService"></param>
        /// <returns></returns>
        public async Task<double> SumFeeForCasesAsync(IList<string> caseIdsHospital, DateTime appointmentDateMedicalService)
        {
            double sumFee = 0;
            double difference;
            double? feeOrNull;
            double fee;

            foreach (string caseId in caseIdsHospital)
            {
                // Each case costs one query here plus one fee lookup, issued one after another
                // inside the loop.
                Faelle faelle = await this.GetCaseFromP21Async(caseId).ConfigureAwait(false);

                // A case id with no row in the replica is skipped, not treated as an error, so an
                // empty or fully unknown list sums to 0.
                if (faelle != null)
                {
                    // Days from the appointment to the admission date: the appointment is
                    // subtracted from the admission, so the value is positive only when the
                    // admission comes later. Example: admission on the 10th, appointment on the
                    // 3rd gives 7.
                    difference = (faelle.Einweisungsdatum - appointmentDateMedicalService).TotalDays;
                    // A difference with no matching fee band returns null, and that case then adds
                    // nothing to the sum.
                    feeOrNull = await this.GetFeeForReminderPlusAsync(difference).ConfigureAwait(false);

                    if (feeOrNull != null)
                    {
                        fee = feeOrNull.Value;
                        sumFee += fee;
                    }
                }
            }

            return sumFee;
        }

#endif
        /// <summary>
        /// New obj src initialisation with null so they can get their value from the env variables
        /// </summary>
        /// <param name="options"></param>
        public IXROVOAppDbContext(DbContextOptions<IXROVOAppDbContext> options)
            : base(options)
        {
        }

#if REMINDER_PLUS // the Reminder+ replica queries (P21 replica, [LKF], [TORRADOR], [MDDQS]); their types are not in this code
        /// <summary>
        /// Process table
        /// </summary>
        public DbSet<Tables.Process> Processes { get; set; }

        /// <summary>
        /// Process table
        /// </summary>
        public DbSet<Procedure> Procedures { get; set; }

        /// <summary>
        /// User process table
        /// </summary>
        public DbSet<UserProcess> UserProcesses { get; set; }

        /// <summary>
        /// Contact history with subject id
        /// </summary>
        public DbSet<ContactHistory> ContactHistories { get; set; }

        /// <summary>
        /// Contact history template with subject id
        /// </summary>
        public DbSet<ContactHistoryTemplate> ContactHistoryTemplates { get; set; }

        /// <summary>
        /// Contact history send out user overviews
        /// </summary>
        public DbSet<UserOverview> ContactHistoryUserOverviews { get; set; }

        /// <summary>
        /// ContactHistoryMedicalServices
        /// </summary>
        public DbSet<ContactHistoryMedicalService> ContactHistoryMedicalServices { get; set; }

        public DbSet<CustomQueryResults.ReviewerInReminderResult> ReviewersInReminders { get; set; }

        public DbSet<CustomQueryResults.UserProcessSummaryResult> UserProcessSummaryResults { get; set; }

        public DbSet<CustomQueryResults.OriginalP21CaseResult> OriginalP21CaseResults { get; set; }

        public DbSet<CustomQueryResults.ProcedureForReminderPlusResult> ProceduresForReminderPlusResults { get; set; }

        /// <summary>
        /// Get the case details for a specific case in P21's replica DB
        /// </summary>
        /// <param name="caseId"></param>
        /// <returns></returns>
        private async Task<Faelle> GetCaseFromP21Async(string caseId)
        {
            SqlParameter sqlFAELLIS_KEY = new SqlParameter("@FAELLIS_KEY", caseId);

            // TOP 1 without ORDER BY means that, for a key with several rows, it is not fixed
            // which row comes back.
            var data = await this.Faelle.FromSqlRaw(
                    @"SELECT TOP 1 *
                            FROM FAELLE F
                            WHERE F.FAELLIS_KEY = @FAELLIS_KEY",
                    sqlFAELLIS_KEY)
                .ToListAsync();

            return data?.FirstOrDefault();
        }

        /// <summary>
        /// Get the cases for procedures in P21's replica DB
        /// </summary>
        /// <param name="faellisKey"></param>
        /// <returns></returns>
        private async Task<List<CaseProcedure>> GetOriginalCaseProcedureListAsync(string faellisKey)
        {
            // The initialisation runs before each procedure query is issued.
            await InitProceduresForReminderPlusResults();
            SqlParameter sqlFaellisKey = new("@FAELLIS_KEY", faellisKey);
            List<CustomQueryResults.ProcedureForReminderPlusResult> data = await this.ProceduresForReminderPlusResults.FromSqlRaw(
                    @"SELECT IcdV6.BEZEICHNUNG AS ICD,
                             OpsV22.BEZEICHNUNG AS OPS,
                             OpsV23.BEZEICHNUNG AS OPS_V23,
                             Prozeduren.LEIS_TEXT AS PROC,
                             NULL AS STYLE,
                             Prozeduren.LEIS_DATUM AS DATETIME,
                             Prozeduren.FAELLIS_KEY AS CASE_ID
                        FROM [LKF].[PROZEDUREN] Prozeduren
                        JOIN DEFINITIONEN Definitionen ON
                             (Prozeduren.LEIS_ART1 = Definitionen.WERTEFELD_NUMMER AND
                              Prozeduren.LEIS_ART2 = Definitionen.WERTEFELD_UNTER_NUMMER AND
                              Prozeduren.LEIS_ART3 = Definitionen.WERTEFELD_UNTER_UNTER_NUMMER AND
                              Prozeduren.LEIS_ART4 = Definitionen.WERTEFELD_SEMANTIK)
                        JOIN [LKF].[LEISTART_VARIANTEN] VARIANTEN ON VARIANTEN.ART_KEY = Definitionen.KEY_LABEL
                        JOIN DEFKAT_ELEMENTE Defkat ON Defkat.INTERNE_ID = VARIANTEN.VKAT_KEY
                        JOIN (
                             SELECT JOINVERZIERUNG.KEY_LABEL KEYLABEL, JOINVERZIERUNG.VARIANTE_AKTIV ACTIVE
                               FROM LEISTART_VARIANTEN JOINVERZIERUNG) Table4
                             ON Table4.KEYLABEL = Definitionen.KEY_LABEL
                        JOIN [LKF].[DEFKAT_ELEMENTE_VARIANTEN] DefkatV ON DefkatV.DEFKAT_KEY = Defkat.KAT_KEY
                        JOIN KATALOGWERTE Kataloge ON Kataloge.KATALOGWERTE_KEY = DefkatV.KATWERT_KEY
                   LEFT JOIN [TORRADOR].[BEHANDLUNGSTRAEGER_CODE] IcdV6 ON (Prozeduren.LEIS_ART1 = IcdV6.NUMMER AND (IcdV6.STATUS = 'aktiv' OR IcdV6.TEXTSYSTEM = '22'))
                   LEFT JOIN [TORRADOR].[BEHANDLUNGSTRAEGER_CODE] OpsV22 ON (Prozeduren.LEIS_ART2 = OpsV22.NUMMER AND (OpsV22.STATUS = 'aktiv' OR OpsV22.TEXTSYSTEM = '22') AND OpsV22.SEGMENT = '1')
                   LEFT JOIN [TORRADOR].[BEHANDLUNGSTRAEGER_CODE] OpsV23 ON (Prozeduren.LEIS_ART2 = OpsV23.NUMMER AND OpsV23.TEXTSYSTEM >= '23' AND OpsV23.SEGMENT = '1')
                       WHERE Prozeduren.FAELLIS_KEY = @FAELLIS_KEY",
                    sqlFaellisKey)
                .ToListAsync();

            return CaseProcedure.CreateFrom(data);
        }

        /// <summary>
        /// Query the P21 replica DB for procedure details and classify the selected service
        /// based on that
        /// </summary>
        /// <param name="faellisKeyString"></param>
        /// <param name="medicalService"></param>
        /// <returns></returns>
        private async Task<SelectedMedicalService> GetSelectedMedicalServiceAsync(
            string faellisKeyString,
            MedicalServices medicalService)
        {
            // The anaesthetic boundary check, with its extra query, runs only for services of the
            // general clinical basis; every other service is classified without it.
            if (IsGeneralClinicalBasis(medicalService))
            {
                bool isAnastheticOverBoundary =
                    await this.CheckIfAnastheticOverBoundaryAsync(faellisKeyString);

                return SelectedMedicalService.For(medicalService, isAnastheticOverBoundary);
            }

            return SelectedMedicalService.For(medicalService);
        }

        /// <summary>
        /// Gets fee for a days calculated until the appointment for this case.
        /// </summary>
        /// <param name="amountOfDays"></param>
        /// <returns></returns>
        private async Task<double?> GetFeeForReminderPlusAsync(double amountOfDays)
        {
            var data = await this.FeeScheduleReminderPlusEntities
                .FromSqlRaw(
                    @"SELECT *
                      FROM [MDDQS].FH_HealthMDReminderPlus WHERE @DifferenceInDays BETWEEN RangeLower AND RangeUpper",

                    new SqlParameter("@DifferenceInDays", amountOfDays))
                .ToListAsync();

            // When several fee bands overlap the difference, the first row the database returns is
            // used; the query has no ORDER BY, so that choice is not fixed.
            return (double?)data?.FirstOrDefault()?.Fee;
        }
#endif
    }
}
