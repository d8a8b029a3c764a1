/*
 * Fetches app update details from the server: the download address of the latest version, the
 * latest version number, and whether a given app version must update. Each request URL ends with
 * the current UTC tick count, so no two requests share a path.
 */
using System;
using System.Threading.Tasks;
using calrirel.Core.Contracts.Repository;

namespace calrirel.Core.Repositories
{
    public class AppRepository : BaseRepository, IAppRepository
    {
        private string APIBaseuri = StaticHelper.ApiServerUri;
        public AppRepository()
        {
            Task.Run(() =>
                     {
                         LoadDataAsync(APIBaseuri).Wait();
                     });
        }

        private async Task LoadDataAsync(string uri)
        {
        }
        public async Task<Uri> DownloadUriOfLatestVersion()
        {
            // The body is a JSON string, so the quotes around it are stripped before it is parsed
            // as a Uri. For example, a body of "x" becomes x.
            return new Uri((await GetAsync(APIBaseuri + "android/buyer/downloadurioflatestversion/" + DateTime.UtcNow.Ticks.ToString())).Replace("\"", ""));
        }

        public async Task<int> LatestVersionNumber()
        {
            return await this.GetAsync<int>(APIBaseuri + "android/buyer/latestversionnumber/" + DateTime.UtcNow.Ticks.ToString());
        }

        public async Task<bool> MustUpdate(int appVersion)
        {
            // If the request or the parse fails, GetAsync<bool> returns false. That reads the same
            // as an answer that no update is required.
            return await this.GetAsync<bool>(APIBaseuri + "android/buyer/mustupdate/" + appVersion + "/" + DateTime.UtcNow.Ticks.ToString());
        }
    }

}
