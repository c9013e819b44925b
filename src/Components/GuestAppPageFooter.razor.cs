/*
 * Page footer that takes hotel information as a parameter and the current guest portal step as a
 * cascading value, and turns the hotel's terms link into an absolute URL for rendering.
 */
using Microsoft.AspNetCore.Components;
using PMS.Shared.Core.DTOs.MasterDataModule.HotelInformations;
using PMS.Shared.GuestPortalModule.DTOs;
using PMS.Shared.GuestPortalModule.Enums;
using PMS.Shared.GuestPortalModule.Interfaces;

namespace GuestApp.Blazor.Shell.Components
{
    public partial class GuestAppPageFooter
    {
        #region [ Members ]
        List<GuestPortalCurrentReservationDTO> reservations = new();
        GuestPortalCurrentReservationDTO reservation = new();
        #endregion

        #region [ Injects ]
        [Inject]
        private IGuestPortalReservationProxy guestPortalReservationProxy { get; set; }
        #endregion

        #region [ Parameters ]
        [Parameter]
        public HotelInformationDTO HotelInformationDTO { get; set; }

        [CascadingParameter(Name = "CurrentStep")]
        public GuestPortalStep CurrentStep { get; set; }
        #endregion
        public string HotelAddress { get; set; }
        private string GetAgbLink()
        {
            // Null when HotelInformationDTO is null, and in that case it is returned as null.
            string link = HotelInformationDTO?.AGB;

            if (!string.IsNullOrEmpty(link) &&
               !link.StartsWith("http"))
            {
                link = "https://" + link;
            }

            return link;
        }
    }
}
