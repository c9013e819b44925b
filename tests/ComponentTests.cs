/*
 * Renders the guest app's header and footer components, and the whole App, through
 * GuestAppContext, then checks markup, recorded JS calls and navigation. The header test opens its
 * tooltip menus by taking the .NET reference each tooltip passed to
 * "galbelix.registerTooltipClick" and calling Toggle on it, because the recording JS runtime never
 * raises browser clicks. The dispose test queries the registration form page service before and
 * after the components are disposed, to see that the reservation it held is cleared.
 */
using Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
using GuestApp.Blazor.ReservationModule.Data.Interfaces;
using GuestApp.Blazor.Shell.Components;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using PMS.Shared.Core.DTOs.AdminstrationModule.ClientSettings;
using PMS.Shared.Core.DTOs.MasterDataModule.HotelInformations;

namespace GuestApp.Tests;

public class ComponentTests
{
    [Fact]
    public async Task HeaderMenuScrollsHighlightsAndHandsOnTheLanguage()
    {
        await using var context = new GuestAppContext();
        string? language = null;
        var header = context.Render<GuestAppPageHeader>(parameters => parameters
            .Add(h => h.ReservationNumber, "4711")
            .Add(h => h.GuestAccountSettting, new GuestAccountSettingsDTO { BookingLink = "https://buchung.example/" })
            .Add(h => h.OnChangeLanguageClicked, (string code) => language = code));
        // Finds the registration call whose first argument is the trigger id. Single throws if
        // that trigger registered twice or not at all. Toggle runs through header.InvokeAsync so
        // the state change happens on the renderer's dispatcher.
        Task ClickOn(string triggerId) => header.InvokeAsync(context.Js.Calls.Single(call => call.Identifier == "galbelix.registerTooltipClick" && (string?)call.Args[0] == triggerId).Args.OfType<DotNetObjectReference<STTooltip>>().Single().Value.Toggle);

        // The address entry exists only while the list menu is open.
        Assert.Empty(header.FindAll("#show_addresses"));
        await ClickOn("List_toggle_Button");
        header.Find("#show_addresses").Click();

        // Choosing an entry asks JS to scroll to its section and closes the menu again.
        Assert.Contains(context.Js.Calls, call => call.Identifier == "scrollToElement" && (string?)call.Args[0] == "reservation_addresses");
        Assert.Empty(header.FindAll("#show_addresses"));
        await ClickOn("List_toggle_Button");
        // After reopening, the last chosen section is marked active and the others are not.
        Assert.Contains("list-btn-active", header.Find("#show_addresses").ClassName);
        Assert.DoesNotContain("list-btn-active", header.Find("#show_invoices").ClassName);

        await ClickOn("language_Button");
        header.FindAll("button").Single(button => button.TextContent == "EN EN").Click();
        // The language callback receives only the code, not the button's full text.
        Assert.Equal("EN", language);

        header.FindAll("button").Single(button => button.TextContent == "Hotelinfos").Click();
        header.WaitForAssertion(() => Assert.Equal("http://localhost/hotelinformation", context.Navigation.Uri));
        header.FindAll("button").Single(button => button.TextContent == "Neu Buchen").Click();
        header.WaitForAssertion(() => Assert.Equal("https://buchung.example/", context.Navigation.Uri));

        // With no reservation number, only the booking button and the language trigger remain.
        // Each button is named by its id where it has one and by its text otherwise, so the
        // expected list mixes both kinds.
        header.Render(parameters => parameters.Add(h => h.ReservationNumber, null));
        Assert.Equal(["Neu Buchen", "language_Button"], header.FindAll("button").Select(button => button.Id is { Length: > 0 } id ? id : button.TextContent));
    }

    [Theory]
    [InlineData("www.hotel.example/datenschutz", "https://www.hotel.example/datenschutz")]
    [InlineData("http://hotel.example/datenschutz", "http://hotel.example/datenschutz")]
    public async Task FooterShowsTheAddressAndLinksThePrivacyPage(string agb, string link)
    {
        await using var context = new GuestAppContext();
        var hotel = new HotelInformationDTO { HotelName = "Hotel Sonnenhof", Street = "Seestraße 12", PostalCode = "83700", City = "Rottach-Egern", Phone = "08022", AGB = agb };

        var footer = context.Render<GuestAppPageFooter>(parameters => parameters.Add(f => f.HotelInformationDTO, hotel));

        // The address line joins the name, street, postal code with city, and phone with ", ".
        Assert.Equal("Hotel Sonnenhof, Seestraße 12, 83700 Rottach-Egern, 08022", footer.Find(".footer-address").TextContent);
        Assert.Equal(link, footer.Find("a").GetAttribute("href"));
    }

    [Fact]
    public async Task DisposingAppTakesTheHotelHeaderOff()
    {
        await using var context = new GuestAppContext();
        var app = context.Open($"/sonnenhof/{GuestAppContext.ReservationId}");
        // Waiting for .booking-info makes sure the page has loaded its data before the service is
        // queried.
        app.WaitForElement(".booking-info");
        var pageService = context.Services.GetRequiredService<IRegistrationFormPageService>();
        Assert.NotNull((await pageService.GetRegistrationFormPageInfosAsync("")).Reservation);

        await context.DisposeComponentsAsync();

        // Disposing the components clears the reservation the service reports.
        Assert.Null((await pageService.GetRegistrationFormPageInfosAsync("")).Reservation);
    }
}
