/*
 * Holds the settings for one axis of a parallel-coordinates chart: a nullable view size, a title
 * position and a nullable title gap, on top of the axis settings it inherits. The two numeric
 * setters pass incoming values through _NumberOrNullValidator and store its result. The enum
 * setter stores its value directly. The constructor sets the defaults first and applies JSON last,
 * so parsed values are not replaced by defaults.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    // 并行坐标系轴配置。
    public partial class _ParallelAxisOption : _AxisOption,IParallelAxisOption
    {
        private double? __xDirectionViewSize;
        // 并行坐标系轴在X方向上大小占比
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        [Validator(typeof(_NumberOrNullValidator), false, 0, 1, false, false, true, false)]
        public double? xDirectionViewSize
        {
            get { return __xDirectionViewSize; }
            set
            {
                // The validator's return value is what gets stored, not the raw argument. Its
                // arguments include 0 and 1, the same ones the attribute above lists.
                value = new _NumberOrNullValidator(false, 0, 1, false, false, true, false).validate(value, "xDirectionViewSize", this);

                if (__xDirectionViewSize != value)
                {
                    __xDirectionViewSize = value;
                }
            }
        }

        private TitlePosition __titlePosition;
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(TitlePosition))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(TitlePosition))]
        public TitlePosition titlePosition
        {
            get { return __titlePosition; }
            set
            {
                if (__titlePosition != value)
                {
                    __titlePosition = value;
                }
            }
        }

        private double? __titleGap;
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [Validator(typeof(_NumberOrNullValidator), true)]
        public double? titleGap
        {
            get { return __titleGap; }
            set
            {
                // Here the validator's two nullable arguments are passed as null, where
                // xDirectionViewSize passes 0 and 1.
                value = new _NumberOrNullValidator(true, default(double?), default(double?), false, false, false, false).validate(value, "titleGap", this);

                if (__titleGap != value)
                {
                    __titleGap = value;
                }
            }
        }
        /// <summary>
        /// The base gets no JSON on purpose. Base constructors run before this body, so anything
        /// the base parsed from option would be overwritten by the default assignments below.
        /// </summary>
        public _ParallelAxisOption(System.Text.Json.JsonElement? option = default(System.Text.Json.JsonElement?), bool? strictMode = default(bool?)) : base(default(System.Text.Json.JsonElement?), strictMode)
        {
            // Every parallel axis starts out typed as an X axis before any JSON is applied.
            type = GrapeCity.DataVisualization.Options.AxisType.X;
            __xDirectionViewSize = default(double?);
            __titlePosition = default(TitlePosition);
            __titleGap = default(double?);
            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
