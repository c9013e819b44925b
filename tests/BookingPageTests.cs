/*
 * bUnit tests of the guest app shell. Two page tests open the app at a guest link through
 * GuestAppContext and wait for the rendered booking or the not-found message. A theory renders
 * WelcomePage alone, with a cascading PageInformation value, to check how the greeting depends on
 * the room count and on the salutation.
 */
using GuestApp.Blazor.Shell.Pages;
using PMS.Shared.Core.DTOs.AddressModule.Contacts;
using PMS.Shared.Core.DTOs.MasterDataModule.Salutations;
using PMS.Shared.Core.DTOs.ReservationModule.Registration;
using PMS.Shared.Core.DTOs.ReservationModule.Reservations;
using PMS.Shared.Core.Enums.MasterDataModule.Salutations;

namespace GuestApp.Tests;

public class BookingPageTests
{
    [Fact]
    public async Task GuestLinkShowsTheBookingTheServerAnswered()
    {
        await using var context = new GuestAppContext();

        // The path follows what HotelIdentityRepository.HandleUri parses: registration code, then
        // reservation id, then room id.
        var app = context.Open($"/sonnenhof/{GuestAppContext.ReservationId}/{GuestAppContext.FirstRoomId}");

        // Checked before waiting, so the loading text must appear on the first render, before the
        // server answers.
        Assert.Contains("Lade Reservierung ...", app.Markup);
        app.WaitForAssertion(() => Assert.Contains("Hotel Sonnenhof", app.Markup));
        // Days left until the fixed arrival are recomputed from today on each run, so the expected
        // count changes daily and the page must count the same way.
        int days = new DateOnly(2027, 1, 15).DayNumber - DateOnly.FromDateTime(DateTime.Now).DayNumber;
        Assert.Contains("Herzlich willkommen im Hotel Sonnenhof", app.Markup);
        Assert.Equal("Sehr geehrter Herr Mustermann", app.Find("h3").TextContent);
        Assert.Contains($"Noch {days} Tage", app.Markup);
        Assert.Equal(2, app.FindAll(".booking-room").Count);
        Assert.Contains("Alex Beispiel", app.Find("#QrCode").TextContent);

        app.Find("button.st-button").Click();
        // The scroll is verified through recorded JavaScript interop calls rather than through a
        // real browser scroll.
        Assert.Contains(context.Js.Calls, call => call.Identifier == "scrollToElement" && (string?)call.Args[0] == "QrCode");
    }

    [Fact]
    public async Task UnknownRegistrationCodeLeavesThePageWithoutReservation()
    {
        await using var context = new GuestAppContext();

        var app = context.Open($"/unbekannt/{GuestAppContext.ReservationId}");

        app.WaitForAssertion(() => Assert.Contains("Reservierung konnte nicht gefunden werden", app.Markup));
        Assert.Empty(app.FindAll(".main-info"));
    }

    /// <summary>
    /// Two rooms greet the orderer while one room greets its guest, and a null salutation gives the
    /// generic greeting.
    /// </summary>
    [Theory]
    [InlineData(2, 0, "Sehr geehrter Herr Orderer")]
    [InlineData(1, 1, "Sehr geehrte Frau Gast")]
    [InlineData(1, 2, "Guten Tag Alex Gast")]
    [InlineData(1, null, "Sehr geehrter Gast")]
    public void GreetingFollowsRoomsAndSalutation(int rooms, int? salutation, string greeting)
    {
        using var context = new BunitContext();
        // Male gets "Herr" while Female and Neutral both get "Frau", so the Neutral row passes
        // only if the page reads Gender rather than the text.
        var salutations = new[] { Gender.Male, Gender.Female, Gender.Neutral }.Select(gender => new SalutationDTO { Id = Guid.NewGuid(), Value = gender == Gender.Male ? "Herr" : "Frau", Gender = gender }).ToList();
        // The salutation row value indexes that list; null leaves the contact without a salutation
        // id.
        ContactDTO Contact(string lastName) => new() { SalutationId = salutation is int index ? salutations[index].Id : null, FirstName = "Alex", LastName = lastName };
        var pageInformation = new RegistrationFormPageInformationDTO
        {
            Salutations = salutations,
            Reservation = new ReservationDTO
            {
                Orderer = Contact("Orderer"),
                ReservationRooms = Enumerable.Range(0, rooms).Select(_ => new ReservationRoomDTO { Guests = [Contact("Gast")] }).ToList()
            }
        };

        var page = context.Render<WelcomePage>(parameters => parameters.AddCascadingValue("PageInformation", pageInformation));

        Assert.Equal(greeting, page.Find("h3").TextContent);
    }
}
