/*
 * Contracts for the guest app's reservation module: keeping the registration code and ids read
 * from a URI, adding the hotel id to outgoing requests, and loading registration page data.
 */
using GuestApp.Blazor.ReservationModule.Data.Models;
using PMS.Shared.Core.DTOs.ReservationModule.Registration;

namespace GuestApp.Blazor.ReservationModule.Data.Interfaces
{
    public interface IHotelIdentityRepository
    {
        Task HandleUri(string uri);

        Task<string> GetRegistrationCode();

        Task<Guid?> GetReservationId();

        Task<Guid?> GetReservationRoomId();

        Task<HotelIdentityResult> GetHIdAsync();
    }

    public interface IHttpInterceptor
    {
        void RegisterEvents();

        void DisposeEvents();
    }

    public interface IRegistrationFormPageService
    {
        Task<RegistrationFormPageInformationDTO> GetRegistrationFormPageInfosAsync(string uri);
    }

    public interface IRegistrationFormSettingsPageService { }
}

namespace GuestApp.Blazor.ReservationModule.Data.Models
{
    public record HotelIdentityResult(Guid? HId)
    {
        /// <summary>
        /// True exactly when a hotel id was resolved.
        /// </summary>
        public bool IsSuccessfull => HId.HasValue;
    }
}
