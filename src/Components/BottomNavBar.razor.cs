/*
 * Builds the guest bottom navigation bar's links and marks which item is active.
 * OnInitializedAsync loads the reservation id, the reservation room id and the registration code
 * from the identity repository, then works out currentPath from the current URI. NavigateTo later
 * overwrites currentPath and builds URLs from the same stored values. GetCssClass compares items
 * against currentPath, so both navigation and highlighting rely on the token being loaded first.
 */
using GuestApp.Blazor.ReservationModule.Data.Interfaces;
using Microsoft.AspNetCore.Components;
using PMS.Blazor.Shared.Interfaces;

namespace GuestApp.Blazor.Shell.Components
{
    public partial class BottomNavBar
    {
        #region [ Members ]
        /// <summary>
        /// Empty until OnInitializedAsync loads the registration code; while it is empty,
        /// NavigateTo does nothing and currentPath stays empty.
        /// </summary>
        private string token = string.Empty;
        private string currentPath = string.Empty;
        private Guid? reservationId = null;
        private Guid? reservationRoomId = null;
        #endregion

        #region [ Injects ]

        [Inject]
        private IHotelIdentityRepository hotelIdentityRepository { get; set; }

        [Inject]
        private IInternalNavigationManager internalNavigationManager { get; set; }
        #endregion

        #region [ Methods ]
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            this.reservationId = await hotelIdentityRepository.GetReservationId();
            this.reservationRoomId = await hotelIdentityRepository.GetReservationRoomId();

            this.token = await hotelIdentityRepository.GetRegistrationCode();
            if (!string.IsNullOrEmpty(token))
            {
                // Removes the base URI and the token, then splits what is left on "/". For
                // example, "{token}/Highlights/{id}" becomes ["", "Highlights", "{id}"]; the entry
                // is the segment after the token, unless it is a reservation id (the booking page).
                string[] segments = this.internalNavigationManager.NavigationManager.Uri.Remove(0, this.internalNavigationManager.NavigationManager.BaseUri.Length).Replace(this.token, "").Split("/");
                // A URI holding only the token leaves [""], whose length is 1, so currentPath
                // stays empty and the empty item is shown as active.
                if (segments != null && segments.Length > 1)
                {
                    this.currentPath = Guid.TryParse(segments[1], out _) ? string.Empty : segments[1];
                }
            }
        }

        private void NavigateTo(string path)
        {
            if (!string.IsNullOrEmpty(token))
            {
                // Set before navigating so that GetCssClass highlights the chosen item on the
                // re-render that StateHasChanged forces.
                this.currentPath = path;

                // Example: token "abc", path "/Highlights" and both ids set give
                // "/abc/Highlights/{reservationId}/{reservationRoomId}". The room id is appended
                // only when a non-empty reservation id is present.
                string url = "/" + token + path;
                if (this.reservationId.HasValue && this.reservationId.Value != Guid.Empty)
                {
                    url += $"/{this.reservationId}";

                    if (this.reservationRoomId.HasValue && this.reservationRoomId.Value != Guid.Empty)
                    {
                        url += $"/{this.reservationRoomId}";
                    }
                }

                this.internalNavigationManager.NavigateTo(url);
                this.StateHasChanged();
            }
        }

        private string GetCssClass(string item)
        {
            string cssClass = "nav-item";

            // An empty item is active only while currentPath is empty. Contains lets an item
            // "/Highlights" match both "Highlights" parsed from the URI and "/Highlights" stored
            // by NavigateTo.
            if ((string.IsNullOrEmpty(this.currentPath) && string.IsNullOrEmpty(item)) ||
                (!string.IsNullOrEmpty(this.currentPath) && item.Contains(this.currentPath)))
            {
                cssClass += " nav-item-active";
            }

            return cssClass;
        }
        #endregion
    }
}
