/*
 * Value point data whose y value can be read, set and pushed into its dimension value.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianValuePointData : ICartesianPointData
    {
        DataValueType value { get; }

        double? _getValue();
        /// <summary>
        /// Setting the y value and updating the dimension value are separate calls, so a caller may
        /// need both.
        /// </summary>
        void _setYValue(double? value);
        void _updateDimensionValue(double? value);
    }
}
