using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace calrirel.Core.Repositories
{
    public class BaseRepository
    {
        /// <summary>
        /// Each call builds a new HttpClient that is never disposed. It accepts plain JSON and the
        /// vendor media type.
        /// </summary>
        HttpClient CreateHttpClient()
        {
            var ht = new HttpClient();
            ht.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            ht.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/vnd.calrirel.invoicewithDescription.full+json"));

            return ht;
        }
        /// <summary>
        /// Never throws: any network or parse failure, and a "null" body, returns new T(), so
        /// callers cannot tell an error apart from an empty result.
        /// </summary>
        protected async Task<T> GetAsync<T>(string url) where T : new()
        {
            HttpClient httpClient = CreateHttpClient();
            try
            {
                string response = await httpClient.GetStringAsync(url);
                // A "null" body deserializes to null, which is replaced by new T() as well.
                T items = await Task.Run(() => JsonConvert.DeserializeObject<T>(response));
                return items == null ? new T() : items;
            }
            catch (Exception)
            {
                return new T();
            }
        }
        protected async Task<string> GetAsync(string url)
        {
            HttpClient httpClient = CreateHttpClient();
            try
            {
                return await httpClient.GetStringAsync(url);
            }
            catch (Exception)
            {

                // Errors come back as an empty string rather than an exception.
                return "";
            }
        }

        protected async Task<HttpResponseMessage> PostAsync<T>(string url, T Data) where T : new()
        {
            HttpClient httpClient = CreateHttpClient();
            try
            {
                // JObject.FromObject needs Data to serialize to a JSON object; arrays or
                // primitives throw, and that exception also lands in the catch.
                HttpContent content = new StringContent(JObject.FromObject(Data).ToString());
                content.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/vnd.calrirel.invoicewithDescription.full+json");
                return await httpClient.PostAsync(url, content);
            }
            catch (Exception)
            {
                // The post failed, so the message carries a failure status that callers checking
                // IsSuccessStatusCode read as a failure.
                return new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);
            }
        }

        protected async Task<HttpResponseMessage> PutAsync<T>(string url, T Data) where T : new()
        {
            HttpClient httpClient = CreateHttpClient();
            try
            {
                HttpContent content = new StringContent(JObject.FromObject(Data).ToString());
                content.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/vnd.calrirel.invoicewithDescription.full+json");
                return await httpClient.PutAsync(url, content);
            }
            catch (Exception)
            {
                // As in PostAsync, a failure returns a message with a failure status.
                return new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);
            }
        }
    }
}
