using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of a line (cartesian) axis. Its views are built by <see cref="_LineAxisViewBuilder"/>; a subclass or caller may hand in another builder of its views.
    /// </summary>
    public class _LineAxisDefinition : _AxisDefinition
    {
        public _LineAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IAxisOption option, Orientation orientation, IAxisViewBuilder axisViewBuilder = null)
            : base(coordinateSystemDefinition, option, orientation, axisViewBuilder ?? new _LineAxisViewBuilder())
        {
        }
    }
}
