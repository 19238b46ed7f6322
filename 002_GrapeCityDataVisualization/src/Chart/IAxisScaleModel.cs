/*
 * Declares a model that holds a settable IAxisScale. It exposes nullable bounds and units, value
 * conversion, range and padding get/set pairs, reversal, tick count and ticks. It can also adjust
 * its domain from an option and other axes' origins.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisScaleModel
    {
        /// <summary>
        /// The scale is settable, and _hasScale lets callers test for one before using it.
        /// </summary>
        IAxisScale _scale { get; set; }

        double? _maximum { get; }

        double? _minimum { get; }

        double? _majorUnit { get; }

        double? _minorUnit { get; }

        /// <summary>
        /// Unlike IAxisScale.value, conversion of a plain double here may also return null.
        /// </summary>
        double? _value(double? value);

        double? _getActualValue(double value);

        double? _getBaseValue();

        List<double> _getRange();

        void _setRange(List<double> value);

        void _internalSetRange(List<double> value);

        /// <summary>
        /// Range padding and domain padding are separate lists, each with its own setter.
        /// </summary>
        List<double> _getRangePadding();

        void _setRangePadding(List<double> value);

        List<double> _getDomainPadding();

        void _setDomainPadding(List<double> value);

        bool _getReversed();

        void _setReversed(bool value);

        double? _getTickNumber();

        void _setTickNumber(double? value);

        List<double> _ticks();

        /// <summary>
        /// otherOrigins holds nullable origins of other axes, used together with the option.
        /// </summary>
        void _adjustScaleDomain(IAxisOption option, List<double?> otherOrigins);

        bool _hasScale();

        List<ITickValueModel> _majorTickValueModels();
    }
}
