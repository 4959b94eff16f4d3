using System.Net.Http.Json;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using Torrador.IXROVO.Database.Tables;

namespace Backend.Tests.Worker;

/// <summary>
/// The LE-portal routes of the hospital UI: a document stored for a process and queued for
/// the upload, listed with the case, deleted; the process state and the order date.
/// </summary>
[Collection("Worker")]
public class LePortalApiTests(WorkerHost worker)
{
    [Fact]
    public async Task Stores_lists_and_deletes_a_process_document()
    {
        using var client = await worker.NewTenantClient();
        var form = new MultipartFormDataContent
        {
            { new StringContent($$"""{"VorgangsId":"{{WorkerHost.ProcessId}}","Name":"Stellungnahme","AttachedBy":1,"UploadedBy":1}"""), "document" },
            { new ByteArrayContent("%PDF-1.4 Stellungnahme"u8.ToArray()), "files", "Stellungnahme.pdf" },
        };

        var stored = JObject.Parse(await (await client.PostAsync("api/LePortal/UploadFile?complaintId=1&lockFile=false", form)).Content.ReadAsStringAsync());
        var documentId = (string)stored["updatedFiles"]![0]!["documentId"]!;
        using (var db = worker.NewContext())
        {
            Assert.Equal("UPLOADING", (await db.tEvraraLEDocumentData.SingleAsync(d => d.DocumentId == documentId)).LEPortalStatus);
        }

        Assert.Contains(await Documents(client), d => (string)d["documentId"]! == documentId && (string)d["name"]! == "Stellungnahme");
        Assert.Equal("true", await (await client.PostAsync($"api/LePortal/DeleteDocument/{documentId}/1", null)).Content.ReadAsStringAsync());
        Assert.DoesNotContain(await Documents(client), d => (string)d["documentId"]! == documentId);
    }

    [Fact]
    public async Task Answers_the_process_state_and_the_order_date_of_the_case()
    {
        using var client = await worker.NewTenantClient();

        // ProcessTyp 3 is LEP_VDP.
        var states = JArray.Parse(await (await client.PostAsJsonAsync("api/LePortal/CheckStates/0", new { CaseIdHospital = WorkerHost.CaseIdHospital, ProcessTyp = 3 })).Content.ReadAsStringAsync());
        var state = Assert.Single(states);
        Assert.Equal((WorkerHost.ProcessId, 4, "Prüfer"), ((string)state["processId"]!, (int)state["processState"]!, (string)state["editor"]!));

        var dates = JArray.Parse(await client.GetStringAsync("api/LePortal/Hospital/LeDates/" + WorkerHost.CaseIdHospital));
        Assert.Equal(new DateTime(2024, 3, 2), (DateTime)Assert.Single(dates)["dateOfCommissioning"]!);
    }

    [Fact]
    public async Task Queues_a_state_check_for_the_open_processes_of_the_other_cases()
    {
        using (var db = worker.NewContext())
        {
            db.tEvraraLEProcessController.Add(new tEvraraLEProcessController { BackgroundActive = true, TryRestartAfterHours = 1 });
            db.tEvraraLEProcess.Add(new tEvraraLEProcess
            {
                VorgangsId = "VG-UBL", KhFallNr = "24000555", ObjectId = "O-2", VorgangsStatus = "ACTIV", VorgangsTyp = "LEP_UBL",
                BearbeitungsStatus = "AHMD_INCOMPLETE", DataGuid = "guid-ubl",
            });
            await db.SaveChangesAsync();
        }

        using var client = await worker.NewTenantClient();
        // ProcessTyp 5 is LEP_UBL.
        var response = await client.PostAsJsonAsync("api/LePortal/CheckNotYetProcessedCases", new { CaseIdHospital = WorkerHost.CaseIdHospital, ProcessTyp = 5 });

        Assert.Equal("true", await response.Content.ReadAsStringAsync());
        using (var db = worker.NewContext())
        {
            Assert.Equal("CheckState", (await db.tEvraraLEProcessUpdateQueue.SingleAsync(q => q.DataGuid == "guid-ubl")).UpdateType);
        }
    }

    private static async Task<JArray> Documents(HttpClient client)
    {
        var response = await client.PostAsJsonAsync("api/LePortal/getLeDocuments", new { CaseIdHospital = WorkerHost.CaseIdHospital });
        return JArray.Parse(await response.Content.ReadAsStringAsync());
    }
}
