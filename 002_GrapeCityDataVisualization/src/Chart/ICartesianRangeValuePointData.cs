/*
 * Range point data with lower and upper values, both readable as data values and as nullable
 * doubles with setters.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// upper lower 编码
    /// </summary>
    public interface ICartesianRangeValuePointData : ICartesianPointData
    {
        DataValueType lower { get; }
        DataValueType upper { get; }

        double? _getLower();
        void _setLower(double? value);
        double? _getUpper();
        void _setUpper(double? value);

        /// <summary>
        /// Kept apart from the plain setters, since updating the dimension value is a step of its
        /// own.
        /// </summary>
        void _updateUpperDimensionValue(double? value);
        void _updateLowerDimensionValue(double? value);
    }
}
