using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Definition of an axis of a radial (polar) cartesian coordinate system. Its views are built by <see cref="_RadialAxisViewBuilder"/>; a subclass or caller may hand in another builder of its views.
    /// </summary>
    public class _RadialAxisDefinition : _AxisDefinition
    {
        public _RadialAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IAxisOption option, Orientation orientation, IAxisViewBuilder axisViewBuilder = null)
            : base(coordinateSystemDefinition, option, orientation, axisViewBuilder ?? new _RadialAxisViewBuilder())
        {
        }
    }
}
