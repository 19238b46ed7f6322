/*
 * Coordinate system definition of type "Xy". It passes its layout definition and alignments to the
 * base definition and, when asked, creates an _XyCoordinateSystemView owned by the given layout
 * view.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XyCoordinateSystemDefinition : _BaseCoordinateSystemDefinition
    {
        public const string _type = "Xy";

        public _XyCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, HAlign? hAlign, VAlign? vAlign) : base(layoutDefinition, _type, hAlign, vAlign)
        {
        }

        public override ICoordinateSystemView _createView(ILayoutView ownerView)
        {
            return new _XyCoordinateSystemView(ownerView, this);
        }
    }
}
