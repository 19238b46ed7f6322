using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of an axis of a parallel coordinate system laid out along lines. Its views are built by <see cref="_LineParallelAxisViewBuilder"/>; a subclass or caller may hand in another builder of its views.
    /// </summary>
    public class _LineParallelAxisDefinition : _AxisDefinition
    {
        public _LineParallelAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IAxisOption option, Orientation orientation, IAxisViewBuilder axisViewBuilder = null)
            : base(coordinateSystemDefinition, option, orientation, axisViewBuilder ?? new _LineParallelAxisViewBuilder())
        {
        }
    }
}
