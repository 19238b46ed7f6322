namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyRadialCoordinateSystemDefinition : _PolarCoordinateSystemDefinition, ISankeyRadialCoordinateSystemDefinition
    {
        public const string _type = "SankeyRadial";

        public override ICoordinateSystemView _createView(ILayoutView ownerView) {
            return new _SankeyRadialCoordinateSystemView<ISankeyRadialCoordinateSystemDefinition>(ownerView, this);
        }
    }
}
