/*
 * Defines the "SankeyRadial" coordinate system: a polar system whose only addition is creating a
 * radial Sankey view over itself.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyRadialCoordinateSystemDefinition : _PolarCoordinateSystemDefinition, ISankeyRadialCoordinateSystemDefinition
    {
        public const string _type = "SankeyRadial";

        public _SankeyRadialCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, Options.HAlign? hAlign, Options.VAlign? vAlign) : base(layoutDefinition, type, hAlign, vAlign)
        {
        }

        /// <summary>
        /// Builds the view typed against the Sankey radial interface, passing this definition so
        /// the view can read its settings.
        /// </summary>
        public override ICoordinateSystemView _createView(ILayoutView ownerView) {
            return new _SankeyRadialCoordinateSystemView<ISankeyRadialCoordinateSystemDefinition>(ownerView, this);
        }
    }
}
