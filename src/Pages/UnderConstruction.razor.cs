/*
 * Shows a fixed German placeholder page on the NotYetImplemented routes: a centred heading, an
 * image and a short notice. The route parameters are accepted but not used in rendering.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;

namespace GuestApp.Blazor.Shell.Pages;

[Route("/{Token}/NotYetImplemented/")]
[Route("/{Token}/NotYetImplemented/{ReservationId:guid}/")]
[Route("/{Token}/NotYetImplemented/{ReservationId:guid}/{ReservationRoomId:guid}")]
public class UnderConstruction : ComponentBase
{
    #region Parameter
    [Parameter]
    public Guid? ReservationId { get; set; }

    [Parameter]
    public Guid? ReservationRoomId { get; set; }

    [Parameter]
    public string? Token { get; set; }
    #endregion

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // AddMarkupContent inserts the string as raw HTML, unescaped, in one frame.
        builder.AddMarkupContent(0,
            "<div style=\"margin-top:15%\"><h3 style=\"text-align:center\">Fehlende Implementierung</h3>\r\n" +
            "<div style=\"text-align:center\"><img style=\"width:200px;height:200px\" src='/imgs/under-construction.png'>\r\n" +
            "    <p>Diese Funktion ist zu diesem Zeitpunkt noch nicht implementiert.</p></div></div>");
    }
}
