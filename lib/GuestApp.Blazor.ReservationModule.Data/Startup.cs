/*
 * Maps the RegistrationForm route segment to this module's assembly file, for lazy loading when a
 * path contains that segment.
 */
using Microsoft.Extensions.DependencyInjection;
using PMS.Blazor.Shared.Interfaces;

namespace GuestApp.Blazor.ReservationModule.Data
{
    public static class Startup
    {
        public static void InitModule(IModuleLazyLoader moduleLazyLoader, IServiceCollection services)
        {
            moduleLazyLoader.InitModule("RegistrationForm", "GuestApp.Blazor.ReservationModule.wasm");
        }
    }
}
