/*
 * Reports the installed package's version name and version code for the app-version contract,
 * reading both from the package manager through the application context.
 */
using Android.App;
using Android.Content;
using calrirel.Core.Contracts.Helper;

namespace calrirel.Droid.Extensions
{
    public class Version_Android : IAppVersion
    {
        public string GetVersion()
        {
            Context context = Application.Context;
            return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
        }

        public int GetBuild()
        {
            Context context = Application.Context;
            return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionCode;
        }
    }
}
