/*
 * Converts a version 3 worker settings file into the current WorkerConfiguration layout and checks
 * the values that are kept, renamed, defaulted or dropped. One test reads
 * appsettings.Production.json from a folder. The other passes the same JSON as a stream with its
 * version given, and shows that converting to the V3 type is refused.
 */
using Torrador.FileTransfer.Service.Configuration;

namespace Backend.Tests.Foundation;

public class WorkerConfigurationConverterTests
{
    /// <summary>
    /// Includes a null hospital entry and a second tenant whose Tenants is null; after conversion
    /// only one tenant with one hospital remains.
    /// </summary>
    private const string V3Settings = """
        {
          "Version": "V3",
          "Serilog": { "MinimumLevel": "Warning" },
          "Urls": "https://localhost:5001",
          "IXROVOAppPath": "IXROVO",
          "TempDirectory": "temp",
          "PollingInterval": "00:05:00",
          "ElveriaUrl": "https://localhost:5101/api",
          "ElveriaAuthUrl": "https://localhost:5101/auth",
          "Tenants": [
            {
              "Name": "Tenant1",
              "CommonStoragePath": "storage",
              "UseMilezoForFibu": false,
              "Tenants": [ { "Ik": "260000001", "ElveriaClientId": "client", "ElveriaClientSecret": "secret" }, null ],
              "ImportService301": { "Activated": false, "PollingInterval": "00:30:00", "StartDate": "2024-01-01T00:00:00", "EndDate": "2024-12-31T00:00:00", "SourceKH": "in" },
              "SapConfig": { "Mode": "RZV", "Url": "https://localhost:5201/inka", "Tenant": "100", "UseOldInkaApi": true }
            },
            { "Name": "Dropped", "Tenants": null }
          ]
        }
        """;

    [Fact]
    public void ConvertsAV3SettingsFileToTheCurrentLayout()
    {
        using var folder = new TempFolder();
        File.WriteAllText(folder.Combine("appsettings.Production.json"), V3Settings);

        WorkerConfiguration config;
        // The converter reads appsettings.Production.json from the given folder and detects the
        // source version from its Version field.
        using (var converter = new WorkerConfigurationConverter(folder.Path))
        {
            Assert.Equal(WorkerConfigurationVersion.V3, converter.SourceVersion);
            config = converter.Convert<WorkerConfiguration>();
        }

        // The result carries the current version, not V3.
        Assert.Equal(WorkerConfigurationVersion.ThreeHundredAndTen, config.Version);
        Assert.Equal(TimeSpan.FromMinutes(5), config.PollingInterval);
        Assert.Equal("IXROVO", config.IXROVOAppPath);
        var tenant = Assert.Single(config.Tenants);
        Assert.Equal("Tenant1", tenant.Name);
        var hospital = Assert.Single(tenant.Tenants);
        Assert.Equal(("260000001", "client", "secret"), (hospital.Ik, hospital.ElveriaClientId, hospital.ElveriaClientSecret));
        Assert.False(tenant.ImportService301.Activated);
        Assert.Equal(new DateTime(2024, 12, 31), tenant.ImportService301.EndDate);
        // Target becomes an empty string even though the source had SourceKH set.
        Assert.Equal(string.Empty, tenant.ImportService301.Target);
        // Sections that the V3 file does not have stay null.
        Assert.Null(tenant.ImportService21);
        Assert.Null(tenant.Milezo);
        // The V3 Url value arrives as InkaEndpointUrl.
        Assert.Equal((SapMode.RZV, "https://localhost:5201/inka", "100", true),
            (tenant.SapConfig.Mode, tenant.SapConfig.InkaEndpointUrl, tenant.SapConfig.Tenant, tenant.SapConfig.UseOldInkaApi));
    }

    [Fact]
    public void StreamConverterReadsTheGivenSettingsAfterTheSerilogSetupAndRefusesTheSourceLayout()
    {
        using var folder = new TempFolder();
        using var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(V3Settings));
        // Here the source version is given explicitly instead of being detected.
        using var converter = new WorkerConfigurationConverter(folder.Path, stream, WorkerConfigurationVersion.V3);

        Assert.Equal("Tenant1", Assert.Single(converter.Convert<WorkerConfiguration>().Tenants).Name);
        // Asking for the V3 source type throws a plain Exception.
        Assert.Throws<Exception>(() => converter.Convert<Torrador.FileTransfer.Service.Configuration.V3.WorkerConfigurationV3>());
    }
}
