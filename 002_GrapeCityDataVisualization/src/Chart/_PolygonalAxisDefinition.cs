using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of an axis of a radial coordinate system drawn as a polygon. Its views are built by <see cref="_PolygonalAxisViewBuilder"/>.
    /// </summary>
    public class _PolygonalAxisDefinition : _AxisDefinition
    {
        public _PolygonalAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IAxisOption option, Orientation orientation)
            : base(coordinateSystemDefinition, option, orientation, new _PolygonalAxisViewBuilder())
        {
        }
    }
}
