/*
 * A definition for the polygonal cartesian type. It passes that type string to the base class and
 * creates a polygonal cartesian view for its owner view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _PolygonalCartesianCoordinateSystemDefinition : _BaseCoordinateSystemDefinition
	{
		public const string _type = "CartesianPolygonal";

		public _PolygonalCartesianCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition,
			HAlign? hAlign, VAlign? vAlign)
			: base(layoutDefinition, _type, hAlign, vAlign)
		{
		}

		public override ICoordinateSystemView _createView(ILayoutView ownerView)
		{
			return new _PolygonalCartesianCoordinateSystemView<ILayoutView>(ownerView, this);
		}
	}
}
