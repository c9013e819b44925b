// Stand-in for the Toolbelt.Blazor.HttpClientInterceptor package, which the registry does not serve:
// an HttpClient on which EnableIntercept was called raises BeforeSendAsync before each request.
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;

namespace Toolbelt.Blazor
{
    public class HttpClientInterceptor
    {
        /// <summary>
        /// Handlers here get only the request and no after-send events exist, whereas the package
        /// passes a sender plus event arguments and also raises events after responses.
        /// </summary>
        public event Func<HttpRequestMessage, Task>? BeforeSendAsync;

        internal async Task InvokeBeforeSendAsync(HttpRequestMessage request)
        {
            foreach (Func<HttpRequestMessage, Task> handler in BeforeSendAsync?.GetInvocationList() ?? [])
            {
                await handler(request);
            }
        }
    }

    internal class InterceptingHandler : DelegatingHandler
    {
        private readonly HttpClientInterceptor interceptor;

        public InterceptingHandler(HttpClientInterceptor interceptor, HttpMessageHandler innerHandler) : base(innerHandler)
        {
            this.interceptor = interceptor;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            await this.interceptor.InvokeBeforeSendAsync(request);
            return await base.SendAsync(request, cancellationToken);
        }
    }
}

namespace Toolbelt.Blazor.Extensions.DependencyInjection
{
    public static class HttpClientInterceptorExtensions
    {
        private static readonly FieldInfo handlerField = typeof(HttpMessageInvoker).GetField("_handler", BindingFlags.Instance | BindingFlags.NonPublic)!;

        public static IServiceCollection AddHttpClientInterceptor(this IServiceCollection services) => services.AddSingleton<HttpClientInterceptor>();

        public static void EnableIntercept(this HttpClient client, IServiceProvider serviceProvider)
        {
            HttpMessageHandler handler = (HttpMessageHandler)handlerField.GetValue(client)!;
            handlerField.SetValue(client, new InterceptingHandler(serviceProvider.GetRequiredService<HttpClientInterceptor>(), handler));
        }
    }
}
