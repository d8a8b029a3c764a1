/*
 * Answers app version questions by passing each call straight to the injected app repository and
 * returning its awaited result unchanged. The questions are the latest version number, where to
 * download that version, and whether a given app version must update.
 */
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Contracts.Services;
using System;
using System.Threading.Tasks;

namespace calrirel.Core.Services.Data
{
    public class AppDataService : IAppDataService
    {
        private readonly IAppRepository _AppRepository;

        public AppDataService(IAppRepository AppRepository)
        {
            _AppRepository = AppRepository;
        }

        public async Task<Uri> DownloadUriOfLatestVersion()
        {
            return await _AppRepository.DownloadUriOfLatestVersion();
        }

        public async Task<int> LatestVersion()
        {
            return await _AppRepository.LatestVersionNumber();
        }

        public async Task<bool> MustUpdate(int appVersion)
        {
            return  await _AppRepository.MustUpdate(appVersion);
        }
    }
}
