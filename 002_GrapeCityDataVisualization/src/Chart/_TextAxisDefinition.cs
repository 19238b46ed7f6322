using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of the category axis of a text categories coordinate system. Its views are built by <see cref="_TextAxisViewBuilder"/>.
    /// </summary>
    public class _TextAxisDefinition : _AxisDefinition
    {
        public _TextAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IAxisOption option, Orientation orientation)
            : base(coordinateSystemDefinition, option, orientation, new _TextAxisViewBuilder())
        {
        }
    }
}
