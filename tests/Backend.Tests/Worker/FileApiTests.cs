using System.Net.Http.Json;
using Newtonsoft.Json.Linq;

namespace Backend.Tests.Worker;

/// <summary>
/// A case's documents through api/File: added compressed to the tenant storage, listed,
/// streamed back decompressed and removed.
/// </summary>
[Collection("Worker")]
public class FileApiTests(WorkerHost worker)
{
    [Fact]
    public async Task Adds_lists_streams_and_removes_a_document_of_the_case()
    {
        using var client = await worker.NewTenantClient();
        var form = new MultipartFormDataContent
        {
            { new StringContent($$"""{"Name":"Notiz.txt","Description":"Telefonnotiz","FolderId":1,"AttachedBy":1,"CaseIdHospital":"{{WorkerHost.CaseIdHospital}}","Size":5}"""), "newDocument" },
            { new ByteArrayContent("Hallo"u8.ToArray()), "files", "Notiz.txt" },
        };

        var added = JObject.Parse(await (await client.PostAsync("api/File/Add?complaintId=1", form)).Content.ReadAsStringAsync());
        Assert.True((bool)added["success"]!);
        var documentId = (string)added["updatedFiles"]![0]!["documentId"]!;
        Assert.DoesNotContain(Directory.GetFiles(worker.Storage), f => File.ReadAllText(f) == "Hallo");

        Assert.Contains(await List(client), d => (string)d["documentId"]! == documentId && (string)d["name"]! == "Notiz.txt");
        Assert.Equal("Hallo", await (await client.PostAsync("api/File/Content?documentId=" + documentId, null)).Content.ReadAsStringAsync());

        Assert.Equal("true", await (await client.DeleteAsync($"api/File/Remove?documentId={documentId}&userId=1")).Content.ReadAsStringAsync());
        Assert.DoesNotContain(await List(client), d => (string)d["documentId"]! == documentId);
    }

    private static async Task<JArray> List(HttpClient client)
    {
        var response = await client.PostAsJsonAsync("api/File/List", new { CaseIdHospital = WorkerHost.CaseIdHospital, FolderIdTypes = 16 });
        return JArray.Parse(await response.Content.ReadAsStringAsync());
    }
}
