/*
 * Holds app-wide constant names, keys and the local database file location.
 */
namespace GalvoZo;

internal static class BridaliaAppContants
{
    public const string ForgroundServiceDisplayName = "BRIDALIA Notification Service";
    private const string dbName = "GalvoZo.db3";
    /// <summary>
    /// This is computed once, when the class is first used, from the platform's app data directory.
    /// </summary>
    public static string DatabasePath = Path.Combine(FileSystem.AppDataDirectory, dbName);
    public const string BundleID = "com.example.androidfmt";
    public const string AutoDeleteDays = "AutoDeleteDays";
    public const string LastNotificationsDeletedOn = "LastNotificationsDeletedOn";

}
