// Stand-in for the Blazor.ContextMenu package, which the registry does not serve: the app only
// registers it and shows no context menu.
namespace Microsoft.Extensions.DependencyInjection
{
    public static class BlazorContextMenuServiceCollectionExtensions
    {
        public static IServiceCollection AddBlazorContextMenu(this IServiceCollection services) => services;
    }
}
