/*
 * Blazor UI helpers: tooltip placement and trigger choices, a CSS class contract for buttons and
 * search fields, a tooltip service, a dependency injection extension and a click protocol service.
 * Both services call browser script through IJSRuntime and pass a DotNetObjectReference so the
 * script can call back into .NET. For the click protocol, StartExecuting hands the service itself
 * to galbelix.startClickProtocol. The script then invokes OnClick, which forwards the element and
 * path to the click protocol proxy for posting.
 */
using Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
using Galbelix.Blazor.Interfaces;
using Galbelix.Components.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using PMS.Shared.AdministrationModule.Interfaces.ClickProtocolElements;

namespace Galbelix.Blazor.Enums
{
    public enum TooltipPlacement
    {
        Top,
        Bottom
    }

    public enum TooltipTrigger
    {
        MouseEnter,
        Click
    }
}

namespace Galbelix.Blazor.Interfaces
{
    public interface ISTComponentsConfiguration
    {
        string ButtonCssClass { get; }
        string SearchFieldCssClass { get; }
        string SearchFieldIconCssClass { get; }
        string SearchFieldInputCssClass { get; }
    }

    public interface ITooltipService
    {
        ValueTask RegisterClickTriggerAsync(string targetId, DotNetObjectReference<STTooltip> tooltip);
    }
}

namespace Galbelix.Blazor.Services
{
    public class TooltipService : ITooltipService
    {
        private readonly IJSRuntime jsRuntime;

        public TooltipService(IJSRuntime jsRuntime)
        {
            this.jsRuntime = jsRuntime;
        }

        /// <summary>
        /// The reference lets the script call methods on that tooltip component instance, and the
        /// returned task completes when the script call does.
        /// </summary>
        public ValueTask RegisterClickTriggerAsync(string targetId, DotNetObjectReference<STTooltip> tooltip) => this.jsRuntime.InvokeVoidAsync("galbelix.registerTooltipClick", targetId, tooltip);
    }
}

namespace Galbelix.Blazor.Extensions
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// The instance is registered as a singleton under its static type TClientInformation, so
        /// consumers must resolve it by that exact type.
        /// </summary>
        public static IServiceCollection AddGalbelixBlazor<TClientInformation>(this IServiceCollection services, TClientInformation clientInformation) where TClientInformation : class
        {
            return services.AddSingleton(clientInformation);
        }
    }
}

namespace Galbelix.Components.Interfaces
{
    public interface ISTClickProtocolService
    {
        void StartExecuting();
    }
}

namespace Galbelix.Components.Services
{
    public class STClickProtocolService : ISTClickProtocolService
    {
        private readonly IJSRuntime jsRuntime;
        private readonly IClickProtocolElementProxy clickProtocolElementProxy;

        public STClickProtocolService(IJSRuntime jsRuntime, IClickProtocolElementProxy clickProtocolElementProxy)
        {
            this.jsRuntime = jsRuntime;
            this.clickProtocolElementProxy = clickProtocolElementProxy;
        }

        public void StartExecuting()
        {
            // The task is discarded, so the method returns at once and a failing script call does
            // not reach the caller.
            _ = this.jsRuntime.InvokeVoidAsync("galbelix.startClickProtocol", DotNetObjectReference.Create(this));
        }

        /// <summary>
        /// Called from script for each reported click; the task it returns lets the script await
        /// the post.
        /// </summary>
        [JSInvokable]
        public Task OnClick(string element, string path) => this.clickProtocolElementProxy.PostAsync(element, path);
    }
}
