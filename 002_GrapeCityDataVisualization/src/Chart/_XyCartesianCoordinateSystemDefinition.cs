/*
 * Defines an Xy Cartesian coordinate system by passing the layout definition, the fixed kind
 * "cartesian" and optional alignments to the base definition, and creates the matching view for an
 * owner layout view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XyCartesianCoordinateSystemDefinition:
        _BaseCoordinateSystemDefinition
    {
        public const string _type = "CartesianXy";

        public _XyCartesianCoordinateSystemDefinition(
            IPlotListLayoutDefinition layoutDefinition,
            HAlign? hAlign,
            VAlign? vAlign
        ):
            base(layoutDefinition,
                "cartesian",
                hAlign,
                vAlign
            )
        {
        }

        public override ICoordinateSystemView _createView(ILayoutView ownerView)
        {
            // Each call creates a new view; this definition keeps no reference to it.
            return new _XyCartesianCoordinateSystemView<ILayoutView>(ownerView, this);
        }
    }
}
