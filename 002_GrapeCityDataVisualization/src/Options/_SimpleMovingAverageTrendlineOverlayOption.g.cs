using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Infrastructure;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    /// <exclude/>
    public class _SimpleMovingAverageTrendlineOverlayOption : _TrendlineOverlayOption, ISimpleMovingAverageTrendlineOverlayOption
    {

        /// <summary>
        /// Default value: "sma-trendline"
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type
        {
            get
            {
                return __type;
            }
            set
            {
                
            }
        }

        private double? _period;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonIntegerConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), true, 2, null, false, true)]
        public double? period
        {
            get { return this._period; }
            set
            {
                value = new _NumberOrNullValidator(true, 2, null, false, true, false, false).validate(value, $"period", this);
                if (this._period != value)
                {
                    this._period = value;
                }
            }
        }

        public _SimpleMovingAverageTrendlineOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            __type = $"sma-trendline";
            this._period = null;
            if (option != null)
            {
                this._setOption(option, strictMode);
            }
        }
    }

}
