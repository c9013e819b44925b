/*
 * Root component logic: it hooks the HTTP interceptor events when initialized and releases them in
 * Dispose. On every navigation it asks the module loader for the assemblies that belong to the
 * target path and keeps a running list of them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using GuestApp.Blazor.ReservationModule.Data.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using PMS.Blazor.Shared.Interfaces;

namespace GuestApp.Blazor.Shell;
public partial class App
{
    [Inject]
    private IModuleLazyLoader moduleLazyLoader { get; set; } = null!;


    [Inject]
    private IHttpInterceptor httpInterceptor { get; set; } = null!;

    List<Assembly> loadedAssemblies = new();

    protected override void OnInitialized()
    {
        httpInterceptor.RegisterEvents();
    }

    private async Task OnNavigateAsync(NavigationContext navigationContext)
    {
        loadedAssemblies.AddRange(await moduleLazyLoader.LoadAssemblies(navigationContext.Path));
        // Distinct drops assemblies already loaded for earlier paths, so visiting the same path
        // again does not grow the list.
        loadedAssemblies = loadedAssemblies.Distinct().ToList();
    }

    public void Dispose()
    {
        httpInterceptor.DisposeEvents();
    }
}
