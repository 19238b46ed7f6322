/*
 * Holds a minimum and a maximum size, defaulting to 2 and 50, each passed through _NumberValidator
 * in its setter before it is stored. The constructor sets those defaults first and then applies an
 * optional JSON element through JsonOption.to.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _BelrovanSizeLegendOption : _Option, IBelrovanSizeLegendOption
    {
        private double _minSize;
        private double _maxSize;

        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
        [Validator(typeof(_NumberValidator), false, 0, null, true)]
        public double minSize
        {
            get { return _minSize; }
            set
            {
                // The validator arguments in the setter repeat those of the Validator attribute
                // and add a trailing false; maxSize uses the same arguments, so change both
                // together.
                value = new _NumberValidator(false, 0, null, true, false).validate(value, "minSize", this);
                if (_minSize != value)
                {
                    _minSize = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
        [Validator(typeof(_NumberValidator), false, 0, null, true)]
        public double maxSize
        {
            get { return _maxSize; }
            set
            {
                value = new _NumberValidator(false, 0, null, true, false).validate(value, "maxSize", this);
                if (_maxSize != value)
                {
                    _maxSize = value;
                }
            }
        }

        public _BelrovanSizeLegendOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            #region init_props
            // These defaults remain unless the JSON sets the field, because they are assigned
            // before JsonOption.to runs.
            _minSize = 2;
            _maxSize = 50;
            #endregion
            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
