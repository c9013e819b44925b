/*
 * HTTP clients for the PMS API: each wraps a named HttpClient from the factory, reads JSON on GET
 * and posts JSON. The anonymous variant differs only in using the client name PMS.Gateway.
 */
using System.Net.Http.Json;
using PMS.Blazor.Services.Http.Shared.Interfaces;
using PMS.Shared.Core.Shared.Interfaces;

namespace PMS.Blazor.Services.Http.Shared.Interfaces
{
    public interface IAnonymPMSApiClient
    {
        Task<T?> GetAsync<T>(string url);
    }
}

namespace PMS.Blazor.Services.Http.Core.Services
{
    public class PMSApiClient : IPMSApiClient
    {
        private readonly HttpClient httpClient;

        public PMSApiClient(IHttpClientFactory httpClientFactory) : this(httpClientFactory, "PMS.ServerAPI")
        {
        }

        protected PMSApiClient(IHttpClientFactory httpClientFactory, string clientName)
        {
            // Base address and handlers come from whatever registration exists under this client
            // name.
            this.httpClient = httpClientFactory.CreateClient(clientName);
        }

        public async Task<T?> GetAsync<T>(string url)
        {
            HttpResponseMessage response = await this.httpClient.GetAsync(url);

            // Any non-success status yields default, which is null for reference and nullable
            // types, instead of an exception.
            return response.IsSuccessStatusCode ? await response.Content.ReadFromJsonAsync<T>() : default;
        }

        /// <summary>
        /// Unlike GetAsync, a failing status here throws HttpRequestException.
        /// </summary>
        public async Task PostAsync<T>(string url, T content)
        {
            (await this.httpClient.PostAsJsonAsync(url, content)).EnsureSuccessStatusCode();
        }
    }

    public class AnonymPMSApiClient : PMSApiClient, IAnonymPMSApiClient
    {
        public AnonymPMSApiClient(IHttpClientFactory httpClientFactory) : base(httpClientFactory, "PMS.Gateway")
        {
        }
    }
}
