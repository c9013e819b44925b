/*
 * Extension that picks a room's first listed guest as its main guest, or null when the room has
 * none.
 */
using PMS.Shared.Core.DTOs.AddressModule.Contacts;
using PMS.Shared.Core.DTOs.ReservationModule.Reservations;

namespace Clients.Shared.Infrastructure.Helpers
{
    public static class ReservationRoomHelper
    {
        public static ContactDTO? GetMainGuest(this ReservationRoomDTO reservationRoom) => reservationRoom.Guests.FirstOrDefault();
    }
}
