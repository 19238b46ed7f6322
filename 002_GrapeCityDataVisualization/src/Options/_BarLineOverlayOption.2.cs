/*
 * Describes an overlay whose type is fixed at "bar-line" and that carries one style object. The
 * type getter returns __type, which the constructor sets, and the setter body is empty, so any
 * assignment through it is discarded.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _BarLineOverlayOption : _OverlayOption, IBarLineOverlayOption
    {
        private IStyleOption m;

        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringConverter), true)]
        public override string type
        {
            get
            {
                return __type;
            }
            set
            { }
        }

        /// <summary>
        ///直线样式
        ///值是一个 直线对象
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption style
        {
            get
            {
                return m;
            }
            set
            {
                // For the interface-typed field, != is a reference comparison.
                if (m != value)
                {
                    m = value;
                }
            }
        }

        public _BarLineOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode) {
            // Set before Apply, so type is already "bar-line" whatever the JSON contains.
            __type = "bar-line";
            this.m = null;

            if (option != null)
            {
                _JsonOption.Apply(this, option, strictMode);
            }
        }
    }
}
