/*
 * Writes a source tree to setup.dat with a key and reads it back. The Read helper collects each
 * entry's name and its content read as text. The correct key yields the version entry followed by
 * the files; a wrong key yields nothing.
 */
using System.Text;
using Torrador.IXROVO.Common.Installer;

namespace Backend.Tests.Foundation;

public class SetupDatGeneratorTests
{
    private static async Task<List<(string Name, string Content)>> Read(string datFile, string key)
    {
        var entries = new List<(string, string)>();
        await using var stream = File.OpenRead(datFile);
        await foreach (var entry in SetupDatGenerator.ReadDatFile(stream, key))
        {
            // Each entry's value is a stream whose full text becomes the second element of the
            // tuple.
            entries.Add((entry.Key, await new StreamReader(entry.Value).ReadToEndAsync()));
        }

        return entries;
    }

    [Fact]
    public async Task SetupDatIsWrittenAndReadBackOnlyWithItsKey()
    {
        using var folder = new TempFolder();
        var source = Directory.CreateDirectory(folder.Combine("source")).FullName;
        File.WriteAllText(Path.Combine(source, "a.txt"), "first");
        // A 100 000 character file placed two folders deep.
        File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(source, "sub", "deeper")).FullName, "b.txt"), new string('x', 100_000));

        var datFile = await SetupDatGenerator.GenerateDATFile(source, "passkey", folder.Path, "setup.dat", "3.10.0");

        var entries = await Read(datFile, "passkey");
        // The version passed in comes back as the first entry, and nested files are named by their
        // relative path with backslashes.
        Assert.Equal(new[] { ("VersionInformation", "3.10.0"), ("a.txt", "first"), ("sub\\deeper\\b.txt", new string('x', 100_000)) }, entries);
        // A wrong key yields an empty list; no exception is thrown.
        Assert.Empty(await Read(datFile, "wrong key"));
    }
}
