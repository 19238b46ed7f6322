/*
 * Cartesian point holding a lower and an upper data value. Both can be read as nullable numbers
 * and updated as dimension values.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRangeValuePointDataModel : ICartesianPointDataModel
    {
        Options.DataValueType lower { get; }

        Options.DataValueType upper { get; }

        double? _getLower();

        double? _getUpper();

        void _updateUpperDimensionValue(double? value);

        void _updateLowerDimensionValue(double? value);
    }
}
