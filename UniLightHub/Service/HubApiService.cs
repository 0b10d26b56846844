/*
 * Talks to the hub server through one HttpClient whose base address and optional Auth-Token header
 * are set once, from the options registered when the service is built. Each request takes the
 * token of whatever CancellationTokenSource is registered at the moment of that call.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using Newtonsoft.Json;

using UniLightHub.Common;
using UniLightHub.Service.HubApi;

namespace UniLightHub.Service
{
    // Every call observes the shared CancellationTokenSource.
    public class HubApiService
    {
        public const string DefaultServerUrl = "http://localhost:8080/";

        private readonly HttpClient _client = new HttpClient();

        public HubApiService()
        {
            var options = DependencyResolver.Resolve<IHubOptions>();
            // Without a URL option the local default is used; a relative URL makes new Uri throw,
            // so construction fails.
            this.ServerUrl = options.ServerUrl ?? DefaultServerUrl;
            this._client.BaseAddress = new Uri(this.ServerUrl);
            if (options.AuthToken != null)
            {
                this._client.DefaultRequestHeaders.Add("Auth-Token", options.AuthToken);
            }
        }

        public string ServerUrl { get; }

        // Null on any failure.
        public async Task<ApplicationInfo> GetApplicationInfo(string version)
        {
            try
            {
                var response = await this.Get($"api/application/{version}");
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<ApplicationInfo>(await response.Content.ReadAsStringAsync());
            }
            catch (Exception)
            {
                // Failed requests, error statuses, cancellation and bad JSON all end here.
                return null;
            }
        }

        // Null for a status other than success.
        public async Task<byte[]> DownloadAppVersion(string version)
        {
            // Unlike GetApplicationInfo, exceptions from the request itself, such as a refused
            // connection or cancellation, reach the caller.
            var response = await this.Get($"api/application/{version}/download");
            return response.IsSuccessStatusCode ? await response.Content.ReadAsByteArrayAsync() : null;
        }

        private Task<HttpResponseMessage> Get(string path)
        {
            // Resolving here throws if no token source is registered.
            return this._client.GetAsync(path, DependencyResolver.Resolve<CancellationTokenSource>().Token);
        }
    }
}
