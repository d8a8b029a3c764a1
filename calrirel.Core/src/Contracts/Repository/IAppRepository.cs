/*
 * Declares async queries for the latest version number, whether a given app version must update,
 * and the download Uri of the latest version.
 */
using System;
using System.Threading.Tasks;

namespace calrirel.Core.Contracts.Repository
{
    public interface IAppRepository
    {
        Task<int> LatestVersionNumber();
        Task<bool> MustUpdate(int appVersion);
        Task<Uri> DownloadUriOfLatestVersion();
    }
}
