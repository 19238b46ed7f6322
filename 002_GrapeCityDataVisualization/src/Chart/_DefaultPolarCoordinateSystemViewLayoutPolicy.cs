/*
 * Lays out polar coordinate system views by accepting only polar views and returning a layout
 * result based on the whole given rectangle.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultPolarCoordinateSystemViewLayoutPolicy : _BaseCoordinateSystemViewLayoutPolicy<IPolarCoordinateSystemView>
    {
        protected override IPolarCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view)
        {
            return view is IPolarCoordinateSystemView ? view as IPolarCoordinateSystemView : null;
        }

        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView(IPolarCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle rectangle)
        {
            // No space is set aside for axes, and the second result argument is null.
            return new _CoordinateSystemLayoutResult(rectangle.clone(), null);
        }
    }
}
