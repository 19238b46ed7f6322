/*
 * A traversal context that carries one overlay item view in value, which starts as that type's
 * default.
 */
using System.Text.Json;
namespace GrapeCity.DataVisualization.Chart
{
    class _OverlayTreeEndql<TOverlayItemView> : _TraverseContext, IOverlayTreeEndql<TOverlayItemView>, ITraverseContext where TOverlayItemView : IOverlayItemView
    {
        public TOverlayItemView value { get; set; }
        public _OverlayTreeEndql()
        {
            this.value = default(TOverlayItemView);
        }
    }
}
