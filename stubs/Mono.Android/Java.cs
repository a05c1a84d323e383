// Stand-in for the Android device's Java types (Mono.Android is not available here).
namespace Java.Lang
{
    /// <summary>Base of the objects the device hands out.</summary>
    public class Object
    {
    }

    public class String : Object
    {
        readonly string value;

        public String(string value) => this.value = value;

        public override string ToString() => value;
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer, TransferLocalRef, TransferGlobalRef }

    /// <summary>Marks an int that Android passes as an enum.</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}

namespace _Microsoft.Android.Resource.Designer
{
    /// <summary>Base of the app's generated Resource class.</summary>
    public class ResourceConstant
    {
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
        }
    }

    /// <summary>The system's own resources.</summary>
    public static class Resource
    {
        public static class Drawable
        {
            public const int StatNotifySync = 1;
        }
    }
}

namespace Android.Graphics
{
    public readonly record struct Color(byte R, byte G, byte B, byte A)
    {
        public static Color Transparent => new(0, 0, 0, 0);
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 1 << 0,
        ScreenLayout = 1 << 1,
        UiMode = 1 << 2,
        ScreenSize = 1 << 3,
        SmallestScreenSize = 1 << 4,
        Density = 1 << 5,
    }

    [Flags]
    public enum ForegroundService { TypeDataSync = 1 << 0 }
}
