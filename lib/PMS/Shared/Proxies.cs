/*
 * Proxy contracts and classes for PMS server modules. The click protocol proxy is the one with
 * behavior: it posts each reported element and path to api/ClickProtocolElements through the PMS
 * API client. The click protocol service calls it once per click reported from the browser.
 */
using PMS.Shared.AdministrationModule.Interfaces.ClickProtocolElements;
using PMS.Shared.Core.Shared.Interfaces;

namespace PMS.Shared.AdministrationModule.Interfaces.ClickProtocolElements
{
    public interface IClickProtocolElementProxy
    {
        Task PostAsync(string element, string path);
    }
}

namespace PMS.Shared.AdministrationModule.Proxies.ClickProtocolElements
{
    public class ClickProtocolElementProxy : IClickProtocolElementProxy
    {
        private readonly IPMSApiClient pmsApiClient;

        public ClickProtocolElementProxy(IPMSApiClient pmsApiClient)
        {
            this.pmsApiClient = pmsApiClient;
        }

        /// <summary>
        /// With PMSApiClient, which posts through PostAsJsonAsync and its web defaults, the body
        /// arrives as camelCase element and path members, and a non-success status throws instead
        /// of completing quietly.
        /// </summary>
        public Task PostAsync(string element, string path) => this.pmsApiClient.PostAsync("api/ClickProtocolElements", new { Element = element, Path = path });
    }
}

namespace PMS.Shared.ReservationModule.Interfaces.Reservations
{
    public interface IReservationProxy { }
    public interface IReservationRoomsProxy { }
}

namespace PMS.Shared.ReservationModule.Proxies.Reservations
{
    public class ReservationProxy : PMS.Shared.ReservationModule.Interfaces.Reservations.IReservationProxy { }
    public class ReservationRoomsProxy : PMS.Shared.ReservationModule.Interfaces.Reservations.IReservationRoomsProxy { }
}

namespace PMS.Shared.ReservationModule.Interfaces.RegistrationForm
{
    public interface IRegistrationFormProcessesProxy { }
    public interface IRegistrationFormSettingsProxy { }
    public interface IRegistrationFormsProxy { }
}

namespace PMS.Shared.ReservationModule.Proxies.RegistrationForm
{
    public class RegistrationFormProcessesProxy : PMS.Shared.ReservationModule.Interfaces.RegistrationForm.IRegistrationFormProcessesProxy { }
    public class RegistrationFormSettingsProxy : PMS.Shared.ReservationModule.Interfaces.RegistrationForm.IRegistrationFormSettingsProxy { }
    public class RegistrationFormsProxy : PMS.Shared.ReservationModule.Interfaces.RegistrationForm.IRegistrationFormsProxy { }
}

namespace PMS.Shared.MasterDataModule.Interfaces.Salutations
{
    public interface ISalutationProxy { }
}

namespace PMS.Shared.MasterDataModule.Proxies.Salutations
{
    public class SalutationProxy : PMS.Shared.MasterDataModule.Interfaces.Salutations.ISalutationProxy { }
}

namespace PMS.Shared.MasterDataModule.Interfaces.Nations
{
    public interface INationProxy { }
}

namespace PMS.Shared.MasterDataModule.Proxies.Nations
{
    public class NationProxy : PMS.Shared.MasterDataModule.Interfaces.Nations.INationProxy { }
}

namespace PMS.Shared.MasterDataModule.Interfaces.HotelInformations
{
    public interface IHotelInformationProxy { }
    public interface IHotelInformationItemsProxy { }
    public interface IConditionFieldProxy { }
}

namespace PMS.Shared.MasterDataModule.Proxies.HotelInformations
{
    public class HotelInformationProxy : PMS.Shared.MasterDataModule.Interfaces.HotelInformations.IHotelInformationProxy { }
    public class HotelInformationItemsProxy : PMS.Shared.MasterDataModule.Interfaces.HotelInformations.IHotelInformationItemsProxy { }
    public class ConditionFieldProxy : PMS.Shared.MasterDataModule.Interfaces.HotelInformations.IConditionFieldProxy { }
}

namespace PMS.Shared.AddressModule.Interfaces.Contacts
{
    public interface IContactProxy { }
    public interface IContactFieldSettingProxy { }
    public interface IContactFieldService { }
}

namespace PMS.Shared.AddressModule.Proxies.Contacts
{
    public class ContactProxy : PMS.Shared.AddressModule.Interfaces.Contacts.IContactProxy { }
    public class ContactFieldSettingProxy : PMS.Shared.AddressModule.Interfaces.Contacts.IContactFieldSettingProxy { }
}

namespace PMS.Shared.AddressModule.Services
{
    public class ContactFieldsService : PMS.Shared.AddressModule.Interfaces.Contacts.IContactFieldService { }
}

namespace PMS.Shared.AutomaticItemBooking.Interfaces.AutomaticItemBookingRule
{
    public interface IChargeGroupProxy { }
}

namespace PMS.Shared.AutomaticItemBooking.Proxies.AutomaticItemBookingRule
{
    public class ChargeGroupProxy : PMS.Shared.AutomaticItemBooking.Interfaces.AutomaticItemBookingRule.IChargeGroupProxy { }
}

namespace PMS.Shared.GuestPortalModule.Interfaces
{
    public interface IGuestPortalReservationProxy { }
}

namespace PMS.Shared.GuestPortalModule.Proxies
{
    public class GuestPortalReservationProxy : PMS.Shared.GuestPortalModule.Interfaces.IGuestPortalReservationProxy { }
}

namespace PMS.Shared.GuestPortalModule.DTOs
{
    public class GuestPortalCurrentReservationDTO { }
}

namespace PMS.Shared.GuestPortalModule.Enums
{
    public enum GuestPortalStep { }
}
