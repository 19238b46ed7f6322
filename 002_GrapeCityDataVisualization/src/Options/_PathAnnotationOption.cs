/*
 * Describes a path annotation overlay built from a list of path strings, with a width, a height,
 * an optional angle, a fill type, a line cap, a line join and a join string. Its type is fixed to
 * "path" in the constructor and cannot be changed through the property. Only path goes through a
 * validator before it is stored; every other setter stores its value directly. The constructor
 * sets all defaults before applying JSON, so parsed values take precedence.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    // 路径注释
    public partial class _PathAnnotationOption : _AnnotationOverlayOption,IPathAnnotationOption
    {
        /// <summary>
        /// Overrides the inherited type so that assignments are ignored. Reads always return
        /// __type, which the constructor sets to "path".
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public override string type
        {
            get { return __type; }
            set { }
        }
        /// <summary>
        /// width and height are plain doubles, so they start at 0 rather than null and cannot be
        /// cleared to null.
        /// </summary>
        private double __width;
        // 宽度
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double width
        {
            get { return __width; }
            set
            {
                if (__width != value)
                {
                    __width = value;
                }
            }
        }
        private double __height;
        // 高度
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        public double height
        {
            get { return __height; }
            set
            {
                if (__height != value)
                {
                    __height = value;
                }
            }
        }
        // 路径
        private System.Collections.Generic.List<string> __path;
        [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter), false)]
        [_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter), false)]
        [Validator(typeof(_StringArrayValidator), false)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
        public System.Collections.Generic.List<string> path
        {
            get { return __path; }
            set
            {
                // The validated list replaces the argument before the comparison, so the field
                // receives whatever _StringArrayValidator returns. The comparison is by reference,
                // so a different list with equal contents is still stored.
                value = new _StringArrayValidator(false, false, false, true, true, default(double?)).validate(value, "path", this);

                if (__path != value)
                {
                    __path = value;
                }
            }
        }
        private double? __angle;
        // 角度
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public double? angle
        {
            get { return __angle; }
            set
            {
                // Lifted equality on double? treats two nulls as equal and treats a null and a
                // number as unequal.
                if ((__angle == value) == false)
                {
                    __angle = value;
                }
            }
        }
        private PathFillType __fillType;
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(PathFillType))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(PathFillType))]
        public PathFillType fillType
        {
            get { return __fillType; }
            set
            {
                if (__fillType != value)
                {
                    __fillType = value;
                }
            }
        }
        private LineCap __lineCap;
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(LineCap))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(LineCap))]
        public LineCap lineCap
        {
            get { return __lineCap; }
            set
            {
                if (__lineCap != value)
                {
                    __lineCap = value;
                }
            }
        }
        private LineJoin __lineJoin;
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(LineJoin))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(LineJoin))]
        public LineJoin lineJoin
        {
            get { return __lineJoin; }
            set
            {
                if (__lineJoin != value)
                {
                    __lineJoin = value;
                }
            }
        }
        private string __join;
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        public string join
        {
            get { return __join; }
            set
            {
                if (__join != value)
                {
                    __join = value;
                }
            }
        }
        /// <summary>
        /// The base receives no JSON because base constructors run first, and the defaults below
        /// would then overwrite anything it had parsed.
        /// </summary>
        public _PathAnnotationOption(System.Text.Json.JsonElement? option = default(System.Text.Json.JsonElement?), bool? strictMode = default(bool?)) : base(default(System.Text.Json.JsonElement?), strictMode)
        {
            // The backing field is written directly, because the type setter discards every value.
            __type = "path";
            __width = default(double);
            __height = default(double);
            __path = default(List<string>);
            __angle = default(double?);
            // These three fields get non-null defaults: a Nonzero fill type, Butt line caps and
            // Bevel line joins. The remaining fields start as 0 or null.
            __fillType = GrapeCity.DataVisualization.Options.PathFillType.Nonzero;
            __lineCap = GrapeCity.DataVisualization.Options.LineCap.Butt;
            __lineJoin = GrapeCity.DataVisualization.Options.LineJoin.Bevel;
            __join = default(string);
            if (option.HasValue)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
