/*
 * Holds one optional number for a sunburst layout plugin. It starts null and is filled from JSON
 * only when the constructor receives an element. The setter passes each incoming value through
 * _NumberOrNullValidator and stores only what the validator returns.
 */
namespace GrapeCity.DataVisualization.Options
{
    using GrapeCity.DataVisualization.Chart;
    using System.Text.Json;

    public class _SunburstPlotViewLayoutPluginArgumentsOption : _Option, ISunburstPlotViewLayoutPluginArgumentsOption, IOption
    {
        private double? _radius;

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] { true })]
        [Validator(typeof(_NumberOrNullValidator), new object[] { true, 0, 1, true })]
        public double? radius
        {
            get
            {
                return _radius;
            }

            set
            {
                // The validator's result replaces value, so whatever it returns, not the caller's
                // input, is what gets compared and stored.
                value = new _NumberOrNullValidator(true, 0, 1, true, false, false, false).validate(value, "<unreadable>", this);
                var _double01 = default(double?);
                var _double02 = default(double?);

                _double01 = _radius;
                _double02 = value;
                // Spells out nullable equality by hand. For example, null and 0 both give 0 from
                // GetValueOrDefault but differ in HasValue, so switching between them still
                // stores. NaN never equals NaN, so NaN is always stored.
                if (!(_double01.GetValueOrDefault() == _double02.GetValueOrDefault() && _double01.HasValue == _double02.HasValue))
                {
                    _radius = value;
                }
            }
        }

        public _SunburstPlotViewLayoutPluginArgumentsOption(JsonElement? option = default, bool? strictMode = default) : base(default, strictMode)
        {
            _radius = default;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
