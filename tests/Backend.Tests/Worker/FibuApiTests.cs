namespace Backend.Tests.Worker;

/// <summary>
/// Setting the dunning lock of a complaint saves it and exports the lock and the complaint
/// state as CSV rows for Milezo.
/// </summary>
[Collection("Worker")]
public class FibuApiTests(WorkerHost worker)
{
    [Fact]
    public async Task Dunning_lock_is_saved_and_exported_for_milezo()
    {
        using var client = await worker.NewTenantClient();

        (await client.PostAsync("api/Fibu/UpdateDunningLock?complaintId=1&dunningLockActive=true", null)).EnsureSuccessStatusCode();

        Assert.Equal("true", await (await client.PostAsync("api/Fibu/IsDunningLockActive?complaintId=1", null)).Content.ReadAsStringAsync());
        var lockFile = Assert.Single(Directory.GetFiles(worker.MilezoExport, "Mahnsperre_1_*.csv"));
        Assert.Equal($"{WorkerHost.CaseIdHospital};R-100;ja", File.ReadAllText(lockFile).TrimEnd());
        var stateFile = Assert.Single(Directory.GetFiles(worker.MilezoExport, "Beanstungsstatus_1_*.csv"));
        Assert.Equal($"{WorkerHost.CaseIdHospital};R-100;in Prüfung", File.ReadAllText(stateFile).TrimEnd());
    }
}
