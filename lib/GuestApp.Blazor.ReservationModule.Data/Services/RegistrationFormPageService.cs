/*
 * Loads the registration page data for the reservation and room that the identity repository
 * stored from the guest link, through the PMS API client.
 */
using GuestApp.Blazor.ReservationModule.Data.Interfaces;
using PMS.Shared.Core.DTOs.ReservationModule.Registration;
using PMS.Shared.Core.Shared.Interfaces;

namespace GuestApp.Blazor.ReservationModule.Services
{
    public class RegistrationFormPageService : IRegistrationFormPageService
    {
        private readonly IPMSApiClient pmsApiClient;
        private readonly IHotelIdentityRepository hotelIdentityRepository;

        public RegistrationFormPageService(IPMSApiClient pmsApiClient, IHotelIdentityRepository hotelIdentityRepository)
        {
            this.pmsApiClient = pmsApiClient;
            this.hotelIdentityRepository = hotelIdentityRepository;
        }

        public async Task<RegistrationFormPageInformationDTO> GetRegistrationFormPageInfosAsync(string uri)
        {
            Guid? reservationId = await this.hotelIdentityRepository.GetReservationId();
            Guid? reservationRoomId = await this.hotelIdentityRepository.GetReservationRoomId();

            // A missing id becomes an empty query value, as in
            // "reservationId=&reservationRoomId="; a failed or empty response yields a new empty
            // DTO, so callers get an object rather than null.
            return await this.pmsApiClient.GetAsync<RegistrationFormPageInformationDTO>($"api/RegistrationFormPageInformation?reservationId={reservationId}&reservationRoomId={reservationRoomId}") ?? new();
        }
    }

    public class RegistrationFormSettingsPageService : IRegistrationFormSettingsPageService { }
}
