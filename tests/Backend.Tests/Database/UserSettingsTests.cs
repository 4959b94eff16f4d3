/*
 * Saves personal settings for user 7 through UserSettingsManager in one context and reads them
 * back in another. The read object must match the saved one, and the user must have ten rows in
 * tEvraraUserSettings. That is as many rows as there are properties set in the initializer.
 */
using Torrador.IXROVO.Database;

namespace Backend.Tests.Database;

public class UserSettingsTests
{
    [Fact]
    public void Personal_settings_are_saved_and_read_back()
    {
        using var tenant = new TestTenant();
        var saved = new SettingsPersonal(7)
        {
            RememberComplaintId = 42, RememberComplaintDB = TestTenant.Name, MarkDiff = true, WindowState = FormWindowState.Maximized,
            Height = 600, Left = 10, Top = 20, Width = 800, SurchargeCorrectionAlreadyDisplayed = false, Skin = "Dark",
        };

        using (var db = tenant.NewContext())
        {
            // The save reports success as a bool.
            Assert.True(UserSettingsManager.GetInstance(db).SaveSettingsPersonal(7, saved));
        }

        using (var db = tenant.NewContext())
        {
            var read = UserSettingsManager.GetInstance(db).GetSettingsPersonal(7);
            // Assert.Equivalent compares public members one by one, so the two objects need not be
            // the same instance or override Equals.
            Assert.Equivalent(saved, read);
            Assert.Equal(10, db.tEvraraUserSettings.Count(s => s.UserId == 7));
        }
    }
}
