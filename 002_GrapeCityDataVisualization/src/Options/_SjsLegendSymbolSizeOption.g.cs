using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Infrastructure;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    /// <exclude/>
    public class _SjsLegendSymbolSizeOption : _Option, ISjsLegendSymbolSizeOption
    {

        private double? _width;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), true, 0)]
        public double? width
        {
            get { return this._width; }
            set
            {
                value = new _NumberOrNullValidator(true, 0, null, false, false, false, false).validate(value, $"width", this);
                if (this._width != value)
                {
                    this._width = value;
                }
            }
        }

        private double? _height;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), true, 0)]
        public double? height
        {
            get { return this._height; }
            set
            {
                value = new _NumberOrNullValidator(true, 0, null, false, false, false, false).validate(value, $"height", this);
                if (this._height != value)
                {
                    this._height = value;
                }
            }
        }
        public _SjsLegendSymbolSizeOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            this._width = null;
            this._height = null;
            if (option != null)
            {
                this._setOption(option, strictMode);
            }
        }
    }

}
