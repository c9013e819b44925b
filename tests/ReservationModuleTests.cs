/*
 * Checks reservation module routing and related behaviour against the running server: which
 * assemblies the lazy loader picks per route, the guest list of the registration form, and that a
 * click protocol entry reaches the server. It also checks that a page restored from cache forces a
 * full reload.
 */
using Bunit.TestDoubles;
using Galbelix.Components.Interfaces;
using Galbelix.Components.Services;
using GuestApp.Blazor.Shell.Pages.Layout;
using Microsoft.Extensions.DependencyInjection;
using PMS.Blazor.Shared.Interfaces;

namespace GuestApp.Tests;

public class ReservationModuleTests
{
    [Fact]
    public async Task LazyLoaderLoadsTheModuleOnlyForItsRoute()
    {
        await using var context = new GuestAppContext();
        var loader = context.Services.GetRequiredService<IModuleLazyLoader>();

        // Only the registration form route yields the reservation module assembly. Highlights
        // loads nothing.
        Assert.Equal(["GuestApp.Blazor.ReservationModule"], (await loader.LoadAssemblies($"sonnenhof/RegistrationForm/{GuestAppContext.ReservationId}")).Select(assembly => assembly.GetName().Name));
        Assert.Empty(await loader.LoadAssemblies("sonnenhof/Highlights"));
    }

    [Fact]
    public async Task RegistrationFormListsTheGuestsOfTheChosenRoom()
    {
        await using var context = new GuestAppContext();

        var app = context.Open($"/sonnenhof/RegistrationForm/{GuestAppContext.ReservationId}/{GuestAppContext.FirstRoomId}");

        app.WaitForAssertion(() => Assert.Equal(["Herr Max Mustermann", "Frau Dr. Erika Mustermann"], app.FindAll(".guest").Select(guest => guest.TextContent)));
    }

    [Fact]
    public async Task ClickReachesTheServerThroughTheProxy()
    {
        await using var context = new GuestAppContext();
        // Once started, the service passes its reference in a "galbelix.startClickProtocol" call.
        // The test takes that reference and calls OnClick the way the browser script would.
        context.Services.GetRequiredService<ISTClickProtocolService>().StartExecuting();

        await context.Js.Reference<STClickProtocolService>("galbelix.startClickProtocol").OnClick("Highlights", "/sonnenhof/Highlights");

        // The server holds exactly one entry with the element and path as JSON.
        Assert.Equal("""{"element":"Highlights","path":"/sonnenhof/Highlights"}""", Assert.Single(context.ClickProtocolElements).ToJsonString());
    }

    [Fact]
    public async Task PageShownFromTheCacheReloadsTheApp()
    {
        await using var context = new GuestAppContext();
        var app = context.Open($"/sonnenhof/{GuestAppContext.ReservationId}");
        app.WaitForElement(".booking-info");

        // Calls the layout's handler the way a browser page-show listener would, using the
        // reference it registered.
        await app.InvokeAsync(() => context.Js.Reference<MainLayout>("addEventListenerWithDotNetReference").ReloadData(new()));

        // History.First is the newest entry, and ForceLoad shows that a full reload of the same
        // address was requested.
        app.WaitForAssertion(() => Assert.True(((BunitNavigationManager)context.Navigation).History.First().Options.ForceLoad));
        Assert.Equal($"http://localhost/sonnenhof/{GuestAppContext.ReservationId}", ((BunitNavigationManager)context.Navigation).History.First().Uri);
    }
}
