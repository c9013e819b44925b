/*
 * Boots the WebAssembly guest application. It creates the host builder, mounts the root components
 * and registers two named HTTP clients from configuration. It then fills the container through a
 * chain of extension methods: ConfigureServices calls AddProxies, AddPageServices and finally
 * InitModules. After building the host it starts the click protocol service and then runs the
 * host. InitModules comes last because it builds an interim provider from the registrations
 * present at that point, and it registers the module loader instance that App later injects.
 */
using System.Threading.Tasks;
using Blazored.LocalStorage;
using Blazored.Modal;
using Blazored.SessionStorage;
using GuestApp.Blazor.Shell.Configurations;
using Mapster;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.AspNetCore.Components.WebAssembly.Services;
using Microsoft.Extensions.DependencyInjection;
using PMS.Blazor.Shared.Services;
using PMS.Shared.Core.Extensions;
using Galbelix.Blazor.Extensions;
using Galbelix.Blazor.Interfaces;
using Galbelix.Blazor.Services;
using Galbelix.Components.Interfaces;
using Toolbelt.Blazor.Extensions.DependencyInjection;

namespace GuestApp.Blazor.Shell
{
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            var builder = WebAssemblyHostBuilder.CreateDefault(args);

            // App renders into the element with id app, and HeadOutlet is appended after the head
            // element's content so components can set the page title and meta tags.
            builder.RootComponents.Add<App>("#app");
            builder.RootComponents.Add<HeadOutlet>("head::after");

            // Clients created under this name have interception enabled using the resolving
            // service provider. The base address is read only when a client is created, so a
            // missing key shows up then as an exception from the Uri constructor, not at startup.
            builder.Services.AddHttpClient("PMS.ServerAPI", (serviceProvider, client) =>
            {
                client.BaseAddress = new(builder.Configuration["PMSApiClient:BaseAddress"]!);
                client.EnableIntercept(serviceProvider);
            });

            // The gateway client gets only a base address and no interception, so its requests do
            // not go through the interceptor.
            builder.Services.AddHttpClient("PMS.Gateway", (serviceProvider, client) =>
            {
                client.BaseAddress = new(builder.Configuration["PMSGateway:BaseAddress"]!);

            });

            // Must run before Build, since the container is fixed once the host is built.
            builder.Services.ConfigureServices();
            // Also registers the factory's unnamed default client alongside the two named ones.
            builder.Services.AddHttpClient();
            builder.Services.AddMemoryCache();

            WebAssemblyHost host = builder.Build();
            // Resolved from the root provider, so this scoped instance belongs to the root scope
            // rather than a component scope. It is started before RunAsync hands control to the
            // renderer.
            ISTClickProtocolService clickService = host.Services.GetRequiredService<ISTClickProtocolService>();
            clickService.StartExecuting();

            await host.RunAsync();



        }


        /// <summary>
        /// Binds each shared proxy interface to its implementation with scoped lifetime, which in
        /// WebAssembly lasts for the whole app session.
        /// </summary>
        private static void AddProxies(this IServiceCollection services)
        {
        
            services.AddScoped<PMS.Shared.AdministrationModule.Interfaces.ClickProtocolElements.IClickProtocolElementProxy, PMS.Shared.AdministrationModule.Proxies.ClickProtocolElements.ClickProtocolElementProxy>();


            services.AddScoped<PMS.Shared.ReservationModule.Interfaces.Reservations.IReservationProxy, PMS.Shared.ReservationModule.Proxies.Reservations.ReservationProxy>();
            services.AddScoped<PMS.Shared.MasterDataModule.Interfaces.Salutations.ISalutationProxy, PMS.Shared.MasterDataModule.Proxies.Salutations.SalutationProxy>();
            services.AddScoped<PMS.Shared.MasterDataModule.Interfaces.Nations.INationProxy, PMS.Shared.MasterDataModule.Proxies.Nations.NationProxy>();
            services.AddScoped<PMS.Shared.MasterDataModule.Interfaces.HotelInformations.IHotelInformationProxy, PMS.Shared.MasterDataModule.Proxies.HotelInformations.HotelInformationProxy>();
            services.AddScoped<PMS.Shared.AddressModule.Interfaces.Contacts.IContactProxy, PMS.Shared.AddressModule.Proxies.Contacts.ContactProxy>();
            services.AddScoped<PMS.Shared.AddressModule.Interfaces.Contacts.IContactFieldSettingProxy, PMS.Shared.AddressModule.Proxies.Contacts.ContactFieldSettingProxy>();




            services.AddScoped<PMS.Shared.GuestPortalModule.Interfaces.IGuestPortalReservationProxy, PMS.Shared.GuestPortalModule.Proxies.GuestPortalReservationProxy>();


            services.AddScoped<PMS.Shared.ReservationModule.Interfaces.RegistrationForm.IRegistrationFormProcessesProxy, PMS.Shared.ReservationModule.Proxies.RegistrationForm.RegistrationFormProcessesProxy>();
            services.AddScoped<PMS.Shared.ReservationModule.Interfaces.RegistrationForm.IRegistrationFormSettingsProxy, PMS.Shared.ReservationModule.Proxies.RegistrationForm.RegistrationFormSettingsProxy>();


            services.AddScoped<PMS.Shared.MasterDataModule.Interfaces.HotelInformations.IHotelInformationItemsProxy, PMS.Shared.MasterDataModule.Proxies.HotelInformations.HotelInformationItemsProxy>();
            services.AddScoped<PMS.Shared.ReservationModule.Interfaces.RegistrationForm.IRegistrationFormSettingsProxy, PMS.Shared.ReservationModule.Proxies.RegistrationForm.RegistrationFormSettingsProxy>();


            services.AddScoped<PMS.Shared.ReservationModule.Interfaces.Reservations.IReservationRoomsProxy, PMS.Shared.ReservationModule.Proxies.Reservations.ReservationRoomsProxy>();

            services.AddScoped<PMS.Shared.ReservationModule.Interfaces.RegistrationForm.IRegistrationFormsProxy, PMS.Shared.ReservationModule.Proxies.RegistrationForm.RegistrationFormsProxy>();


            services.AddScoped<PMS.Shared.MasterDataModule.Interfaces.HotelInformations.IConditionFieldProxy, PMS.Shared.MasterDataModule.Proxies.HotelInformations.ConditionFieldProxy>();




            services.AddScoped<PMS.Shared.AutomaticItemBooking.Interfaces.AutomaticItemBookingRule.IChargeGroupProxy, PMS.Shared.AutomaticItemBooking.Proxies.AutomaticItemBookingRule.ChargeGroupProxy>();

        }

        /// <summary>
        /// Order matters at the end: AddSharedServices and every registration above must already be
        /// in the collection before InitModules snapshots it into a provider.
        /// </summary>
        private static void ConfigureServices(this IServiceCollection services)
        {
            services.AddBlazoredModal();
            services.AddBlazoredLocalStorage();


            services.AddProxies();
            services.AddPageServices();


            services.AddBlazoredSessionStorage();
            services.AddHttpClientInterceptor();
            services.AddBlazorContextMenu();



            services.AddScoped<ITooltipService, TooltipService>();

            services.AddScoped<ISTComponentsConfiguration, STComponentsConfiguration>();
            services.AddGalbelixBlazor(new PMSClientInformation());


            // Changes the global Mapster settings, so case-insensitive name matching applies to
            // this mapper and to static Adapt calls alike. For example, a source property HOTELID
            // maps onto a target property HotelId.
            var config = TypeAdapterConfig.GlobalSettings;
            config.Default.NameMatchingStrategy(NameMatchingStrategy.IgnoreCase);

            var mapper = new MapsterMapper.Mapper(config);


            // One mapper built on those settings is shared by every consumer.
            services.AddSingleton<MapsterMapper.IMapper>(mapper);


            services.AddScoped<PMS.Blazor.Shared.Interfaces.IInternalNavigationManager, PMS.Blazor.Shared.Services.InternalNavigationManager>();
            services.AddScoped<PMS.Blazor.Shared.Interfaces.ITopRowManager, PMS.Blazor.Shared.Services.TopRowManager>();
            services.AddScoped<PMS.Blazor.Shared.Interfaces.IDialogService, PMS.Blazor.Shared.Services.DialogService>();
            services.AddScoped<PMS.Shared.Core.Shared.Interfaces.IPMSApiClient, PMS.Blazor.Services.Http.Core.Services.PMSApiClient>();
            services.AddScoped<PMS.Blazor.Services.Http.Shared.Interfaces.IAnonymPMSApiClient, PMS.Blazor.Services.Http.Core.Services.AnonymPMSApiClient>();
            services.AddScoped<PMS.Blazor.Shared.Interfaces.IPMSProcessHandler, PMS.Blazor.Shared.Services.PMSProcessHandler>();
            services.AddScoped<ISTClickProtocolService, Galbelix.Components.Services.STClickProtocolService>();
            services.AddScoped<PMS.Shared.Core.Interfaces.ISessionDataService, PMS.Shared.Core.Services.SessionDataService>();
            // This scoped interceptor is the one App injects to register and dispose its events.
            services.AddScoped<GuestApp.Blazor.ReservationModule.Data.Interfaces.IHttpInterceptor, GuestApp.Blazor.ReservationModule.Services.HttpInterceptor>();
            services.AddScoped<GuestApp.Blazor.ReservationModule.Data.Interfaces.IHotelIdentityRepository, GuestApp.Blazor.ReservationModule.Services.HotelIdentityRepository>();
            services.AddScoped<PMS.Shared.AddressModule.Interfaces.Contacts.IContactFieldService, PMS.Shared.AddressModule.Services.ContactFieldsService>();

            services.AddSharedServices();



            InitModules(services);
        }

        private static void AddPageServices(this IServiceCollection services)
        {
            services.AddScoped<GuestApp.Blazor.ReservationModule.Data.Interfaces.IRegistrationFormPageService, GuestApp.Blazor.ReservationModule.Services.RegistrationFormPageService>();

            services.AddScoped<GuestApp.Blazor.ReservationModule.Data.Interfaces.IRegistrationFormSettingsPageService, GuestApp.Blazor.ReservationModule.Services.RegistrationFormSettingsPageService>();


        }


        private static void InitModules(this IServiceCollection services)
        {

            // BuildServiceProvider creates a separate provider from the registrations made so far,
            // and it is used here only to obtain the LazyAssemblyLoader. The collection itself is
            // passed to the loader as well.
            var moduleLazyLoader = new PMS.Blazor.Shared.Services.ModuleLazyLoader(services.BuildServiceProvider().GetRequiredService<LazyAssemblyLoader>(), services);


            // The reservation module startup receives the same loader and collection, so it can
            // work with both before the host is built.
            GuestApp.Blazor.ReservationModule.Data.Startup.InitModule(moduleLazyLoader, services);




            // Registered as this exact instance, so the loader that App injects is the same one
            // the module startup was given.
            services.AddSingleton<PMS.Blazor.Shared.Interfaces.IModuleLazyLoader>(moduleLazyLoader);



        }
    }
}
