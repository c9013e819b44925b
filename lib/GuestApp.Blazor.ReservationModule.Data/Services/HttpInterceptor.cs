/*
 * Adds the resolved hotel id as an X-Hotel-Id header to requests passing through the shared
 * HttpClientInterceptor, once RegisterEvents has subscribed the handler; DisposeEvents removes it
 * again.
 */
using GuestApp.Blazor.ReservationModule.Data.Interfaces;
using Toolbelt.Blazor;

namespace GuestApp.Blazor.ReservationModule.Services
{
    public class HttpInterceptor : IHttpInterceptor
    {
        public const string HotelIdHeader = "X-Hotel-Id";

        private readonly HttpClientInterceptor interceptor;
        private readonly IHotelIdentityRepository hotelIdentityRepository;

        public HttpInterceptor(HttpClientInterceptor interceptor, IHotelIdentityRepository hotelIdentityRepository)
        {
            this.interceptor = interceptor;
            this.hotelIdentityRepository = hotelIdentityRepository;
        }

        public void RegisterEvents() => this.interceptor.BeforeSendAsync += this.InterceptBeforeSendAsync;

        public void DisposeEvents() => this.interceptor.BeforeSendAsync -= this.InterceptBeforeSendAsync;

        private async Task InterceptBeforeSendAsync(HttpRequestMessage request)
        {
            var result = await this.hotelIdentityRepository.GetHIdAsync();
            // When no id can be resolved, the request still goes out, just without the header.
            if (result.IsSuccessfull)
                request.Headers.Add(HotelIdHeader, result.HId.ToString());
        }
    }
}
