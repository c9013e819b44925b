// Stand-in for the PMS server and its gateway, which are not part of this source: a minimal API on
// loopback that answers the app's calls from a JSON data file (sample-data.json beside it, or the
// path given as the first argument).
using System.Text.Json.Nodes;

PMSApiServer.Create(args).Run();

public static class PMSApiServer
{
    public const string HotelIdHeader = "X-Hotel-Id";

    public static WebApplication Create(string[] args)
    {
        string? dataArgument = args.Length > 0 && !args[0].StartsWith('-') ? args[0] : null;
        JsonNode data = JsonNode.Parse(File.ReadAllText(dataArgument ?? Path.Combine(AppContext.BaseDirectory, "sample-data.json")))!;
        JsonArray hotels = data["Hotels"]!.AsArray();

        WebApplicationBuilder builder = WebApplication.CreateBuilder(args.Skip(dataArgument == null ? 0 : 1).ToArray());
        builder.Services.AddCors();
        builder.Services.AddSingleton<List<JsonObject>>();
        WebApplication app = builder.Build();
        app.UseCors(policy => policy.AllowAnyOrigin().AllowAnyHeader().AllowAnyMethod());

        app.MapGet("api/HotelIdentity/{registrationCode}", (string registrationCode) =>
            hotels.FirstOrDefault(hotel => (string?)hotel!["RegistrationCode"] == registrationCode) is JsonNode hotel ? Results.Ok((Guid)hotel["Id"]!) : Results.NotFound());

        app.MapGet("api/RegistrationFormPageInformation", (HttpRequest request) =>
        {
            if (!Guid.TryParse(request.Headers[HotelIdHeader], out Guid hotelId))
                return Results.BadRequest($"Header {HotelIdHeader} fehlt.");

            JsonNode? hotel = hotels.FirstOrDefault(hotel => (Guid)hotel!["Id"]! == hotelId);
            if (hotel == null)
                return Results.NotFound();

            JsonArray items = hotel["Items"]!.AsArray();
            IEnumerable<JsonNode> ItemsOfType(int type) => items.Where(item => (int)item!["Type"]! == type).Select(item => item!.DeepClone());

            return Results.Ok(new JsonObject
            {
                ["HotelInformation"] = hotel["HotelInformation"]?.DeepClone(),
                ["GuestAccountSettings"] = hotel["GuestAccountSettings"]?.DeepClone(),
                ["Salutations"] = data["Salutations"]?.DeepClone(),
                ["Reservation"] = hotel["Reservations"]!.AsArray().FirstOrDefault(reservation => (string?)reservation!["Id"] == request.Query["reservationId"])?.DeepClone(),
                ["HotelInformationSummary"] = new JsonObject
                {
                    ["HotelInformationItems"] = items.DeepClone(),
                    ["HotelInformationGroups"] = hotel["Groups"]!.DeepClone(),
                    ["Highlights"] = new JsonArray(ItemsOfType(1).ToArray()),
                    ["AtoZ"] = new JsonArray(ItemsOfType(2).OrderBy(item => (string?)item["Title"]).ToArray())
                }
            });
        });

        app.MapPost("api/ClickProtocolElements", (JsonObject element, List<JsonObject> clickProtocolElements) =>
        {
            clickProtocolElements.Add(element);
            Console.WriteLine($"ClickProtocolElement {clickProtocolElements.Count}: {element.ToJsonString()}");
            return Results.Ok();
        });

        return app;
    }
}
