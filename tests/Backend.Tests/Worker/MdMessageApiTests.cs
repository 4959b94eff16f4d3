using System.Net.Http.Json;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;

namespace Backend.Tests.Worker;

/// <summary>
/// An MBEG message is refused by the licence check (no licence file here, and the campus
/// licence server is not reached), before anything is stored or written. The message writer
/// behind the check is tested in Common/MessagingTests.
/// </summary>
[Collection("Worker")]
public class MdMessageApiTests(WorkerHost worker)
{
    [Fact]
    public async Task Mbeg_is_refused_without_a_licence()
    {
        using var client = await worker.NewTenantClient();
        var data = new Dictionary<string, string>
        {
            ["TXT"] = "Bitte um Begutachtung.", ["CaseIDHospital"] = WorkerHost.CaseIdHospital, ["ComplaintID"] = "1",
            ["IkHospital"] = WorkerHost.Ik, ["HealthInsuranceId"] = "3",
        };

        var answer = JObject.Parse(await (await client.PostAsJsonAsync("api/MdMessage/SendMDMessage", new { MessageType = "MBEG", BearbeiterID = 1, Data = data })).Content.ReadAsStringAsync());

        Assert.False((bool)answer["success"]!);
        Assert.Contains("3MMDKManagement.liz", (string)answer["errorMessage"]!);
        using var db = worker.NewContext();
        Assert.False(await db.tEvraraAnfmMbeg.AnyAsync());
        Assert.False(Directory.Exists(worker.Send) && Directory.EnumerateFiles(worker.Send).Any());
    }
}
