/*
 * Renders the guest app's page frame. While loading, it shows a loading indicator; afterwards it
 * cascades registration form page information to a top row, the routed page body and a bottom
 * navigation bar. On initialization it registers itself with a JavaScript function so script can
 * call ReloadData. It then passes the path after the base URI to the hotel identity repository and
 * fetches page information only when the hotel ID lookup succeeds. Dispose releases the object
 * reference handed to JavaScript.
 */
#pragma warning disable BL0006 // Do not use RenderTree types
using Clients.Shared.Components.RegistrationForm;
using GuestApp.Blazor.ReservationModule.Data.Interfaces;
using GuestApp.Blazor.Shell.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using PMS.Shared.Core.DTOs.ReservationModule.Registration;
using Galbelix.Blazor.Components.GalbelixComponents.Indicator;

namespace GuestApp.Blazor.Shell.Pages.Layout
{
    public class MainLayout : LayoutComponentBase, IDisposable
    {
        #region Injections

        [Inject]
        IHotelIdentityRepository hotelIdentityRepository { get; set; } = default!;
        [Inject]
        IRegistrationFormPageService registrationFormPageService { get; set; } = default!;
        [Inject]
        private NavigationManager navigationManager { get; set; } = default!;
        [Inject]
        private IJSRuntime js { get; set; } = default!;
        #endregion Injections

        /// <summary>
        /// Starts as an empty DTO so rendering always has a non-null value, even when LoadData
        /// skips the fetch because the hotel ID lookup failed.
        /// </summary>
        private RegistrationFormPageInformationDTO pageInfos { get; set; } = new RegistrationFormPageInformationDTO();
        /// <summary>
        /// Stays true until OnInitializedAsync finishes, so only the loading indicator renders
        /// before the data arrives.
        /// </summary>
        private bool loading = true;

        #region JSTriggered
        DotNetObjectReference<MainLayout> objRef;
        protected override async Task OnInitializedAsync()
        {
            objRef = DotNetObjectReference.Create<MainLayout>(this);
            await js.InvokeVoidAsync("addEventListenerWithDotNetReference", objRef);

            string uri = navigationManager.Uri;
            // Strips the base URI to leave the relative path; for example, a 10-character base and
            // a 14-character Uri leave the last 4 characters.
            uri = uri.Remove(0, navigationManager.BaseUri.Length);
            // At the root the path is empty, so HandleUri is skipped, but LoadData still runs with
            // the empty string.
            if (uri.Length > 0)
            {
                await hotelIdentityRepository.HandleUri(uri);
            }
            // Runs after HandleUri; LoadData queries the same repository for the hotel ID before
            // fetching.
            await LoadData(uri);
            loading = false;
        }

        private async Task LoadData(string uri)
        {
            if ((await hotelIdentityRepository.GetHIdAsync()).IsSuccessfull)
            {
                pageInfos = await registrationFormPageService.GetRegistrationFormPageInfosAsync(uri);
            }
        }

        [JSInvokable]
        public async Task ReloadData(object eventArgs)
        {
            await Task.CompletedTask;
            // Passing true forces a full browser reload of the current address, which reruns
            // OnInitializedAsync.
            navigationManager.NavigateTo(navigationManager.Uri, true);
        }



        public void Dispose()
        {
            // Null-conditional because Dispose can run before OnInitializedAsync has created the
            // reference.
            objRef?.Dispose();
        }


        #endregion JSTriggered

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "guest-app-page");
            builder.AddAttribute(2, "b-xwygvt3y41");
            if (loading)
            {
                builder.OpenComponent<STLoadingIndicator>(3);
                builder.AddAttribute(4, "Text", "Lade Reservierung ...");
                builder.CloseComponent();
            }
            else
            {
                // Descendants receive pageInfos through a cascading parameter whose Name is
                // "PageInformation".
                builder.OpenComponent<CascadingValue<RegistrationFormPageInformationDTO>>(5);
                builder.AddAttribute(6, "Name", "PageInformation");
                builder.AddAttribute(7, "Value", pageInfos);
                builder.AddAttribute(8, "ChildContent", (RenderFragment)(content =>
                {
                    content.OpenComponent<TopRow>(9);
                    // Yields null when GuestAccountSettings is absent, as on the empty default
                    // DTO.
                    content.AddAttribute(10, "BookingPortalLink", pageInfos.GuestAccountSettings?.BookingLink);
                    content.CloseComponent();
                    content.AddMarkupContent(11, "\r\n\r\n            ");
                    content.OpenElement(12, "div");
                    content.AddAttribute(13, "class", "main");
                    content.AddAttribute(14, "b-xwygvt3y41");
                    content.AddContent(15, Body);
                    content.CloseElement();
                    content.AddMarkupContent(16, "\r\n\r\n            ");
                    content.OpenComponent<BottomNavBar>(17);
                    content.CloseComponent();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
        }
    }
}
