/*
 * Configures the Entity Framework Core model for this context: how entity classes map to tables,
 * views and stored-procedure results, and how rows link to each other. Many tables get composite
 * primary keys, given as property names or anonymous types. Relationships are declared from the
 * principal side and tied to explicit foreign-key properties, and for cases some are tied to
 * non-primary principal keys. Money and small-integer columns get explicit SQL types. A
 * system-versioning extension runs part way through, so the order of the calls below matters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Torrador.IXROVO.Database.Extensions;
using Torrador.IXROVO.Database.StoredProcedureModels;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Tables._301.Segments;
using Torrador.IXROVO.Database.Views;
using Serilog.Events;

namespace Torrador.IXROVO.Database;

public partial class IXROVOAppDbContext : DbContext
{
    /// <summary>
    /// EF Core calls this when it first builds the model for this context type and then reuses that
    /// model. Every key, relationship and column type set here must therefore match the real
    /// database schema, or queries and saves fail at run time.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        //Definitions needed for entities that represent
        //Tables based on other models
        modelBuilder.Entity<tEvraraCaseInsuranceMapping>(eb => { eb.HasKey(i => new { i.FallNr }); });

        // A contact person row points to its court through CourtID. Because Court and
        // CourtContactPersons are the two ends of the same relationship, setting either navigation
        // lets EF fill CourtID when it saves.
        modelBuilder.Entity<tEvraraCourt>(eb =>
        {
            eb.HasMany(c => c.CourtContactPersons)
                .WithOne(p => p.Court)
                .HasForeignKey(p => p.CourtID);
        });

        // The same pattern as for courts, with LawFirmID as the foreign key on the contact person.
        modelBuilder.Entity<tEvraraLawFirm>(eb =>
        {
            eb.HasMany(f => f.LawFirmContactPersons)
                .WithOne(p => p.LawFirm)
                .HasForeignKey(p => p.LawFirmID);
        });

        // A denial is identified by role and feature together. One role can deny many features,
        // but the same role and feature pair can be stored only once.
        modelBuilder.Entity<tEvraraUserRolePermissionDenial>().HasKey(e => new
        {
            e.UserRoleID,
            e.FeatureID
        });

        // The user-level counterpart of the role denials, keyed by user and feature.
        modelBuilder.Entity<tEvraraUserPermissionDenial>().HasKey(e => new
        {
            e.UserID,
            e.FeatureID
        });

        // A one-member anonymous type gives a single-column key, the same as HasKey(e => e.Id).
        modelBuilder.Entity<tEvraraUserSettings>().HasKey(e => new
        {
            e.Id
        });

        // A three-part key: rows (G1, F1, R1) and (G1, F1, R2) can coexist, because they differ
        // only in group role.
        modelBuilder.Entity<tEvraraGroupPermission>().HasKey(e => new
        {
            e.GroupID,
            e.FeatureID,
            e.GroupRoleID
        });

        //Definitions for, but not limited to, pagination in Stored Procedures
        modelBuilder.Entity<ComplaintList>(eb => { eb.HasNoKey(); });

        //Definitions required for View Entities of Views
        modelBuilder.Entity<v301Case>(eb =>
        {
            // A keyless type is read-only. EF does not track its rows or save them, and it returns
            // rows that look alike as separate objects.
            eb.HasNoKey();
            // EF reads this type from the named view and does not create the view, so the view
            // must already exist in the database.
            eb.ToView("v301Case");
        });

        modelBuilder.Entity<vP21Case>(eb =>
        {
            eb.HasNoKey();
            eb.ToView("vP21Case");
            // SumFee is read and parameterized as the SQL Server money type.
            eb.Property(x => x.SumFee).HasColumnType("money");
        });

        modelBuilder.Entity<tDwhEntgeltAbg>(eb =>
        {
            // Keys given as strings must match the CLR property names exactly, including case. A
            // mismatch is only found when the model is built, where EF throws.
            eb.HasKey(new[] {"key_Ik", "key_EntlStandort", "key_FallNr", "key_LfdNr"});
            eb.Property(a => a.EntgBetrag).HasColumnType("money");
        });

        modelBuilder.Entity<tDwhProzedur>(eb =>
        {
            eb.HasKey(new[] {"key_Ik", "key_EntlStandort", "key_FallNr", "key_LfdNr"});
        });

        // SeqNum numbers rows within one case, so (1, A) and (1, B) are different rows.
        modelBuilder.Entity<tEvraraProcedure>(eb => { eb.HasKey(new[] {"SeqNum", "CaseID"}); });

        // "Fallnr" and "lfdNr" keep the casing of this class's properties; other classes spell
        // FallNr differently, so copy names per class.
        modelBuilder.Entity<Operationen>(eb => { eb.HasKey(new[] {"Fallnr", "lfdNr"}); });

        modelBuilder.Entity<Diagnose>(eb => { eb.HasKey(new[] {"Fallnr", "lfdNr"}); });

        modelBuilder.Entity<tDwhFall>(eb =>
        {
            // Fall rows are keyed by three parts. The other DWH tables here extend this key with
            // key_LfdNr for their per-case rows.
            eb.HasKey(new[]
                {"key_Ik", "key_EntlStandort", "key_FallNr"});
            eb.Property(f => f.EntgeltAbg).HasColumnType("money");
        });

        modelBuilder.Entity<tDwhDiagnose>(eb =>
        {
            // The column name differs from the property only in case. The string key below still
            // uses the property name "key_Ik", not the column name.
            eb.Property(d => d.key_Ik).HasColumnName("key_ik");
            eb.HasKey(new[]
            {
                "key_Ik",
                "key_EntlStandort",
                "key_FallNr",
                "key_LfdNr"
            });
        });

        modelBuilder.Entity<tDwhAbteilung>(eb =>
        {
            eb.HasKey(new[]
            {
                "key_Ik",
                "key_EntlStandort",
                "key_FallNr",
                "key_LfdNr"
            });
        });

        modelBuilder.Entity<tEvraraSimulationVariant>(eb =>
        {
            // This composite key is also the principal key of the two-part foreign key below.
            eb.HasKey(new[] {"SeqNum", "ComplaintID"});
            // Foreign-key parts pair with the principal key by position: SimVarID matches SeqNum
            // and ComplaintID matches ComplaintID. A case with SimVarID 2 and ComplaintID 7
            // therefore belongs to variant (2, 7).
            eb.HasMany(v => v.Cases)
                .WithOne(x => x.SimulationVariant)
                .HasForeignKey(x => new {x.SimVarID, x.ComplaintID});
        });

        modelBuilder.Entity<tEvraraCase>(eb =>
        {
            // HasPrincipalKey on a property other than the primary key makes EF treat CaseIDImport
            // as an alternate key, so it must be unique and non-null on every tEvraraCase row.
            eb.HasMany(x => x.TransferHistorie)
                .WithOne(h => h.tEvraraCase)
                .HasForeignKey(h => h.FallNr)
                .HasPrincipalKey(x => x.CaseIDImport);

            // Departments, diagnoses, invoices, fees and procedures join on CaseID, while
            // TransferHistorie and Pflegesaetze join on CaseIDImport. If CaseID is not the primary
            // key, EF treats it as another alternate key.
            eb.HasMany(x => x.tEvraraDepartments)
                .WithOne(d => d.Case)
                .HasForeignKey(d => d.CaseID)
                .HasPrincipalKey(x => x.CaseID);

            eb.HasMany(x => x.tEvraraDiagnoses)
                .WithOne(d => d.Case)
                .HasForeignKey(d => d.CaseID)
                .HasPrincipalKey(x => x.CaseID);

            eb.HasMany(x => x.tEvraraInvoices)
                .WithOne(i => i.Case)
                .HasForeignKey(i => i.CaseID)
                .HasPrincipalKey(x => x.CaseID);

            eb.HasMany(x => x.tEvraraFees)
                .WithOne(f => f.Case)
                .HasForeignKey(f => f.CaseID)
                .HasPrincipalKey(x => x.CaseID);

            // Fallnr on Pflegesaetze must hold a CaseIDImport value, not a CaseID, for this
            // navigation to load.
            eb.HasMany(x => x.Pflegesaetzes)
                .WithOne(p => p.Case)
                .HasForeignKey(p => p.Fallnr)
                .HasPrincipalKey(x => x.CaseIDImport);

            eb.HasMany(x => x.tEvraraProcedure)
                .WithOne(p => p.Case)
                .HasForeignKey(p => p.CaseID)
                .HasPrincipalKey(x => x.CaseID);
        });

        // The pair key allows each contact person to be linked to a given complaint only once.
        modelBuilder.Entity<tEvraraComplaintContactPerson>(eb => { eb.HasKey(new[] {"ComplaintID", "ContactPersonID"}); });

        // SeqNum counts data rows per document, the same way it counts per case elsewhere.
        modelBuilder.Entity<tEvraraDocumentData>(b => { b.HasKey(new[] {"SeqNum", "DocumentID"}); });

        modelBuilder.Entity<tEvraraCaseNotice>(b => { b.HasKey(new[] {"SeqNum", "CaseID"}); });

        modelBuilder.Entity<tEvraraDepartment>(eb => { eb.HasKey(new[] {"SeqNum", "CaseID"}); });

        modelBuilder.Entity<tEvraraFee>(eb =>
        {
            // Fee rows are numbered per case by SeqNum.
            eb.HasKey(new[] {"SeqNum", "CaseID"});

            eb.Property(f => f.SumFee)
                .HasColumnType("money");
        });

        modelBuilder.Entity<tEvraraDiagnosis>(b => { b.HasKey(new[] {"SeqNum", "CaseID"}); });

        modelBuilder.Entity<tEvraraInvoice>(eb =>
        {
            // Both amounts on an invoice use the money column type, like the fee sum.
            eb.HasKey(new[] {"SeqNum", "CaseID"});

            eb.Property(i => i.SumFee)
                .HasColumnType("money");

            eb.Property(i => i.PaidFee)
                .HasColumnType("money");
        });

        modelBuilder.Entity<Log_Nachrichten>(eb =>
        {
            // LfdNr on its own is not unique; it is unique only together with FileNr.
            eb.HasKey(new[]
            {
                "LfdNr", "FileNr"
            });
        });

        modelBuilder.Entity<Fallbemerkung>(eb => { eb.HasKey(new[] {"Fallnr", "lfdNr"}); });

        // Two transfers with the same FallNr and lfdNr can both be stored when their TransferZeit
        // or Maske differ.
        modelBuilder.Entity<TransferHistorie>(eb => { eb.HasKey(new[] {"FallNr", "lfdNr", "TransferZeit", "Maske"}); });

        modelBuilder.Entity<Rechnungen>(eb => { eb.HasKey(new[] {"lfdNr", "FallNr"}); });

        modelBuilder.Entity<Pflegesaetze>(eb =>
        {
            // The smallint properties below must hold values from -32768 to 32767 to fit their
            // columns.
            eb.HasKey(new[] {"lfdNr", "Fallnr"});
            eb.Property(p => p.Absenkung).HasColumnType("smallint");
            eb.Property(p => p.Anzahl).HasColumnType("smallint");
            eb.Property(p => p.AnzahlOhne).HasColumnType("smallint");
            eb.Property(p => p.InputEURO).HasColumnType("smallint");
        });

        modelBuilder.Entity<Entgelte>(eb =>
        {
            // Charge rows use the same lfdNr and Fallnr key pattern as Pflegesaetze.
            eb.HasKey(new[] {"lfdNr", "Fallnr"});
            eb.Property(e => e.InputEURO).HasColumnType("smallint");
            eb.Property(e => e.BerechneteTage).HasColumnType("smallint");
        });

        modelBuilder.Entity<tEvraraMailMetaData_Attachments>(eb =>
        {
            // An explicit join entity between mail metadata and attachments. Its pair key stops
            // the same attachment from being linked twice to one mail.
            eb.HasKey(a => new {a.MailMetadataID, a.AttachmentId});

            eb.HasOne(a => a.tEvraraMailAttachment)
                .WithMany(a => a.MetaData_Attachments)
                .HasForeignKey(a => a.AttachmentId);

            eb.HasOne(a => a.tEvraraMailMetadata)
                .WithMany(m => m.MetaData_Attachments)
                .HasForeignKey(a => a.MailMetadataID);
        });

        modelBuilder.Entity<tEvraraMailMetaData_Recipients>(eb =>
        {
            // The recipient counterpart of the attachment join, with the same one-link-per-pair
            // rule.
            eb.HasKey(r => new {r.MailMetadataID, r.RecipientId});

            eb.HasOne(r => r.tEvraraMailRecipients)
                .WithMany(r => r.MetaData_Recipients)
                .HasForeignKey(r => r.RecipientId);

            eb.HasOne(r => r.tEvraraMailMetadata)
                .WithMany(m => m.MetaData_Recipients)
                .HasForeignKey(r => r.MailMetadataID);
        });

        modelBuilder.Entity<tEvraraComplaint>(eb =>
        {
            // Every dependent collection of a complaint uses a ComplaintID property as its foreign
            // key back to the complaint.
            eb.HasMany(c => c.SideReasons)
                .WithOne(r => r.Complaint)
                .HasForeignKey(r => r.ComplaintID);
            eb.HasMany(c => c.WorkSteps)
                .WithOne(s => s.Complaint)
                .HasForeignKey(s => s.ComplaintID);
            eb.HasMany(c => c.Cases)
                .WithOne(x => x.Complaint)
                .HasForeignKey(x => x.ComplaintID);
            // The change-log side names its navigation ChangedComplaint, not Complaint.
            eb.HasMany(c => c.ChangeLogs)
                .WithOne(l => l.ChangedComplaint)
                .HasForeignKey(l => l.ComplaintID);
            eb.HasMany(c => c.ShortReasons)
                .WithOne(r => r.Complaint)
                .HasForeignKey(r => r.ComplaintID);
            eb.HasMany(c => c.ContactPersons)
                .WithOne(p => p.Complaint)
                .HasForeignKey(p => p.ComplaintID);
        });

        modelBuilder.Entity<vEvrara_Analyse>(eb =>
        {
            // A keyless, read-only view mapping, like the case views above.
            eb.HasNoKey();
            eb.ToView("vEvrara_Analyse");

            // These types do not change the view. They tell EF to read these columns as money and
            // to use that type when it sends values to compare with them.
            eb.Property(a => a.OriginalSum).HasColumnType("money");
            eb.Property(a => a.FirstSum).HasColumnType("money");
            eb.Property(a => a.FinalSum).HasColumnType("money");
            eb.Property(a => a.FinalDiffAmount).HasColumnType("money");
            eb.Property(a => a.Surcharge).HasColumnType("money");
            eb.Property(a => a.HealthInsuranceSum).HasColumnType("money");
            eb.Property(a => a.HospitalSum).HasColumnType("money");
            eb.Property(a => a.OpenItem).HasColumnType("money");
            eb.Property(a => a.SupplementCharge).HasColumnType("money");
            eb.Property(a => a.SupplementChargeProof).HasColumnType("money");
            eb.Property(a => a.EntgErloes).HasColumnType("money");
            eb.Property(a => a.EntgSonstige).HasColumnType("money");
            eb.Property(a => a.Zusatzentgelt).HasColumnType("money");
            eb.Property(a => a.SumCase).HasColumnType("money");
            eb.Property(a => a.SumFeeCase).HasColumnType("money");
            eb.Property(a => a.ZEFinal).HasColumnType("money");
            eb.Property(a => a.ZEDifference).HasColumnType("money");
            eb.Property(a => a.FeeMinusSurcharge).HasColumnType("money");
            eb.Property(a => a.ComparisonSum).HasColumnType("money");
            eb.Property(a => a.OriginalComparisonSumDifference).HasColumnType("money");
            eb.Property(a => a.OriginalHospitalSumDifference).HasColumnType("money");
            eb.Property(a => a.OriginalInitialSumDifference).HasColumnType("money");
            eb.Property(a => a.OriginalFinalSumDifference).HasColumnType("money");
            eb.Property(a => a.OriginalMDSumDifference).HasColumnType("money");
            eb.Property(a => a.NursingRevenueFinal).HasColumnType("money");
            eb.Property(a => a.NursingRevenueOriginal).HasColumnType("money");
            eb.Property(a => a.NursingRevenueComparison).HasColumnType("money");
            eb.Property(a => a.NursingRevenueInitial).HasColumnType("money");
            eb.Property(a => a.NursingRevenueMD).HasColumnType("money");
            eb.Property(a => a.NursingRevenueOwn).HasColumnType("money");
            eb.Property(a => a.NursingRevenueMisc).HasColumnType("money");
            eb.Property(a => a.NursingRevenueFinalDifference).HasColumnType("money");
            eb.Property(a => a.NursingRevenueComparisonDifference).HasColumnType("money");
            eb.Property(a => a.NursingRevenueInitialDifference).HasColumnType("money");
            eb.Property(a => a.NursingRevenueMDDifference).HasColumnType("money");
            eb.Property(a => a.NursingRevenueOwnDifference).HasColumnType("money");
            eb.Property(a => a.NursingRevenueMiscDifference).HasColumnType("money");
            eb.Property(a => a.OtherFeeFinal).HasColumnType("money");
            eb.Property(a => a.OtherFeeOriginal).HasColumnType("money");
            eb.Property(a => a.OtherFeeComparison).HasColumnType("money");
            eb.Property(a => a.OtherFeeInitial).HasColumnType("money");
            eb.Property(a => a.OtherFeeMD).HasColumnType("money");
            eb.Property(a => a.OtherFeeOwn).HasColumnType("money");
            eb.Property(a => a.OtherFeeMisc).HasColumnType("money");
            eb.Property(a => a.OtherFeeFinalDifference).HasColumnType("money");
            eb.Property(a => a.OtherFeeComparisonDifference).HasColumnType("money");
            eb.Property(a => a.OtherFeeInitialDifference).HasColumnType("money");
            eb.Property(a => a.OtherFeeFinalDifference).HasColumnType("money");
            eb.Property(a => a.OtherFeeMDDifference).HasColumnType("money");
            eb.Property(a => a.OtherFeeOwnDifference).HasColumnType("money");
            eb.Property(a => a.OtherFeeMiscDifference).HasColumnType("money");
        });

        modelBuilder.Entity<tEvraraStatisticMainSubInsuranceMapping>(eb =>
        {
            // One row per main and sub-insurance pair, so a pair cannot be mapped twice.
            eb.HasKey(m => new {m.MainHealthInsuranceId, m.SubHealthInsuranceId});

            // The insurance's MainSubInsuranceMappings are the mappings where it is the main
            // insurance; the sub-insurance relationship has no inverse collection (EF cannot use one
            // inverse navigation for two relationships).
            eb.HasOne(m => m.MainInsurance)
                .WithMany(i => i.MainSubInsuranceMappings)
                .HasForeignKey(m => m.MainHealthInsuranceId);

            eb.HasOne(m => m.SubInsurance)
                .WithMany()
                .HasForeignKey(m => m.SubHealthInsuranceId);
        });

        modelBuilder.Entity<tEvraraWorkflowPlan>(eb =>
        {
            // Work steps of a plan are linked by WorkflowPlanId.
            eb.HasMany(w => w.AbstractWorkSteps)
                .WithOne(s => s.WorkflowPlan)
                .HasForeignKey(s => s.WorkflowPlanId);
        });

        modelBuilder.Entity<tEvraraWorkStep>(eb =>
        {
            // Change logs of a work step are linked by WorkStepID.
            eb.HasMany(s => s.WorkStepChangeLogs)
                .WithOne(w => w.WorkStep)
                .HasForeignKey(w => w.WorkStepID);
        });

        modelBuilder.Entity<tEvraraLEDocumentData>(eb =>
        {
            // With ValueGeneratedNever, the caller must set DocumentId before inserting. If it is
            // left unset, the default value of its type is saved, and a second such row clashes on
            // the key.
            eb.HasKey(e => new {e.DocumentId});
            eb.Property(e => e.DocumentId).ValueGeneratedNever();
        });

        modelBuilder.Entity<tEvraraLEDocumentDescription>(eb =>
        {
            // The lowercase documentId is the property's real name on this class.
            eb.HasKey(e => new {e.documentId});
            eb.Property(e => e.documentId).ValueGeneratedNever();
        });

        // This call sits between two entity configurations; configurations added after it, such as
        // tEvraraLEProcess and tEvrara301Diagnose, are not seen by it if it only inspects entities
        // already known to the model at this point.
        modelBuilder.AutoAddSystemVersioningProperties();

        modelBuilder.Entity<tEvraraLEProcess>(eb =>
        {
            // VorgangsId must also be set by the caller before insert, and EF expects no
            // database-generated value.
            eb.HasKey(e => new {e.VorgangsId});
            eb.Property(e => e.VorgangsId).ValueGeneratedNever();
        });

        // DiagnoseType is stored as an integer column and converted back to its property type when
        // read.
        modelBuilder.Entity<tEvrara301Diagnose>()
            .Property(p => p.DiagnoseType)
            .HasConversion<int>();
    }
}
