/*
 * Holds three optional text-decoration flags: overline, line-through and underline, each true,
 * false or unset as null. The constructor clears all three and then, only when a JSON element is
 * given, lets JsonOption.to fill them, so keys missing from the JSON stay null. clone builds a
 * fresh instance with the same strict mode, carries over the base option state through option()
 * and _setOption, and then copies the three fields directly rather than through the setters.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _TextDecorationOption : _Option, ITextDecorationOption
    {
        private bool? _overline;
        private bool? _lineThrough;
        private bool? _underline;

        /// <summary>
        /// Each flag accepts either a JSON null or a JSON boolean through these two converter
        /// attributes.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool? overline
        {
            get
            {
                return _overline;
            }
            set
            {
                bool? oldValue = _overline;
                bool? newValue = value;
                // The lifted != treats null and false as different values, so setting false over
                // null stores false; an equal value leaves the field untouched.
                if (oldValue != newValue)
                    _overline = value;
            }
        }
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool? lineThrough
        {
            get
            {
                return _lineThrough;
            }
            set
            {
                bool? oldValue = _lineThrough;
                bool? newValue = value;
                if (oldValue != newValue)
                    _lineThrough = value;
            }
        }
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool? underline
        {
            get
            {
                return _underline;
            }
            set
            {
                bool? oldValue = _underline;
                bool? newValue = value;
                if (oldValue != newValue)
                    _underline = value;
            }
        }

        public _TextDecorationOption(
            JsonElement? option = null,
            bool? strictMode = null) : base(null, strictMode)
        {
            _overline = null;
            _lineThrough = null;
            _underline = null;


            // Without an element the object keeps the null defaults set just above.
            if (option.HasValue)
                JsonOption.to(this, option, strictMode);
        }

        public ITextDecorationOption clone()
        {
            _TextDecorationOption item = new _TextDecorationOption(null, _strictMode);
            item._setOption(option());
            item._overline = this._overline;
            item._lineThrough = this._lineThrough;
            item._underline = this._underline;
            return item;
        }
    }
}
