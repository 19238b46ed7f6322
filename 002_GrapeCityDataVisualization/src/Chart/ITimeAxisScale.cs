/*
 * Axis scale for time values. It has separate settable, nullable date modes for the base, major
 * and minor units, plus a numeric base value.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITimeAxisScale : IAxisScale
    {
        DateMode? _getBaseDateMode();
        void _setBaseDateMode(DateMode? value);

        DateMode? _getMajorDateMode();
        void _setMajorDateMode(DateMode? value);

        DateMode? _getMinorDateMode();
        void _setMinorDateMode(DateMode? value);

        double _getBaseValue();
    }
}
