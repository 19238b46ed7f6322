/*
 * Declares an axis scale that maps domain values to a range and produces ticks. It keeps get/set
 * state for tick number, domain, range, origin, reversal, major and minor units, their actual
 * values and tick lists. It also exposes data and nice bounds, start and end, and a refresh.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisScale
    {
        ValueScaleType type { get; }

        List<double> ticks();

        double max();

        double min();

        double niceMax();

        double niceMin();

        double start();

        double end();

        /// <summary>
        /// Both input and output are nullable.
        /// </summary>
        double? value(double? value);

        double? _getTickNumber();

        void _setTickNumber(double? value);

        /// <summary>
        /// Domain entries are nullable, unlike range entries.
        /// </summary>
        List<double?> _getDomain();

        void _setDomain(List<double?> value);

        List<double> _getRange();

        void _setRange(List<double> value);

        /// <summary>
        /// A second range setter alongside _setRange, with the same list parameter.
        /// </summary>
        void _internalSetRange(List<double> value);

        double _getOrigin();

        void _setOrigin(double value);

        bool _getReversed();

        void _setReversed(bool value);

        /// <summary>
        /// The getter returns a double while _setMajorUnit accepts null.
        /// </summary>
        double _getMajorUnit();

        void _setMajorUnit(double? value);

        double _getMinorUnit();

        void _setMinorUnit(double value);

        /// <summary>
        /// The actual units are kept apart from the configured ones, with their own setters.
        /// </summary>
        double _getActualMajorUnit();

        void _setActualMajorUnit(double value);

        double _getActualMinorUnit();

        void _setActualMinorUnit(double value);

        List<ITickValueModel> _majorTickValueModels();

        List<double> _getMajorTicks();

        void _setMajorTicks(List<double> value);

        List<double> _getMinorTicks();

        void _setMinorTicks(List<double> value);

        double _getActualValue(double value);

        /// <summary>
        /// scale可能经过padding以及挤压，本函数返回低本始的值域
        /// </summary>
        IDataDomain _valueRange();

        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        void _refresh();
    }
}
