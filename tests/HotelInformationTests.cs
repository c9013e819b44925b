/*
 * Opens the hotel information routes of the App against the server's data. It checks the highlight
 * cards, how the A–Z list narrows by letter range, group and search, and which bottom bar entry is
 * highlighted.
 */
namespace GuestApp.Tests;

public class HotelInformationTests
{
    /// <summary>
    /// The reservation id and first room id form the last two route segments.
    /// </summary>
    private const string Ids = $"{GuestAppContext.ReservationId}/{GuestAppContext.FirstRoomId}";

    [Fact]
    public async Task HighlightsShowACardForEachHighlight()
    {
        await using var context = new GuestAppContext();

        var app = context.Open($"/sonnenhof/Highlights/{Ids}");

        app.WaitForAssertion(() => Assert.Equal(["Panorama-Spa", "Seeterrasse", "Fahrradverleih"], app.FindAll(".hotel-highlights h3").Select(title => title.TextContent)));
    }

    [Fact]
    public async Task AtoZNarrowsByLetterRangeGroupAndSearch()
    {
        await using var context = new GuestAppContext();
        var app = context.Open($"/sonnenhof/AZHotelinformations/{Ids}");
        app.WaitForElement(".hotel-atoz");
        string[] Titles() => app.FindAll(".hotel-atoz strong").Select(title => title.TextContent).ToArray();

        Assert.Equal(10, Titles().Length);
        // Unfiltered, all ten titles show and no description is expanded.
        Assert.Empty(app.FindAll(".hotel-atoz p"));

        app.FindAll(".filter-btn").Single(button => button.TextContent == "A-F").Click();
        Assert.Equal(["Anreise", "Bar", "Fitnessraum"], Titles());

        app.FindAll(".group-btn").Single(button => button.TextContent == "Wellness").Click();
        // Sauna lies outside A-F, so choosing a group lifts the letter range instead of combining
        // with it.
        Assert.Equal(["Fitnessraum", "Sauna"], Titles());
        Assert.Equal("Wellness", app.Find(".selected-group").TextContent);

        app.Find(".hotel-nav-bar input").Input("uhr");
        // "uhr" matches description text regardless of case, narrows within the chosen group and
        // expands the matching entry's description.
        Assert.Equal(["Fitnessraum"], Titles());
        Assert.Contains("rund um die Uhr", app.Find(".hotel-atoz p").TextContent);

        app.FindAll(".filter-btn").Single(button => button.TextContent == "Alle").Click();
        var phoneSearch = app.Find(".searchfield input");
        Assert.Equal("form-control st-searchfield-input search-field", phoneSearch.ClassName);
        // The separate search field matches "SAUNA" regardless of case.
        phoneSearch.Input("SAUNA");
        Assert.Equal(["Sauna"], Titles());

        app.Find(".searchfield input").Input("");
        // After "Alle" and an empty search, all ten titles return, so "Alle" also cleared the
        // group.
        Assert.Equal(10, Titles().Length);
        Assert.Empty(app.FindAll(".hotel-atoz p"));
    }

    [Fact]
    public async Task BottomBarLightsTheOpenPageAndKeepsTokenAndIds()
    {
        await using var context = new GuestAppContext();
        // This route carries only the reservation id and no room id.
        var app = context.Open($"/sonnenhof/Highlights/{GuestAppContext.ReservationId}");
        app.WaitForElement(".bottom-nav-bar");

        Assert.Equal("Highlights", app.Find(".nav-item-active span").TextContent);

        app.FindAll(".bottom-nav-bar a").Single(entry => entry.TextContent.Contains("A - Z")).Click();

        // The nav link keeps the first route segment and the reservation id, and adds no room id.
        app.WaitForAssertion(() => Assert.Equal($"http://localhost/sonnenhof/AZHotelinformations/{GuestAppContext.ReservationId}", context.Navigation.Uri));
        app.WaitForAssertion(() => Assert.Equal("A - Z", app.Find(".nav-item-active span").TextContent));
        Assert.Single(app.FindAll(".nav-item-active"));
    }
}
