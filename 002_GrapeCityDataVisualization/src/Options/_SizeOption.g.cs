using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Infrastructure;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    /// <exclude/>
    public class _SizeOption : _Option, ISizeOption
    {
        private IValueOption _width;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1, true, false)]
        public IValueOption width
        {
            get { return this._width; }
            set
            {
                value = new _ValueOptionWithPixelPercentageValidator(false, 0, 1, true, false, false).validate(value, $"width", this);
                if (this._width != value)
                {
                    this._width = value;
                }
            }
        }

        private IValueOption _height;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1, true, false)]
        public IValueOption height
        {
            get { return this._height; }
            set
            {
                value = new _ValueOptionWithPixelPercentageValidator(false, 0, 1, true, false, false).validate(value, $"height", this);
                if (this._height != value)
                {
                    this._height = value;
                }
            }
        }
        public _SizeOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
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
