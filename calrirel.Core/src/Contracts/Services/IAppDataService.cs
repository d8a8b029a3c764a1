/*
 * Mirrors the version queries of IAppRepository, with LatestVersion in place of
 * LatestVersionNumber.
 */
using System;
using System.Threading.Tasks;

namespace calrirel.Core.Contracts.Services
{
    public interface IAppDataService
    {
        Task<int> LatestVersion();
        Task<bool> MustUpdate(int appVersion);
        Task<Uri> DownloadUriOfLatestVersion();
    }
}
