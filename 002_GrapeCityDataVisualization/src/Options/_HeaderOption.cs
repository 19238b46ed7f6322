/*
 * Describes a header: title text, width, height and maxHeight as value options, padding,
 * horizontal and vertical alignment, a style and a text style. Each property carries stacked
 * deserializer converter attributes listing the JSON forms it accepts. The sized properties also
 * construct, in their setters, the same validator class named in their Validator attribute, so
 * values assigned from code are checked like deserialized ones. The constructor starts from field
 * defaults and, when given a JSON element, passes it with the strict mode flag to JsonOption.to to
 * populate the properties.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _HeaderOption : _Option, IHeaderOption
    {
        private string t = default;
        /// <summary>
        /// The title accepts JSON null or a string; with no input it stays null.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string title
        {
            get => this.t;
            set
            {
                if (this.t != value)
                {
                    this.t = value;
                }
            }
        }

        private IValueOption az = default;
        /// <summary>
        /// Width's converters include the Auto-named string and object variants, which height and
        /// maxHeight lack. Its validator is the auto-capable pixel/percentage one, constructed with
        /// a single false argument.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringWithAutoPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectWithAutoValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageAutoValidator), false)]
        public IValueOption width
        {
            get => this.az;
            set
            {
                // The validator's return value replaces the incoming value, so what gets stored is
                // the validated result rather than the raw argument. The property path ".width"
                // and this instance are passed along with it.
                value = new _ValueOptionWithPixelPercentageAutoValidator(
                                     false
                                 ).validate(value
                                , "." + nameof(width)
                                , this);

                // Casting to object makes this a reference comparison, so a distinct but equal
                // value option still replaces the field.
                if ((object)this.az != value)
                {
                    this.az = value;
                }
            }
        }

        private IValueOption ba = default;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public IValueOption height
        {
            get => this.ba;
            set
            {
                // The arguments mirror the Validator attribute's false, 0, 1, with the min and max
                // flags and error recording turned off as the inline comments label them.
                value = new _ValueOptionWithPixelPercentageValidator(
                                     false,
                                     0,
                                     1,
                                     false, //min
                                     false, //max
                                     false  //recordError
                                 ).validate(value
                                , "." + nameof(height)
                                , this);

                if ((object)this.ba != value)
                {
                    this.ba = value;
                }
            }
        }

        private IValueOption bb = default;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectValueOptionConverter), false)]
        [Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, 1)]
        public IValueOption maxHeight
        {
            get => this.bb;
            set
            {
                // maxHeight uses the same validator configuration as height, differing only in its
                // ".maxHeight" path.
                value = new _ValueOptionWithPixelPercentageValidator(
                                     false,
                                     0,
                                     1,
                                     false, //min
                                     false, //max
                                     false  //recordError
                                 ).validate(value
                                , "." + nameof(maxHeight)
                                , this);

                if ((object)this.bb != value)
                {
                    this.bb = value;
                }
            }
        }

        private IPaddingOption ek = default;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonStringPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNumberPaddingOptionConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_PaddingOption", true)]
        public IPaddingOption padding
        {
            get => this.ek;
            set
            {
                if (this.ek != value)
                {
                    this.ek = value;
                }
            }
        }

        /// <summary>
        /// Horizontal alignment defaults to Center even when no JSON is supplied.
        /// </summary>
        private HAlign fp = HAlign.Center;
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(HAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(HAlign))]
        public HAlign hAlign
        {
            get => this.fp;
            set
            {
                if (this.fp != value)
                {
                    this.fp = value;
                }
            }
        }


        /// <summary>
        /// Vertical alignment defaults to Middle. Both alignment enums accept either an enum name
        /// string or a number in JSON.
        /// </summary>
        private VAlign fq = VAlign.Middle;
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(VAlign))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(VAlign))]
        public VAlign vAlign
        {
            get => this.fq;
            set
            {
                if (this.fq != value)
                {
                    this.fq = value;
                }
            }
        }

        private IStyleOption m = default;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption style
        {
            get => this.m;
            set
            {
                if (this.m != value)
                {
                    this.m = value;
                }
            }
        }


        private ITextStyleOption ac = default;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption textStyle
        {
            get => this.ac;
            set
            {
                if (this.ac != value)
                {
                    this.ac = value;
                }
            }
        }

        public _HeaderOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // A missing element leaves every property at its field default: null references for
            // title, sizes, padding and styles, and Center and Middle for alignment.
            if (!option.HasValue) return;

            JsonOption.to(this, option, strictMode);
        }
    }
}
