// Stand-in for Android.Runtime (Java registration attributes, the resource id manager), the
// framework's own resource ids (Android.Resource), manifest permission names and Android.OS.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        /// <summary>Ids here are the compiled constants; nothing to update.</summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
        }
    }

    /// <summary>The framework's resources (android:id/..., android:attr/..., android:style/...).</summary>
    public static class Resource
    {
        public static class Attribute
        {
            public const int AlertDialogIcon = 16843605;
        }

        public static class Id
        {
            public const int Button1 = 16908313;
            public const int Button2 = 16908314;
            public const int Button3 = 16908315;
            public const int Home = 16908332;
            public const int Message = 16908299;
            public const int MessageArea = 16909175;
        }

        public static class Style
        {
            public const int ThemeHoloLightDialog = 16973939;
        }
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    /// <summary>A window token.</summary>
    public interface IBinder
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        N = 24,
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>The device's API level (settable by the device).</summary>
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.N;
        }
    }
}
