/*
 * Data shapes exchanged with the PMS API for the guest registration page.
 * RegistrationFormPageInformationDTO bundles hotel details, categorized hotel information, the
 * reservation with its rooms and guests, salutations and guest account settings. The classes are
 * plain mutable property bags for JSON serialization. Collections start as empty lists, so code
 * that builds a DTO can enumerate them without null checks, though JSON that explicitly holds null
 * still sets them to null.
 */
using PMS.Shared.Core.DTOs.AddressModule.Contacts;
using PMS.Shared.Core.DTOs.AdminstrationModule.ClientSettings;
using PMS.Shared.Core.DTOs.MasterDataModule.HotelInformations;
using PMS.Shared.Core.DTOs.MasterDataModule.Salutations;
using PMS.Shared.Core.DTOs.ReservationModule.Reservations;
using PMS.Shared.Core.Enums.MasterDataModule;
using PMS.Shared.Core.Enums.MasterDataModule.Salutations;

namespace PMS.Shared.Core.DTOs.MasterDataModule.HotelInformations
{
    public class HotelInformationDTO
    {
        public string? HotelName { get; set; }
        public string? Street { get; set; }
        public string? PostalCode { get; set; }
        public string? City { get; set; }
        public string? Phone { get; set; }
        public string? AGB { get; set; }
    }

    public class HotelInformationItemDTO
    {
        public Guid Id { get; set; }
        public string? Title { get; set; }
        public string? Description { get; set; }
        public string? Abbreviation { get; set; }
        public HotelInformationType Type { get; set; }
        /// <summary>
        /// An item can refer to several groups, each carried here with its id and title.
        /// </summary>
        public List<HotelInformationGroupDTO> HotelInformationGroups { get; set; } = new();
    }

    public class HotelInformationGroupDTO
    {
        public Guid Id { get; set; }
        public string? Title { get; set; }
    }

    public class HotelInformationSummaryDTO
    {
        /// <summary>
        /// Highlights and AtoZ are separate lists of the same item type, so an item may also appear
        /// in HotelInformationItems.
        /// </summary>
        public List<HotelInformationItemDTO> HotelInformationItems { get; set; } = new();
        public List<HotelInformationGroupDTO> HotelInformationGroups { get; set; } = new();
        public List<HotelInformationItemDTO> Highlights { get; set; } = new();
        public List<HotelInformationItemDTO> AtoZ { get; set; } = new();
    }
}

namespace PMS.Shared.Core.DTOs.MasterDataModule.Salutations
{
    public class SalutationDTO
    {
        public Guid Id { get; set; }
        public string? Value { get; set; }
        /// <summary>
        /// Stored as the enum's number in JSON by default, so the values must agree with the order
        /// in Gender.
        /// </summary>
        public Gender Gender { get; set; }
    }
}

namespace PMS.Shared.Core.DTOs.AdminstrationModule.ClientSettings
{
    public class GuestAccountSettingsDTO
    {
        public string? BookingLink { get; set; }
    }
}

namespace PMS.Shared.Core.DTOs.AddressModule.Contacts
{
    public class ContactDTO
    {
        public Guid Id { get; set; }
        /// <summary>
        /// Refers to a SalutationDTO by its Id; null means no salutation is set.
        /// </summary>
        public Guid? SalutationId { get; set; }
        public string? FirstName { get; set; }
        public string? LastName { get; set; }
    }
}

namespace PMS.Shared.Core.DTOs.ReservationModule.Reservations
{
    public class ReservationDTO
    {
        public Guid Id { get; set; }
        /// <summary>
        /// The orderer is held apart from the guests listed per room and can be null.
        /// </summary>
        public ContactDTO? Orderer { get; set; }
        public List<ReservationRoomDTO> ReservationRooms { get; set; } = new();
    }

    public class ReservationRoomDTO
    {
        public Guid Id { get; set; }
        public DateOnly ArrivalDate { get; set; }
        public DateOnly DepartureDate { get; set; }
        /// <summary>
        /// Order matters: ReservationRoomHelper.GetMainGuest takes the first entry as the main
        /// guest.
        /// </summary>
        public List<ContactDTO> Guests { get; set; } = new();
    }
}

namespace PMS.Shared.Core.DTOs.ReservationModule.Registration
{
    public class RegistrationFormPageInformationDTO
    {
        /// <summary>
        /// Every part except Salutations is nullable, so a page has to handle each missing part on
        /// its own.
        /// </summary>
        public HotelInformationDTO? HotelInformation { get; set; }
        public HotelInformationSummaryDTO? HotelInformationSummary { get; set; }
        public ReservationDTO? Reservation { get; set; }
        public List<SalutationDTO> Salutations { get; set; } = new();
        public GuestAccountSettingsDTO? GuestAccountSettings { get; set; }
    }
}
