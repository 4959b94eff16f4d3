/*
 * Reads and writes per-user settings as key/value rows, one per user and key, where the key is a
 * SettingsKey name or any string. A single shared instance exists, but the database context is a
 * static field replaced on every GetInstance call. All methods, static ones included, therefore
 * use the context from the latest call and return null or false before the first one.
 * GetSettingsPersonal and SaveSettingsPersonal map a SettingsPersonal object onto ten such keys.
 */
using System;
using System.Linq;

using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Utils;
using Torrador.IXROVO.Database.Helper;
using Torrador.IXROVO.Database.Tables;

namespace Torrador.IXROVO.Database
{
    public class UserSettingsManager : IDisposable
    {
        private static UserSettingsManager _instance;
        private static IXROVOAppDbContext _dbContext;

        private UserSettingsManager(IXROVOAppDbContext dbContext)
        {
            try
            {
                _dbContext = dbContext;
            }
            catch (Exception e)
            {
                MDMSeriLog.Instance.Error(e, "An error occurred during initializing UserSettingsManager::ctor()");
            }
        }

        public static UserSettingsManager GetInstance(IXROVOAppDbContext dbContext)
        {
            if (_instance == null)
            {
                _instance = new UserSettingsManager(dbContext);
            }

            // Assigned on every call, not only the first, so a caller passing another context
            // switches it for every other user of the shared instance.
            _dbContext = dbContext;

            return _instance;
        }

        private static string GetValue(int userId, SettingsKey settingsKeyEmum)
        {
            try
            {
                // The stored key is the enum member's name, e.g. SettingsKey.Height is stored as
                // "Height".
                string settingsKey = settingsKeyEmum.ToString();
                return GetValue(userId, settingsKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return null;
            }
        }

        public static string GetValue(int userId, string settingsKey)
        {
            try
            {
                // Returns null when no context is set, no row exists or the query throws.
                return _dbContext?.tEvraraUserSettings?.FirstOrDefault(e => e.UserId == userId && e.SettingsKey == settingsKey)?.SettingsValue;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return null;
            }
        }

        public SettingsPersonal GetSettingsPersonal(int userId)
        {
            try
            {
                // Any missing or unparsable value makes int.Parse or Enum.Parse throw, so one
                // absent key yields null for the whole object instead of partial defaults; the
                // boolean settings are true only for the exact string "true".
                return new SettingsPersonal(userId)
                {
                    RememberComplaintId = int.Parse(GetValue(userId, SettingsKey.RememberComplaintId)),
                    RememberComplaintDB = GetValue(userId, SettingsKey.RememberComplaintDB),
                    MarkDiff = "true".Equals(GetValue(userId, SettingsKey.MarkDiff)),
                    WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), GetValue(userId, SettingsKey.WindowState)),
                    Height = int.Parse(GetValue(userId, SettingsKey.Height)),
                    Left = int.Parse(GetValue(userId, SettingsKey.Left)),
                    SurchargeCorrectionAlreadyDisplayed = "true".Equals(GetValue(userId, SettingsKey.SurchargeCorrectionAlreadyDisplayed)),
                    Skin = GetValue(userId, SettingsKey.Skin),
                    Top = int.Parse(GetValue(userId, SettingsKey.Top)),
                    Width = int.Parse(GetValue(userId, SettingsKey.Width))
                };

            }
            catch (Exception)
            {
                return null;
            }
        }

        public static void SaveUserSettings(int userId, SettingsKey settingsKeyEnum, string settingsValue)
        {
            try
            {
                string settingsKey = settingsKeyEnum.ToString();
                SaveUserSettings(userId, settingsKey, settingsValue);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

        }

        public static bool SaveUserSettings(int userId, string settingsKey, string settingsValue)
        {
            try
            {
                if (_dbContext?.tEvraraUserSettings == null)
                {
                    return false;
                }

                // An existing row for the same user and key is updated in place, otherwise a new
                // row is added, so repeated saves do not add rows.
                var userSettings = _dbContext.tEvraraUserSettings.FirstOrDefault(e => e.UserId == userId && e.SettingsKey == settingsKey);

                if (userSettings == null)
                {
                    _dbContext.tEvraraUserSettings.Add(new tEvraraUserSettings()
                    {
                        UserId = userId,
                        SettingsKey = settingsKey,
                        SettingsValue = settingsValue
                    });
                }
                else
                {
                    userSettings.SettingsValue = settingsValue;
                    _dbContext.tEvraraUserSettings.Update(userSettings);
                }

                // Reports success only when exactly one row was written; other changes pending on
                // the shared context are saved in the same call and make the result false.
                return _dbContext.SaveChanges() == 1;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }

        }

        public bool SaveSettingsPersonal(int userId, SettingsPersonal settingsPersonal)
        {
            try
            {
                // The result of each save is ignored, so true means only that no exception
                // escaped; a null settingsPersonal throws here and leads to false.
                SaveUserSettings(userId, SettingsKey.RememberComplaintId, settingsPersonal.RememberComplaintId.ToString());
                SaveUserSettings(userId, SettingsKey.RememberComplaintDB, settingsPersonal.RememberComplaintDB);
                SaveUserSettings(userId, SettingsKey.MarkDiff, settingsPersonal.MarkDiff ? "true" : "false");
                SaveUserSettings(userId, SettingsKey.WindowState, settingsPersonal.WindowState.ToString());
                SaveUserSettings(userId, SettingsKey.Height, settingsPersonal.Height.ToString());
                SaveUserSettings(userId, SettingsKey.Left, settingsPersonal.Left.ToString());
                SaveUserSettings(userId, SettingsKey.SurchargeCorrectionAlreadyDisplayed, settingsPersonal.SurchargeCorrectionAlreadyDisplayed ? "true" : "false");
                SaveUserSettings(userId, SettingsKey.Skin, settingsPersonal.Skin);
                SaveUserSettings(userId, SettingsKey.Top, settingsPersonal.Top.ToString());
                SaveUserSettings(userId, SettingsKey.Width, settingsPersonal.Width.ToString());

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Dispose()
        {
            // Disposes the shared static context while the instance stays alive; until GetInstance
            // is called again with a new context, later calls fail inside their try blocks and
            // return null or false.
            _dbContext?.Dispose();
        }
    }
}
