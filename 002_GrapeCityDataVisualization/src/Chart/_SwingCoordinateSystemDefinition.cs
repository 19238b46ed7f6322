/*
 * A coordinate system definition registered under the "SwingXy" layout type that creates the swing
 * line cartesian view for its owning layout view.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SwingCoordinateSystemDefinition : _BaseCoordinateSystemDefinition
    {
        public const string _type = "MirrorCartesianXy";

        public _SwingCoordinateSystemDefinition(
			IPlotListLayoutDefinition layoutDefinition,
            HAlign? hAlign, VAlign? vAlign):
			base(layoutDefinition, _SwingXyCartesianCoordinateSystemConstants._layoutType, hAlign, vAlign)
		{
		}

		/// <summary>
		/// Each call returns a new view bound to this definition.
		/// </summary>
		public override ICoordinateSystemView _createView(ILayoutView ownerView)
		{
			return new _SwingLineCartesianCoordinateSystemView(ownerView, this);
        }
    }
}
