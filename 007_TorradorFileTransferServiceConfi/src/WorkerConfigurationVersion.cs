namespace Torrador.FileTransfer.Service.Configuration;

/// <summary>
/// Layout version of the Worker's appSettings file ("Version"); a file is read by name or number.
/// </summary>
public enum WorkerConfigurationVersion
{
    V1 = 1,
    V2 = 2,
    V3 = 3,
    V4 = 4,
    ThreeHundredAndTen = 310,
}
