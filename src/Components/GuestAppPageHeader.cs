/*
 * Renders the guest app's page header directly into a render tree. It contains a logo that links
 * to the app root, reservation buttons and a dropdown shown only when a reservation number is set,
 * a new-booking button and a language dropdown. Reservation menu entries go through OnButtonClick.
 * That method records which entry is highlighted and which element id to scroll to, closes the
 * dropdown and calls the JavaScript function scrollToElement. OnAfterRender repeats that scroll
 * after each render while an entry stays highlighted, and the navigation buttons clear the
 * highlight to stop it. A language choice closes the language dropdown and passes its code to the
 * parent through OnChangeLanguageClicked.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using PMS.Blazor.Shared.Interfaces;
using PMS.Shared.Core.DTOs.AdminstrationModule.ClientSettings;
using Galbelix.Blazor.Components.GalbelixComponents.Button;
using Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
using Galbelix.Blazor.Enums;

namespace GuestApp.Blazor.Shell.Components
{
    /// <summary>
    /// Markup is built in code here, so every sequence number in BuildRenderTree must stay fixed
    /// for its call site, because Blazor diffs successive renders by these numbers.
    /// </summary>
    public class GuestAppPageHeader : ComponentBase
    {
        /// <summary>
        /// Used by the logo, hotel info and new booking buttons, all navigating with forceLoad
        /// false.
        /// </summary>
        [Inject] private IInternalNavigationManager navigationManager { get; set; }
        [Inject] private ILogger<GuestAppPageHeader> logger { get; set; }
        /// <summary>
        /// Invokes the page-level JavaScript function scrollToElement, which must exist in the host
        /// page or the interop call fails.
        /// </summary>
        [Inject] private IJSRuntime jSRuntime { get; set; }

        /// <summary>
        /// Receives the two-letter code picked in the language menu: DE, EN, ES or IT.
        /// </summary>
        [Parameter]
        public EventCallback<string> OnChangeLanguageClicked { get; set; }

        /// <summary>
        /// Only null hides the reservation controls; an empty string still shows them.
        /// </summary>
        [Parameter]
        public string ReservationNumber { get; set; }

        [Parameter]
        public string LogoUrl { get; set; }

        /// <summary>
        /// Read only when the new booking button is clicked; its BookingLink is the navigation
        /// target.
        /// </summary>
        [Parameter]
        public GuestAccountSettingsDTO GuestAccountSettting { get; set; }

        /// <summary>
        /// Bound to the reservation dropdown's Visible and to its toggle chevron; OnButtonClick
        /// sets it false after an entry is chosen.
        /// </summary>
        private bool isMenuVisible;
        /// <summary>
        /// Bound to the language dropdown's Visible and to the chevron on the language button;
        /// OnChangeLanguage sets it false after a pick.
        /// </summary>
        private bool isLanguageMenuVisible;
        /// <summary>
        /// Id of the highlighted reservation menu entry. While it is non-empty, every render
        /// scrolls again to divId, and empty means nothing is highlighted.
        /// </summary>
        private string activeBtnId = string.Empty;
        /// <summary>
        /// Element id of the section last scrolled to, reused by OnAfterRender.
        /// </summary>
        private string divId = string.Empty;

        /// <summary>
        /// Called with the id of the element to scroll to and the id of the menu entry to
        /// highlight. The current-booking button passes an empty entry id, so after its single
        /// scroll the highlight is cleared and OnAfterRender does not scroll again.
        /// </summary>
        private async Task OnButtonClick(string id, string btnId)
        {
            activeBtnId = btnId;
            isMenuVisible = false;
            divId = id;
            await jSRuntime.InvokeVoidAsync("scrollToElement", divId);
        }

        /// <summary>
        /// Repeats the scroll after each render while an entry is highlighted, keeping the chosen
        /// section in view when the header re-renders; firstRender is not consulted.
        /// </summary>
        protected async override void OnAfterRender(bool firstRender)
        {
            // Compared with string.Empty, so only the empty string counts as inactive; every shown
            // assignment writes a non-null string.
            if (activeBtnId != string.Empty) 
                await jSRuntime.InvokeVoidAsync("scrollToElement", divId);
        }

        private async Task OnChangeLanguage(string language)
        {
            isLanguageMenuVisible = false;
            // Awaited so the parent's handler finishes within this event; with no delegate bound,
            // InvokeAsync completes without doing anything.
            await OnChangeLanguageClicked.InvokeAsync(language);
        }

        private string MenuButtonCss(string btnId)
        {
            // Example: with activeBtnId "show_invoices", the invoices entry gets "... no-border
            // list-btn-active", while the other entries end in "no-border " with a trailing space.
            return "btn-white st-buttondropdown-menu no-border " + (activeBtnId == btnId ? "list-btn-active" : "");
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers run from 0 to 96 across this method and its nested fragments; new
            // elements need fresh numbers rather than renumbering existing ones.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "guest-app-header");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "d-flex-center flex-wrap  gap-1");
            builder.OpenElement(4, "img");
            builder.AddAttribute(5, "src", LogoUrl);
            builder.AddAttribute(6, "alt", "GästeApp logo");
            builder.AddAttribute(7, "class", "logo");
            // Clicking the logo goes to the app root without forcing a reload.
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => navigationManager.NavigateTo("/", false)));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(9, "\r\n\r\n    ");

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "header-btns");

            // The reservation button group, its dropdown and the hotel info button render only
            // when a reservation number is present.
            if (ReservationNumber != null)
            {
                builder.OpenElement(12, "div");
                // Wrapper_List is the dropdown tooltip's TargetId, so the menu is placed relative
                // to this whole button group.
                builder.AddAttribute(13, "id", "Wrapper_List");
                builder.AddAttribute(14, "class", "btn-group");

                builder.OpenComponent<STButton>(15);
                builder.AddAttribute(16, "CssClass", "dropdown-btn");
                builder.AddAttribute(17, "Label", "Aktuelle Buchung");
                builder.AddAttribute(18, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnButtonClick("my_reservation", "")));
                builder.CloseComponent();
                builder.AddMarkupContent(19, "\r\n                ");

                builder.OpenComponent<STButton>(20);
                // This Id is handed to the tooltip below as TriggerTargetId, tying the split
                // toggle to the dropdown.
                builder.AddAttribute(21, "Id", "List_toggle_Button");
                // The chevron points up while isMenuVisible is true and down otherwise.
                builder.AddAttribute(22, "CssClass", "dropdown-toggle-split fa-solid " + (isMenuVisible ? "fa-angle-up" : "fa-angle-down"));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenComponent<STTooltip>(23);
                builder.AddAttribute(24, "Theme", "dropdown-border-top");
                builder.AddAttribute(25, "Visible", isMenuVisible);
                builder.AddAttribute(26, "ShowArrow", false);
                builder.AddAttribute(27, "Placement", TooltipPlacement.Bottom);
                builder.AddAttribute(28, "Trigger", TooltipTrigger.Click);
                builder.AddAttribute(29, "Interactive", true);
                builder.AddAttribute(30, "TargetId", "Wrapper_List");
                builder.AddAttribute(31, "TriggerTargetId", "List_toggle_Button");
                // The context argument is unused; each entry's CSS comes from MenuButtonCss, so
                // the highlight follows activeBtnId on every render.
                builder.AddAttribute(32, "TooltipContent", (RenderFragment<STTooltip>)(context => menu =>
                {
                    menu.OpenElement(33, "div");
                    menu.AddAttribute(34, "class", "st-buttondropdown-menu");

                    menu.OpenComponent<STButton>(35);
                    menu.AddAttribute(36, "Id", "show_reservation_details");
                    menu.AddAttribute(37, "Label", "Buchungsinfos");
                    menu.AddAttribute(38, "CssClass", MenuButtonCss("show_reservation_details"));
                    // Each entry pairs its target section id with its own button id, so the
                    // clicked entry becomes the highlighted one.
                    menu.AddAttribute(39, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnButtonClick("reservation_details", "show_reservation_details")));
                    menu.CloseComponent();
                    menu.AddMarkupContent(40, "\r\n                    ");

                    menu.OpenComponent<STButton>(41);
                    menu.AddAttribute(42, "Id", "show_addresses");
                    menu.AddAttribute(43, "Label", "Meldedaten");
                    menu.AddAttribute(44, "CssClass", MenuButtonCss("show_addresses"));
                    menu.AddAttribute(45, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnButtonClick("reservation_addresses", "show_addresses")));
                    menu.CloseComponent();
                    menu.AddMarkupContent(46, "\r\n                    ");

                    menu.OpenComponent<STButton>(47);
                    menu.AddAttribute(48, "Id", "show_invoices");
                    menu.AddAttribute(49, "Label", "Rechnung/Zahlungen");
                    menu.AddAttribute(50, "CssClass", MenuButtonCss("show_invoices"));
                    menu.AddAttribute(51, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnButtonClick("reservation_invoices", "show_invoices")));
                    menu.CloseComponent();

                    menu.CloseElement();
                }));
                builder.CloseComponent();

                builder.OpenComponent<STButton>(52);
                builder.AddAttribute(53, "Label", "Hotelinfos");
                builder.AddAttribute(54, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                {
                    // Clearing the highlight before navigating stops OnAfterRender from scrolling
                    // to the previous section after the route changes.
                    activeBtnId = "";
                    navigationManager.NavigateTo("/hotelinformation", false);
                }));
                builder.CloseComponent();
            }

            // Rendered whether or not a reservation number is set.
            builder.OpenComponent<STButton>(55);
            builder.AddAttribute(56, "Label", "Neu Buchen");
            builder.AddAttribute(57, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                activeBtnId = "";
                // A null BookingLink is replaced by an empty string before navigating.
                navigationManager.NavigateTo(GuestAccountSettting.BookingLink ?? "", false);
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(58, "\r\n\r\n        ");

            builder.OpenComponent<STButton>(59);
            // Used as the language tooltip's TargetId; unlike the reservation dropdown, no
            // TriggerTargetId is set for it.
            builder.AddAttribute(60, "Id", "language_Button");
            builder.AddAttribute(61, "CssClass", "language-btn");
            builder.AddAttribute(62, "ChildContent", (RenderFragment)(content =>
            {
                // Globe icon followed by a chevron that points up while isLanguageMenuVisible is
                // true.
                content.AddMarkupContent(63, "<span class=\"fa-solid fa-globe\"></span>\r\n            ");
                content.OpenElement(64, "span");
                content.AddAttribute(65, "class", "fa-solid " + (isLanguageMenuVisible ? "fa-angle-up" : "fa-angle-down"));
                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(66, "\r\n\r\n        ");

            builder.OpenComponent<STTooltip>(67);
            builder.AddAttribute(68, "Theme", "dropdown-border-top");
            builder.AddAttribute(69, "Visible", isLanguageMenuVisible);
            builder.AddAttribute(70, "ShowArrow", false);
            builder.AddAttribute(71, "Placement", TooltipPlacement.Bottom);
            builder.AddAttribute(72, "Trigger", TooltipTrigger.Click);
            builder.AddAttribute(73, "Interactive", true);
            builder.AddAttribute(74, "TargetId", "language_Button");
            builder.AddAttribute(75, "TooltipContent", (RenderFragment<STTooltip>)(context => menu =>
            {
                menu.OpenElement(76, "div");
                menu.AddAttribute(77, "class", "st-buttondropdown-menu language-menu");

                menu.OpenComponent<STButton>(78);
                menu.AddAttribute(79, "CssClass", "btn-white  st-buttondropdown-menu no-border");
                menu.AddAttribute(80, "Label", "DE DE");
                // Each language entry sends its two-letter code through OnChangeLanguage, which
                // closes the menu before notifying the parent.
                menu.AddAttribute(81, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnChangeLanguage("DE")));
                menu.CloseComponent();
                menu.AddMarkupContent(82, "\r\n                    ");

                menu.OpenComponent<STButton>(83);
                menu.AddAttribute(84, "CssClass", "btn-white  st-buttondropdown-menu no-border");
                menu.AddAttribute(85, "Label", "EN EN");
                menu.AddAttribute(86, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnChangeLanguage("EN")));
                menu.CloseComponent();
                menu.AddMarkupContent(87, "\r\n                    ");

                menu.OpenComponent<STButton>(88);
                menu.AddAttribute(89, "CssClass", "btn-white  st-buttondropdown-menu no-border");
                menu.AddAttribute(90, "Label", "ES ES");
                menu.AddAttribute(91, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnChangeLanguage("ES")));
                menu.CloseComponent();
                menu.AddMarkupContent(92, "\r\n                    ");

                menu.OpenComponent<STButton>(93);
                menu.AddAttribute(94, "CssClass", "btn-white  st-buttondropdown-menu no-border");
                menu.AddAttribute(95, "Label", "IT IT");
                menu.AddAttribute(96, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnChangeLanguage("IT")));
                menu.CloseComponent();

                menu.CloseElement();
            }));
            builder.CloseComponent();

            // Closes header-btns and then the outer guest-app-header div; the logo wrapper was
            // already closed above.
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
