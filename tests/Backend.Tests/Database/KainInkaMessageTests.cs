/*
 * Seeds a complaint holding the §301 case, an insurer, an internal department mapping and three
 * KAIN/INKA header rows. It then checks that IRepositoryKAIN_INKA returns only the messages of
 * that case. Each returned message must carry the hospital IK, insurer name, complaint id,
 * internal department and debtor number. The repository is taken from TestTenant.Services, so it
 * reads through its own context after the seeding context is disposed.
 */
using Microsoft.Extensions.DependencyInjection;
using Torrador.IXROVO.Database.Enums;
using Torrador.IXROVO.Database.Helper;
using Torrador.IXROVO.Database.Interfaces;
using Torrador.IXROVO.Database.Models;
using Torrador.IXROVO.Database.Tables;

namespace Backend.Tests.Database;

public class KainInkaMessageTests
{
    [Fact]
    public async Task The_KAIN_and_INKA_messages_of_a_case_come_with_its_complaint_and_insurer()
    {
        using var tenant = new TestTenant();
        int complaintId;
        using (var db = tenant.NewContext())
        {
            CaseImportTests.Seed301Case(db);
            db.tEvraraHealthInsurance.Add(new tEvraraHealthInsurance { HealthInsuranceID = 1, IK = "101234567", Name = "AOK Test" });
            // The mapping turns external department 0100 into INN. The complaint refers to it by
            // InternalDepartmentID 1.
            db.tEvraraInternalDepartment.Add(new tEvraraInternalDepartment { InternalDepartmentID = 1, ExternalDeptCode = "0100", InternalDeptCode = "INN" });
            var complaint = new tEvraraComplaint { CaseIDsHospital = "H4711", InternalDepartmentID = 1, CreatedBy = 1, ModifiedBy = 1, CreatedOn = DateTime.Now, ModifiedOn = DateTime.Now };
            complaint.SimulationVariants.Add(new tEvraraSimulationVariant { SeqNum = 1, SimulationTypeID = 1, IsOriginal = true });
            await foreach (var cse in ComplaintHelper.GetCases(db, new[] { CaseImportTests.CaseIdImport }, CaseImportSource.Paragraph301, 1))
            {
                cse.SimVarID = 1;
                complaint.Cases.Add(cse);
            }

            db.tEvraraComplaint.Add(complaint);
            db.KAIN_INKA_Kopf.AddRange(
                new KAIN_INKA_Kopf { NachrNr = 10, Fallnr = CaseImportTests.CaseIdImport, NachrTyp = "KAIN", ErstellDat = new DateTime(2023, 4, 1) },
                new KAIN_INKA_Kopf { NachrNr = 11, Fallnr = CaseImportTests.CaseIdImport, NachrTyp = "INKA", MsgState = 30, ErstellDat = new DateTime(2023, 4, 2) },
                new KAIN_INKA_Kopf { NachrNr = 12, Fallnr = 999, NachrTyp = "KAIN" });
            await db.SaveChangesAsync();
            // The v301Case row seeds no insurer IK, so it is set on the saved case. The insurer
            // name in the assertions can only be found through it.
            db.tEvraraCase.Single().IKHealthInsurance = "101234567";
            await db.SaveChangesAsync();
            complaintId = complaint.ComplaintID;
        }

        using var services = tenant.Services();
        // The arguments are the tenant name, the case number and false.
        var messages = services.GetRequiredService<IRepositoryKAIN_INKA>().Messages(TestTenant.Name, CaseImportTests.CaseIdImport, false);

        Assert.Equal(new[] { (10, "KAIN", (INKAMsgState?)null), (11, "INKA", INKAMsgState.ExchangeDirectoryError) },
            messages.OrderBy(m => m.NachrNr).Select(m => (m.NachrNr, m.NachrTyp, m.MsgState)));
        // D100 is the DebNr of the seeded invoice. 260100001 is the hospital IK of the v301Case
        // row.
        Assert.All(messages, m => Assert.Equal(("260100001", "AOK Test", complaintId, true, "INN", "D100"),
            (m.IKHospital, m.HealthInsuranceName, m.ComplaintID, m.IsInComplaint, m.InternalDepartment, m.Debitors)));
    }
}
