// Stand-in for the Blazored.Modal package, which the registry does not serve: only the members the
// app calls. The cascading modal renders its content; no modal is ever shown.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;

namespace Blazored.Modal
{
    public class CascadingBlazoredModal : ComponentBase
    {
        [Parameter]
        public bool HideCloseButton { get; set; }

        [Parameter]
        public bool HideHeader { get; set; }

        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddContent(0, ChildContent);
        }
    }

    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddBlazoredModal(this IServiceCollection services) => services;
    }
}
