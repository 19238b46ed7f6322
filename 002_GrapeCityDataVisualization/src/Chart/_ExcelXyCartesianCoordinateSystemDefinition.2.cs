/*
 * Coordinate system definition for the excel "xy" type. It keeps the base layout and alignment
 * handling and only swaps the view it creates for _ExcelXyCartesianCoordinateSystemView.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    public class _ExcelXyCartesianCoordinateSystemDefinition : _XyCartesianCoordinateSystemDefinition
    {
        public _ExcelXyCartesianCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition,
            HAlign? hAlign, VAlign? vAlign) : base(layoutDefinition, hAlign, vAlign)
        {
        }

        public override ICoordinateSystemView _createView(ILayoutView ownerView)
        {
            return new _ExcelXyCartesianCoordinateSystemView<ILayoutView>(ownerView, this);
        }
    }
}
