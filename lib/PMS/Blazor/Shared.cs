/*
 * Blazor client infrastructure: a thin wrapper over NavigationManager, a lazy assembly loader
 * keyed by route segment, and client information taken from the entry assembly. Modules call
 * InitModule at startup to map a route segment to an assembly file. At navigation, LoadAssemblies
 * looks up the path's segments and hands each mapped file to Blazor's LazyAssemblyLoader once per
 * call.
 */
using System.Reflection;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Services;
using Microsoft.Extensions.DependencyInjection;
using PMS.Blazor.Shared.Interfaces;

namespace PMS.Blazor.Shared.Interfaces
{
    public interface IInternalNavigationManager
    {
        NavigationManager NavigationManager { get; }

        void NavigateTo(string url);

        void NavigateTo(string url, bool forceLoad);
    }

    public interface IModuleLazyLoader
    {
        void InitModule(string routeSegment, string assemblyFile);

        Task<IEnumerable<Assembly>> LoadAssemblies(string path);
    }

    public interface ITopRowManager { }
    public interface IDialogService { }
    public interface IPMSProcessHandler { }
}

namespace PMS.Blazor.Shared.Services
{
    public class InternalNavigationManager : IInternalNavigationManager
    {
        public InternalNavigationManager(NavigationManager navigationManager)
        {
            this.NavigationManager = navigationManager;
        }

        public NavigationManager NavigationManager { get; }

        public void NavigateTo(string url) => this.NavigationManager.NavigateTo(url);

        public void NavigateTo(string url, bool forceLoad) => this.NavigationManager.NavigateTo(url, forceLoad);
    }

    public class ModuleLazyLoader : IModuleLazyLoader
    {
        #region [ Members ]
        private readonly LazyAssemblyLoader lazyAssemblyLoader;
        private readonly IServiceCollection services;
        /// <summary>
        /// Keys compare case-insensitively, so "registrationform" in a path matches a module
        /// registered as "RegistrationForm".
        /// </summary>
        private readonly Dictionary<string, string> modules = new(StringComparer.OrdinalIgnoreCase);
        #endregion

        public ModuleLazyLoader(LazyAssemblyLoader lazyAssemblyLoader, IServiceCollection services)
        {
            this.lazyAssemblyLoader = lazyAssemblyLoader;
            this.services = services;
        }

        public void InitModule(string routeSegment, string assemblyFile)
        {
            // Registering the same segment again replaces the earlier file instead of throwing.
            this.modules[routeSegment] = assemblyFile;
        }

        public async Task<IEnumerable<Assembly>> LoadAssemblies(string path)
        {
            // Every segment is looked up, not just the first, and query and fragment pieces are
            // looked up too; "sonnenhof/RegistrationForm?x=1" gives ["sonnenhof",
            // "RegistrationForm", "x=1"] and one file. Distinct keeps a file mapped by two
            // segments from being passed twice.
            List<string> assemblyFiles = path.Split('/', '?', '#').Where(this.modules.ContainsKey).Select(segment => this.modules[segment]).Distinct().ToList();

            // With no match the loader is not called, and an empty array is returned.
            return assemblyFiles.Count == 0 ? Array.Empty<Assembly>() : await this.lazyAssemblyLoader.LoadAssembliesAsync(assemblyFiles);
        }
    }

    public class PMSClientInformation
    {
        /// <summary>
        /// Read once per instance at construction; null when there is no managed entry assembly.
        /// </summary>
        public string? Name { get; } = Assembly.GetEntryAssembly()?.GetName().Name;
    }

    public class TopRowManager : ITopRowManager { }
    public class DialogService : IDialogService { }
    public class PMSProcessHandler : IPMSProcessHandler { }
}
