/*
 * Parallel coordinate system definition that chooses its view from its type string. The vertical
 * type yields a vertical view, the horizontal type yields a horizontal view, and any other type
 * yields null.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _XyParallelCoordinateSystemDefinition : _BaseParallelCoordinateSystemDefinition
    {
        public _XyParallelCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign) : base(layoutDefinition, type, hAlign, vAlign)
        {
        }
        public override ICoordinateSystemView _createView(ILayoutView ownerView)
        {
            if (_getType() == _XyParallelCoordinateSystemTypes._verticalType)
            {
                return new _VerticalXyParallelCoordinateSystemView<ILayoutView>(ownerView, this);
            }
            else if (_getType() == _XyParallelCoordinateSystemTypes._horizontalType)
            {
                return new _HorizontalXyParallelCoordinateSystemView<ILayoutView>(ownerView, this);
            }
            // An unknown type string produces no view, so the caller receives null rather than an
            // exception.
            return null;
        }
    }
}
