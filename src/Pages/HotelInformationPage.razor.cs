/*
 * Renders the hotel highlights as cards for the Highlights routes, using the summary from the
 * cascading page information. Nothing is rendered until that summary is available, and the cards
 * block appears only when there is at least one highlight. The page keeps filter, group and search
 * fields with handlers shaped like those of the A–Z page, but its render tree reads only the
 * highlights list.
 */
using Clients.Shared.Components.HotelInformation;
using PMS.Shared.Core.DTOs.ReservationModule.Registration;
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using PMS.Shared.Core.DTOs.MasterDataModule.HotelInformations;
using Clients.Shared.Infrastructure.Helpers;

namespace GuestApp.Blazor.Shell.Pages;

/// <summary>
/// Token is required in the path, while the reservation and room ids are optional and must be GUIDs
/// to match.
/// </summary>
[Route("/{Token}/Highlights/")]
[Route("/{Token}/Highlights/{ReservationId:guid}/")]
[Route("/{Token}/Highlights/{ReservationId:guid}/{ReservationRoomId:guid}")]
public class HotelInformationPage : ComponentBase
{
    #region Parameter
    [Parameter]
    public Guid? ReservationId { get; set; }

    [Parameter]
    public Guid? ReservationRoomId { get; set; }

    [Parameter]
    public string? Token { get; set; }
    #endregion

    /// <summary>
    /// Supplied by an ancestor cascading value named "PageInformation"; the render method checks it
    /// for null before use.
    /// </summary>
    [CascadingParameter(Name = "PageInformation")]
    public RegistrationFormPageInformationDTO PageInfos { get; set; } = default!;


    #region Match Highlights To Group

    /// <summary>
    /// Cleared whenever a letter filter is chosen; read by selectedGroup to look up the group
    /// title.
    /// </summary>
    private Guid? selectedGroupId;

    /// <summary>
    /// title of the currently selected group (if any)
    /// </summary>
    private string selectedGroup => selectedGroupId.HasValue && PageInfos?.HotelInformationSummary?.HotelInformationGroups != null
            ? PageInfos.HotelInformationSummary.HotelInformationGroups.FirstOrDefault(g => g.Id.Equals(selectedGroupId.Value))?.Title ?? string.Empty
            : string.Empty;

    #region Methods

    /// <summary>
    /// Only ObjectDisposedException is caught and written to the console; any other exception from
    /// the base call propagates.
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
        // Choosing a filter drops any group selection so the two never stay set together.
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
        // selectedFilter takes the title of the chosen group, or an empty string when the id is
        // not among the groups.
        selectedFilter = selectedGroup;
        StateHasChanged();
    }

    /// <summary>
    /// triggers when search text changed
    /// </summary>
    /// <param name="text">the new search text</param>
    private void SearchTextChanged(string text)
    {
        // Stores the text and re-renders.
        searchText = text;
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Without page information or a summary, the page emits no markup at all, not even the
        // outer container.
        if (PageInfos != null && PageInfos.HotelInformationSummary != null)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "hotel-info-content");
            // Highlights is read without a null check and rendered only when it has at least one
            // card.
            if (PageInfos.HotelInformationSummary.Highlights.Count > 0)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "element");
                builder.OpenComponent<HotelHighlights>(4);
                builder.AddAttribute(5, "Cards", PageInfos.HotelInformationSummary.Highlights);
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }
    
    #endregion
    #endregion

    #region Internal Field

    /// <summary>
    /// Both start empty and are changed only by the handlers above.
    /// </summary>
    private string selectedFilter = string.Empty;
    private string searchText = string.Empty;
    #endregion
}
