/*
 * Serves as the start page for the root and token routes. It shows the hotel's main information,
 * then either a greeting with a countdown to arrival, a button that scrolls to the booking details
 * and the booking details themselves, or a message that no reservation was found. OnParametersSet
 * works out the days until the earliest room arrival before each render.
 * GetMainGuestSalutationAndName builds the greeting from the guest's salutation, looked up in the
 * page information.
 */
using Clients.Shared.Components.HotelInformation;
using Clients.Shared.Components.RegistrationForm;
using Clients.Shared.Infrastructure.Helpers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using PMS.Shared.Core.DTOs.AddressModule.Contacts;
using PMS.Shared.Core.DTOs.ReservationModule.Registration;
using PMS.Shared.Core.DTOs.ReservationModule.Reservations;
using PMS.Shared.Core.Enums.MasterDataModule;
using PMS.Shared.Core.Helpers;
using System;
using System.Linq;

namespace GuestApp.Blazor.Shell.Pages;

/// <summary>
/// The bare "/" route carries no token, so Token is null there.
/// </summary>
[Route("/")]
[Route("/{Token}/")]
[Route("/{Token}/{ReservationId:guid}")]
[Route("/{Token}/{ReservationId:guid}/{ReservationRoomId:guid}")]
public class WelcomePage : ComponentBase
{
    #region Parameter
    [Parameter]
    public Guid? ReservationId { get; set; }

    [Parameter]
    public Guid? ReservationRoomId { get; set; }

    [Parameter]
    public string? Token { get; set; }

    /// <summary>
    /// OnParametersSet reads this without a null check, so an ancestor must supply the cascade
    /// before the page renders.
    /// </summary>
    [CascadingParameter(Name = "PageInformation")]
    public RegistrationFormPageInformationDTO PageInfos { get; set; } = default!;

    /// <summary>
    /// Used only to call the page-side scroll function.
    /// </summary>
    [Inject]
    public IJSRuntime Js { get; set; } = default!;

    #endregion
    #region Override Methods

    protected override void OnParametersSet()
    {
        if (PageInfos.Reservation != null && PageInfos.Reservation.ReservationRooms != null)
        {
            // Rooms are sorted by arrival date so the countdown refers to the first arrival across
            // all rooms.
            var earliestReservationRoom = PageInfos.Reservation.ReservationRooms.OrderBy(r => r.ArrivalDate).FirstOrDefault();

            if (earliestReservationRoom != null)
            {
                // The result is a difference of whole day numbers. An arrival three days after
                // today gives 3, and a past arrival gives a negative value. Without rooms,
                // arrivalDays keeps its earlier value, which starts at 0.
                arrivalDays = earliestReservationRoom.ArrivalDate.DayNumber - DateTime.Now.ToDateOnly().DayNumber;
            }
        }
        base.OnParametersSet();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // MainInfo renders only when the summary has an items list.
        if (PageInfos != null && PageInfos.HotelInformationSummary != null && PageInfos.HotelInformationSummary.HotelInformationItems != null)
        {
            builder.OpenComponent<MainInfo>(0);
            builder.AddAttribute(1, "HotelInformationDTO", PageInfos.HotelInformation);
            // This is null if no item has that type.
            builder.AddAttribute(2, "Item", PageInfos.HotelInformationSummary.HotelInformationItems.FirstOrDefault(i => i.Type == HotelInformationType.HotelInformation));
            builder.CloseComponent();
        }
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "p-3");
        // The greeting, countdown and booking block need at least one room; otherwise the
        // not-found text is shown.
        if (PageInfos != null && PageInfos.Reservation != null && PageInfos.Reservation.ReservationRooms != null && PageInfos.Reservation.ReservationRooms.Any())
        {
            builder.OpenElement(10, "h3");
            builder.AddContent(11, GetMainGuestSalutationAndName());
            builder.CloseElement();
            builder.OpenElement(12, "p");
            builder.AddContent(13, $"Noch {arrivalDays} Tage bis zu Ihrer Anreise");
            builder.CloseElement();
            builder.OpenElement(14, "button");
            builder.AddAttribute(15, "class", "btn st-button");
            // Creating the callback with this component as receiver makes Blazor re-render the
            // page after the click.
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create(this, ScrollToElement));
            builder.AddContent(17, "Zu Ihrer Buchung");
            builder.CloseElement();
            builder.OpenElement(5, "div");
            // This id is the scroll target passed to the JavaScript call in ScrollToElement.
            builder.AddAttribute(6, "id", "QrCode");
            builder.OpenComponent<BookingInfo>(7);
            // The booking details are shown here without their QR code.
            builder.AddAttribute(8, "ShowQRCode", false);
            builder.CloseComponent();
            builder.CloseElement();
        }
        else
        {
            builder.AddMarkupContent(9, "<span>Reservierung konnte nicht gefunden werden</span>");
        }
        builder.CloseElement();
    }

    #endregion

    #region Methods
    /// <summary>
    /// Set in OnParametersSet and shown in the countdown text.
    /// </summary>
    private int arrivalDays;
    /// <summary>
    /// Falls back to "Sehr geehrter Gast" whenever any lookup step fails: no guest, no salutation
    /// id or last name, an unknown salutation, or a neutral salutation without a first name.
    /// </summary>
    private string GetMainGuestSalutationAndName()
    {
        var welcomeText = "Sehr geehrter Gast";
        if (PageInfos.Reservation != null && PageInfos.Reservation.ReservationRooms != null)
        {
            // With more than one room the orderer is greeted; with exactly one, that room's main
            // guest is greeted; with none, the guest is null and the default stays.
            ContactDTO? mainGuest = PageInfos.Reservation.ReservationRooms.Count > 1 ? PageInfos.Reservation.Orderer : PageInfos.Reservation.ReservationRooms?.FirstOrDefault()?.GetMainGuest();
            if (mainGuest != null)
            {
                if (mainGuest.SalutationId.HasValue && !string.IsNullOrEmpty(mainGuest.LastName))
                {
                    var salutation = PageInfos.Salutations.FirstOrDefault(x => x.Id == mainGuest.SalutationId.Value);
                    if (salutation != null)
                    {
                        // Male gives "geehrter" and every other non-neutral gender gives
                        // "geehrte". For example, salutation "Herr" with last name "Berg" becomes
                        // "Sehr geehrter Herr Berg".
                        if (salutation.Gender != PMS.Shared.Core.Enums.MasterDataModule.Salutations.Gender.Neutral)
                        {
                            var geehrter = salutation.Gender == PMS.Shared.Core.Enums.MasterDataModule.Salutations.Gender.Male ? "geehrter" : "geehrte";
                            welcomeText = $"Sehr {geehrter} {salutation.Value} {mainGuest.LastName}";
                        }
                        else if (!string.IsNullOrEmpty(mainGuest.FirstName))
                        {
                            // A neutral salutation switches to "Guten Tag" with first and last
                            // name, but only if a first name is present.
                            welcomeText = $"Guten Tag {mainGuest.FirstName} {mainGuest.LastName}";
                        }
                    }
                }
            }
        }
        return welcomeText;
    }

    /// <summary>
    /// This method, "ScrollToElement," triggers a JavaScript function that scrolls to a specified HTML element.
    /// It invokes the "scrollToElement" JavaScript function with the ID "QrCode" to scroll to the booking information on the webpage.
    /// </summary>
    private void ScrollToElement()
    {
        // The returned task is not awaited, so the click handler finishes without waiting for the
        // scroll to complete.
        Js.InvokeVoidAsync("scrollToElement", "QrCode");
    }

    #endregion
}
