using Microsoft.Maui.ApplicationModel;

namespace GalvoZo.Platforms.Android;

public class NotificationPermission : Permissions.BasePlatformPermission
{
#if ANDROID
    public override (string androidPermission, bool isRuntime)[] RequiredPermissions
    {
        get
        {
            var permissions = new List<(string androidPermission, bool isRuntime)>();
            // Android 13 and later need the runtime notification permission; older versions return
            // an empty list and need no prompt.
            if (OperatingSystem.IsAndroidVersionAtLeast(33))
                permissions.Add((global::Android.Manifest.Permission.PostNotifications, true));

            return permissions.ToArray();
        }
    }
#endif
}
