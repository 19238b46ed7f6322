/*
 * Describes an image annotation overlay with a fixed type string, optional width, height and
 * angle, and an image source string. Width and height accept null, an auto string or a number, and
 * pass through a number-or-null validator both when deserialized and when set from code. The
 * constructor fixes the type to "image" and clears the four fields to null directly, without
 * running their validators. It then populates from JSON through JsonOption.to when an element is
 * given.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _ImageOverlayOption : _AnnotationOverlayOption, IImageOverlayOption
    {

        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public override string type { get => this.__type; set { } }

        #region width: IImageOverlayOption
        private double? az = default;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringAutoNumberConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, null, true)]
        public double? width
        {
            get => this.az;
            set
            {
                // Per the inline labels, the bound is 0 with the min flag on, there is no maximum,
                // null is permitted and errors are not recorded. The validated result, not the raw
                // argument, is stored.
                value = new _NumberOrNullValidator(
                                     false,
                                     0,
                                     null,
                                     true, //min
                                     false, //max
                                     false, //notNull
                                     false  //recordError
                                 ).validate(value
                                , "." + nameof(width)
                                , this);

                // This is a lifted nullable comparison: null against null counts as equal and
                // skips the write, while null against 5 differs and assigns.
                if (this.az != value)
                {
                    this.az = value;
                }
            }
        }
        #endregion width: IImageOverlayOption

        #region height: IImageOverlayOption
        private double? ba = default;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringAutoNumberConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, null, true)]
        public double? height
        {
            get => this.ba;
            set
            {
                // Height is checked with the same configuration as width, under the ".height"
                // path.
                value = new _NumberOrNullValidator(
                                     false,
                                     0,
                                     null,
                                     true, //min
                                     false, //max
                                     false, //notNull
                                     false  //recordError
                                 ).validate(value
                                , "." + nameof(height)
                                , this);

                if (this.ba != value)
                {
                    this.ba = value;
                }
            }
        }
        #endregion height: IImageOverlayOption

        /// <summary>
        /// Angle has no validator, so any double or null is stored as given.
        /// </summary>
        private double? cl = default;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double? angle
        {
            get => this.cl;
            set
            {
                if (this.cl != value)
                {
                    this.cl = value;
                }
            }
        }

        private string gr = default;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [Validator(typeof(_StringValidator), false, false)]
        public string source
        {
            get => this.gr;
            set
            {
                // notEmpty is off for the image source, and the validated string replaces the
                // argument before comparison.
                value = new _StringValidator(
                                     false,
                                     false //notEmpty
                                 ).validate(value
                                , "." + nameof(source)
                                , this);

                if (this.gr != value)
                {
                    this.gr = value;
                }
            }
        }

        public _ImageOverlayOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // Writing __type here gives the type its value, because the override's setter discards
            // assignments.
            this.__type = "image";
            this.az = null;
            this.ba = null;
            this.cl = null;
            this.gr = null;

            if (!option.HasValue) return;

            JsonOption.to(this, option, strictMode);
        }
    }
}
