/*
 * Checks that UserRights.GetRights returns its German fallback text when the Windows API is not
 * available.
 */
using Torrador.IXROVO.Common.Utils;

namespace Backend.Tests.Foundation;

public class UserRightsTests
{
    [Fact]
    public void GivesTheFallbackWhereTheWindowsApiIsMissing()
    {
        Assert.Equal("keine oder unbekannte Berechtigung", UserRights.GetRights());
    }
}
