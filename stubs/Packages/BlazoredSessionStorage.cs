// Stand-in for the Blazored.SessionStorage package, which the registry does not serve: the app only
// registers it and uses no session storage.
using Microsoft.Extensions.DependencyInjection;

namespace Blazored.SessionStorage
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddBlazoredSessionStorage(this IServiceCollection services) => services;
    }
}
