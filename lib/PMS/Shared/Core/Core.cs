/*
 * Shared enums, a DateTime to DateOnly extension and the API client contract that the PMS clients
 * and proxies implement or call.
 */
using Microsoft.Extensions.DependencyInjection;

namespace PMS.Shared.Core.Enums.MasterDataModule
{
    /// <summary>
    /// System.Text.Json writes enums as numbers by default, so reordering these changes what
    /// Highlight (1) and AtoZ (2) mean in transferred data.
    /// </summary>
    public enum HotelInformationType
    {
        HotelInformation,
        Highlight,
        AtoZ
    }
}

namespace PMS.Shared.Core.Enums.MasterDataModule.Salutations
{
    public enum Gender
    {
        Male,
        Female,
        Neutral
    }
}

namespace PMS.Shared.Core.Helpers
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// Keeps the calendar date and drops the time of day; the DateTime's Kind is ignored, so no
        /// time zone conversion takes place.
        /// </summary>
        public static DateOnly ToDateOnly(this DateTime dateTime) => DateOnly.FromDateTime(dateTime);
    }
}

namespace PMS.Shared.Core.Shared.Interfaces
{
    public interface IPMSApiClient
    {
        Task<T?> GetAsync<T>(string url);

        Task PostAsync<T>(string url, T content);
    }
}

namespace PMS.Shared.Core.Interfaces
{
    public interface ISessionDataService { }
}

namespace PMS.Shared.Core.Services
{
    public class SessionDataService : PMS.Shared.Core.Interfaces.ISessionDataService { }
}

namespace PMS.Shared.Core.Extensions
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddSharedServices(this IServiceCollection services) => services;
    }
}
