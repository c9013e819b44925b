/*
 * Renders an A–Z list of hotel information items taken from the cascading page information. A nav
 * bar supplies letter-range filters and search text, an optional group list supplies a group, and
 * a second search field appears on smaller screens. Each handler writes its choice into private
 * fields and calls StateHasChanged. On each render, GetAtoZItems narrows the AtoZ list by group or
 * letter range, then by search text, and sets whether the list is shown collapsed. A selected
 * group takes priority over the letter range, and search text applies on top of either.
 */
using Clients.Shared.Components.HotelInformation;
using Clients.Shared.Infrastructure.Helpers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using GuestApp.Blazor.ReservationModule.Data.Interfaces;
using PMS.Shared.Core.DTOs.MasterDataModule.HotelInformations;
using PMS.Shared.Core.DTOs.ReservationModule.Registration;
using Galbelix.Blazor.Components.GalbelixComponents.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace GuestApp.Blazor.Shell.Pages;

/// <summary>
/// Token is always part of the path, while the reservation and room ids are optional; the :guid
/// constraint makes segments that are not GUIDs fail to match these routes.
/// </summary>
[Route("/{Token}/AZHotelinformations/")]
[Route("/{Token}/AZHotelinformations/{ReservationId:guid}/")]
[Route("/{Token}/AZHotelinformations/{ReservationId:guid}/{ReservationRoomId:guid}")]
public class AZHotelInformationPage : ComponentBase
{
    #region Parameter

    /// <summary>
    /// Invoked from the SearchTextPhone setter after the page's own search state has been updated;
    /// the null-conditional call means leaving it unset is harmless.
    /// </summary>
    [Parameter]
    public Action<string> OnSearchTextChanged { get; set; } = default!;

    [Parameter]
    public Guid? ReservationId { get; set; }

    [Parameter]
    public Guid? ReservationRoomId { get; set; }

    [Parameter]
    public string? Token { get; set; }

    #endregion

    /// <summary>
    /// Gets or sets the HotelInformation
    /// </summary>
    public HotelInformationDTO? HotelInformation { get; set; }

    /// <summary>
    /// Gets or sets the Page Information
    /// </summary>
    [CascadingParameter(Name = "PageInformation")]
    public RegistrationFormPageInformationDTO PageInfos { get; set; } = default!;

    [Inject] private IRegistrationFormPageService registrationFormPageService { get; set; } = default!;

    #region Match Highlights To Group

    /// <summary>
    /// When set, it decides the A–Z filtering ahead of selectedFilter; choosing a letter filter
    /// clears it.
    /// </summary>
    private Guid? selectedGroupId;

    /// <summary>
    /// Bound two-way to the small-screen search field; its setter feeds the same searchText that
    /// the nav bar search uses, so both fields filter one list.
    /// </summary>
    public string SearchTextPhone
    {
        get { return searchTextPhone; }
        set
        {
            // Only a real change re-renders and notifies, so an echoed identical value from the
            // bound field does nothing.
            if (searchTextPhone != value)
            {
                searchTextPhone = value;
                SearchTextChanged(searchTextPhone);
                OnSearchTextChanged?.Invoke(value);

            }
        }
    }

    /// <summary>
    /// title of the currently selected group (if any)
    /// </summary>
    private string selectedGroup => selectedGroupId.HasValue && PageInfos?.HotelInformationSummary?.HotelInformationGroups != null
            ? PageInfos.HotelInformationSummary.HotelInformationGroups.FirstOrDefault(g => g.Id.Equals(selectedGroupId.Value))?.Title ?? string.Empty
            : string.Empty;

    #region Methods

    /// <summary>
    /// An ObjectDisposedException from the base call is written to the console and not rethrown;
    /// any other exception still propagates.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        try
        {
            await base.OnParametersSetAsync();
        }
        catch (ObjectDisposedException ex)
        {
            Console.Write(ex.ToString());
        }
    }

    /// <summary>
    /// triggers when a filter is selected
    /// </summary>
    /// <param name="filter">the selected filter</param>
    private void OnFilterSelected(string filter)
    {
        // The range filter only applies while no group is selected, so the group is cleared here
        // to let the new range take effect.
        selectedFilter = filter;
        selectedGroupId = null;
        StateHasChanged();
    }

    /// <summary>
    /// triggers when a group is selected
    /// </summary>
    /// <param name="groupId">the selected group</param>
    private void OnGroupSelected(Guid? groupId)
    {
        selectedGroupId = groupId;
        // Copies the group's title into selectedFilter so the nav bar's filter shows the group; an
        // unknown id yields an empty title.
        selectedFilter = selectedGroup;
        StateHasChanged();
    }

    /// <summary>
    /// triggers when search text changed
    /// </summary>
    /// <param name="text">the new search text</param>
    private void SearchTextChanged(string text)
    {
        // Reached both from the nav bar callback and from the SearchTextPhone setter.
        searchText = text;
        StateHasChanged();
    }

    /// <summary>
    /// Get AtoZ Items based on selected Filter and Group
    /// </summary>
    private List<HotelInformationItemDTO> GetAtoZItems()
    {
        // Filtering uses Where and ToList, which build new lists, so the AtoZ list in the page
        // information is never modified.
        var items = PageInfos.HotelInformationSummary.AtoZ;

        if (selectedGroupId.HasValue)
        {
            // Keeps only the items that list the selected group among their own groups.
            items = items.Where(i => i.HotelInformationGroups.Any(g => g.Id.Equals(selectedGroupId.Value))).ToList();
        }
        else if (!string.IsNullOrEmpty(selectedFilter))
        {
            // Filter items based on the selectedFilter (if applicable)
            var filters = selectedFilter.Split('-');
            // The filter is expected as "start-end". For example, "A-F" splits into "A" and "F",
            // giving the range 'a' to 'f'. Any other shape leaves the list unfiltered by letter.
            if (filters != null && filters.Length == 2)
            {
                var firstLetter = char.ToLower(filters[0].First());
                var lastLetter = char.ToLower(filters[1].First());
                // The range is inclusive at both ends and compares lowercased first characters of
                // the abbreviation. With 'a' to 'f', "Bar" is kept and "Pool" is dropped; items
                // without an abbreviation are always dropped here.
                items = items.Where(i => !string.IsNullOrEmpty(i.Abbreviation) && char.ToLower(i.Abbreviation.First()) >= firstLetter &&
                                            char.ToLower(i.Abbreviation.First()) <= lastLetter).ToList();
            }
        }

        if (!string.IsNullOrEmpty(searchText))
        {
            // The match is case-insensitive on the title or the description and applies after the
            // group or range filter.
            items = items.Where(i => (!string.IsNullOrEmpty(i.Title) && i.Title.Contains(searchText, StringComparison.InvariantCultureIgnoreCase)) ||
                                     (!string.IsNullOrEmpty(i.Description) && i.Description.Contains(searchText, StringComparison.InvariantCultureIgnoreCase))).ToList();
            // Non-empty search text expands the list so matches are visible; empty text collapses
            // it again, so the search alone sets this flag on each call.
            collapsed = false;
        }

        if (searchText.Length <= 0)
        {
            collapsed = true;
        }

        return items;

    }

    /// <summary>
    /// The outer div is always emitted; all content depends on the summary being present.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "hotel-info-content");
        if (PageInfos != null && PageInfos.HotelInformationSummary != null)
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "element");
            builder.AddMarkupContent(4, "<h2 class=\"center-text\">Hotel A - Z</h2>");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "navbar-container");
            // The nav bar receives the current filter and the group title for display, plus
            // callbacks for filter and search changes.
            builder.OpenComponent<HotelNavBar>(7);
            builder.AddAttribute(8, "SelectedFilter", selectedFilter);
            builder.AddAttribute(9, "SelectedGroup", selectedGroup);
            builder.AddAttribute(10, "OnFilterSelected", new Action<string>(OnFilterSelected));
            builder.AddAttribute(11, "OnSearchTextChanged", new Action<string>(SearchTextChanged));
            builder.CloseComponent();
            builder.CloseElement();
            // Group buttons are rendered only when at least one group exists; the groups list is
            // read here without a null check.
            if (PageInfos.HotelInformationSummary.HotelInformationGroups.Count > 0)
            {
                builder.OpenComponent<HotelInformationGroups>(12);
                builder.AddAttribute(13, "OnGroupSelected", new Action<Guid?>(OnGroupSelected));
                builder.AddAttribute(14, "Groups", PageInfos.HotelInformationSummary.HotelInformationGroups);
                builder.CloseComponent();
            }
            builder.CloseElement();

            builder.OpenElement(15, "div");
            // The Bootstrap class d-lg-none hides this search field from the large breakpoint
            // upward.
            builder.AddAttribute(16, "class", "searchfield d-lg-none");
            builder.OpenComponent<STSearchField>(17);
            builder.AddAttribute(18, "InputCssClass", "search-field");
            builder.AddAttribute(19, "Value", SearchTextPhone);
            // Routing the change through the property setter keeps the deduplication and the
            // OnSearchTextChanged notification in one place.
            builder.AddAttribute(20, "ValueChanged", EventCallback.Factory.Create<string>(this, value => SearchTextPhone = value));
            // ValueExpression tells the bound component which property it edits, as Blazor's
            // two-way binding expects alongside Value and ValueChanged.
            builder.AddAttribute(21, "ValueExpression", (Expression<Func<string>>)(() => SearchTextPhone));
            builder.CloseComponent();
            builder.CloseElement();

            // This checks only the unfiltered source, so the A–Z component can still receive an
            // empty filtered list.
            if (PageInfos.HotelInformationSummary != null && PageInfos.HotelInformationSummary.AtoZ.Count > 0)
            {
                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "element");
                // GetAtoZItems may change collapsed, so the items are computed before it is read.
                var items = GetAtoZItems();
                builder.OpenComponent<HotelAtoZ>(24);
                builder.AddAttribute(25, "Collapsed", collapsed);
                builder.AddAttribute(26, "Items", items);
                builder.CloseComponent();
                builder.CloseElement();
            }
        }
        builder.CloseElement();
    }
    #endregion
    #endregion

    #region Internal Field
    /// <summary>
    /// Starts collapsed, which matches the initial empty search text.
    /// </summary>
    private bool collapsed = true;
    private string selectedFilter = string.Empty;
    private string searchText = string.Empty;
    #endregion

    private string searchTextPhone = string.Empty;
}
