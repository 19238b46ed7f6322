/*
 * A definition for the mirror cartesian XY type. It passes that type string to the base class and
 * creates a _MirrorXyCartesianCoordinateSystemView as its view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _MirrorXyCartesianCoordinateSystemDefinition : _BaseCoordinateSystemDefinition
	{
		public const string _type = "MirrorCartesianXy";
		public _MirrorXyCartesianCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition,
			HAlign? hAlign, VAlign? vAlign)
			: base(layoutDefinition, _type, hAlign, vAlign)
		{
		}

		public override ICoordinateSystemView _createView(ILayoutView ownerView)
		{
			return new _MirrorXyCartesianCoordinateSystemView(ownerView, this);
		}
	}
}
