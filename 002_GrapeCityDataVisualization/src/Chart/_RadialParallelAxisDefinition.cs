using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of an axis of a radial parallel coordinate system. Its views are built by <see cref="_RadialParallelAxisViewBuilder"/>; a subclass or caller may hand in another builder of its views.
    /// </summary>
    public class _RadialParallelAxisDefinition : _AxisDefinition
    {
        public _RadialParallelAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IAxisOption option, Orientation orientation, IAxisViewBuilder axisViewBuilder = null)
            : base(coordinateSystemDefinition, option, orientation, axisViewBuilder ?? new _RadialParallelAxisViewBuilder())
        {
        }
    }
}
