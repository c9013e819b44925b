/*
 * Builds a bUnit context wired like the real app. It starts the PMS API server on port 0, so the
 * operating system picks a free port, and points both named HttpClients at it. It then invokes
 * Program's private static ConfigureServices through reflection, so the app's own registrations
 * are added as well. Tests reach the recorded JS calls, the click protocol entries kept by the
 * server, and the navigation manager through properties. FakeJSRuntime answers local storage calls
 * from a dictionary and returns default for every other call.
 */
using System.Reflection;
using System.Text.Json.Nodes;
using GuestApp.Blazor.Shell;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using Toolbelt.Blazor.Extensions.DependencyInjection;

namespace GuestApp.Tests;

/// <summary>
/// The app's services as Program registers them, with the stand-in PMS server on a free loopback
/// port and a JS runtime that keeps local storage and records every call.
/// </summary>
public sealed class GuestAppContext : BunitContext
{
    public const string ReservationId = "5eed0000-0000-0000-0000-0000000001f5";
    public const string FirstRoomId = "5eed0000-0000-0000-0000-000000000259";

    /// <summary>
    /// Created with the field and started in the constructor, so each test context gets its own
    /// server.
    /// </summary>
    private readonly WebApplication server = PMSApiServer.Create(["--urls", "http://127.0.0.1:0"]);

    static GuestAppContext()
    {
        // Set once for all contexts, because pages load their data over real HTTP before the
        // WaitFor calls can succeed.
        DefaultWaitTimeout = TimeSpan.FromSeconds(15);
    }

    public GuestAppContext()
    {
        // Blocks until the server is listening, so Urls reports the bound port rather than 0.
        this.server.StartAsync().GetAwaiter().GetResult();
        string address = this.server.Urls.First() + "/";

        Services.AddSingleton<IJSRuntime>(Js);
        // The loader gets the same recording runtime, so its JS calls show up in Calls too.
        Services.AddSingleton(new LazyAssemblyLoader(Js));
        Services.AddHttpClient("PMS.ServerAPI", (serviceProvider, client) =>
        {
            client.BaseAddress = new(address);
            // Only the PMS.ServerAPI client is hooked into the HTTP interceptor. The gateway
            // client is not.
            client.EnableIntercept(serviceProvider);
        });
        Services.AddHttpClient("PMS.Gateway", client => client.BaseAddress = new(address));
        // If the method is renamed or made public, GetMethod returns null and the call throws
        // here.
        typeof(GuestApp.Blazor.Shell.Program).GetMethod("ConfigureServices", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, [Services]);
    }

    public FakeJSRuntime Js { get; } = new();

    /// <summary>
    /// Resolved from the server's provider, not the test context's, so it shows what the server
    /// actually received.
    /// </summary>
    public List<JsonObject> ClickProtocolElements => this.server.Services.GetRequiredService<List<JsonObject>>();

    public NavigationManager Navigation => Services.GetRequiredService<NavigationManager>();

    public IRenderedComponent<App> Open(string path)
    {
        Navigation.NavigateTo(path);
        return Render<App>();
    }

    protected override async ValueTask DisposeAsyncCore()
    {
        await base.DisposeAsyncCore();
        // Components are disposed first, so their disposal still runs while the server is up.
        await this.server.DisposeAsync();
    }
}

public sealed class FakeJSRuntime : IJSRuntime
{
    private readonly Dictionary<string, string> localStorage = new();

    public List<(string Identifier, object?[] Args)> Calls { get; } = new();

    /// <summary>
    /// Takes the most recent call with this identifier, which must carry exactly one
    /// DotNetObjectReference of T; otherwise Last or Single throws.
    /// </summary>
    public T Reference<T>(string identifier) where T : class => this.Calls.Last(call => call.Identifier == identifier).Args.OfType<DotNetObjectReference<T>>().Single().Value;

    public ValueTask<TValue> InvokeAsync<TValue>(string identifier, object?[]? args) => InvokeAsync<TValue>(identifier, CancellationToken.None, args);

    public ValueTask<TValue> InvokeAsync<TValue>(string identifier, CancellationToken cancellationToken, object?[]? args)
    {
        // Null args are recorded as an empty array, so Args is never null for readers of Calls.
        args ??= [];
        this.Calls.Add((identifier, args));
        switch (identifier)
        {
            case "localStorage.getItem":
                // A missing key gives null from GetValueOrDefault, which is then cast to TValue.
                return ValueTask.FromResult((TValue)(object?)this.localStorage.GetValueOrDefault((string)args[0]!)!);
            case "localStorage.setItem":
                this.localStorage[(string)args[0]!] = (string)args[1]!;
                break;
            case "localStorage.removeItem":
                this.localStorage.Remove((string)args[0]!);
                break;
        }
        return ValueTask.FromResult(default(TValue)!);
    }
}
