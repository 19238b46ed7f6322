/*
 * Defines the radial Cartesian coordinate system. It passes the layout and alignment to the base
 * definition under its type key, and creates a radial Cartesian view for an owner layout view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialCartesianCoordinateSystemDefinition : _BaseCoordinateSystemDefinition
    {
        /// <summary>
        /// Type key that the plugin compares with the requested type; only this exact string yields
        /// this definition.
        /// </summary>
        public const string _type = "CartesianRadial";
        public _RadialCartesianCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, HAlign? hAlign, VAlign? vAlign) :
            base(layoutDefinition, _type, hAlign, vAlign) {
        }

        public override ICoordinateSystemView _createView(ILayoutView ownerView)
        {
            return new _RadialCartesianCoordinateSystemView<ILayoutView>(ownerView, this);
        }
    }
}
