/*
 * Keeps the guest's registration code, reservation id, reservation room id and resolved hotel id
 * in browser local storage. HandleUri fills the first three from a link path, and the getters read
 * back what it stored. GetHIdAsync returns the cached hotel id, or otherwise asks the gateway
 * client to resolve the stored code and caches a successful answer. A changed code clears the
 * cached hotel id, so the next lookup asks again.
 */
using Blazored.LocalStorage;
using GuestApp.Blazor.ReservationModule.Data.Interfaces;
using GuestApp.Blazor.ReservationModule.Data.Models;
using PMS.Blazor.Services.Http.Shared.Interfaces;

namespace GuestApp.Blazor.ReservationModule.Services
{
    public class HotelIdentityRepository : IHotelIdentityRepository
    {
        #region [ Members ]
        private const string RegistrationCodeKey = "RegistrationCode";
        private const string ReservationIdKey = "ReservationId";
        private const string ReservationRoomIdKey = "ReservationRoomId";
        private const string HIdKey = "HId";

        private readonly ILocalStorageService localStorage;
        private readonly IAnonymPMSApiClient anonymPMSApiClient;
        #endregion

        public HotelIdentityRepository(ILocalStorageService localStorage, IAnonymPMSApiClient anonymPMSApiClient)
        {
            this.localStorage = localStorage;
            this.anonymPMSApiClient = anonymPMSApiClient;
        }

        #region [ Methods ]
        public async Task HandleUri(string uri)
        {
            // Query and fragment are cut off and empty entries dropped, so
            // "/sonnenhof/{r}/{rr}?x=1" gives ["sonnenhof", r, rr]; the first segment becomes the
            // code, so the argument must be a path without scheme and host.
            string[] segments = uri.Split('?', '#')[0].Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length == 0)
                return;

            // Non-GUID segments are removed rather than kept as gaps, so in "/code/abc/{rr}" the
            // GUID rr becomes the reservation id.
            List<Guid> ids = segments.Skip(1).Select(segment => Guid.TryParse(segment, out Guid id) ? id : Guid.Empty).Where(id => id != Guid.Empty).ToList();

            // The hotel id belongs to the registration code, so a new code needs a new one.
            if (segments[0] != await this.GetRegistrationCode())
                await this.localStorage.RemoveItemAsync(HIdKey);

            await this.localStorage.SetItemAsync(RegistrationCodeKey, segments[0]);
            // Null is stored when the link carries fewer ids, so ids from an earlier link do not
            // survive.
            await this.localStorage.SetItemAsync(ReservationIdKey, ids.Count > 0 ? ids[0] : (Guid?)null);
            await this.localStorage.SetItemAsync(ReservationRoomIdKey, ids.Count > 1 ? ids[1] : (Guid?)null);
        }

        /// <summary>
        /// An unset key reads as null and becomes an empty string, which GetHIdAsync treats as no
        /// code.
        /// </summary>
        public async Task<string> GetRegistrationCode() => await this.localStorage.GetItemAsync<string>(RegistrationCodeKey) ?? string.Empty;

        public async Task<Guid?> GetReservationId() => await this.localStorage.GetItemAsync<Guid?>(ReservationIdKey);

        public async Task<Guid?> GetReservationRoomId() => await this.localStorage.GetItemAsync<Guid?>(ReservationRoomIdKey);

        public async Task<HotelIdentityResult> GetHIdAsync()
        {
            Guid? hId = await this.localStorage.GetItemAsync<Guid?>(HIdKey);
            if (hId.HasValue)
                return new HotelIdentityResult(hId);

            string registrationCode = await this.GetRegistrationCode();
            if (registrationCode.Length > 0)
            {
                // The code is escaped as one path segment; a null answer is not cached, so a later
                // call asks the server again.
                hId = await this.anonymPMSApiClient.GetAsync<Guid?>($"api/HotelIdentity/{Uri.EscapeDataString(registrationCode)}");
                if (hId.HasValue)
                    await this.localStorage.SetItemAsync(HIdKey, hId);
            }

            return new HotelIdentityResult(hId);
        }
        #endregion
    }
}
