/*
 * Describes a needle overlay: an annotation overlay whose type is fixed to "needle" and which adds
 * an end offset, a width, and start and end strings. The constructor sets these defaults first.
 * Only then, if a JSON element is given, does it call deserialize on this instance with the
 * strict-mode flag, so values from the JSON replace the defaults.
 */
#pragma warning disable 109
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
    public class _NeedleOverlayOption: _AnnotationOverlayOption
		,INeedleOverlayOption
    {
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        public override string type { get => __type; set {} }
        private double __endOffset = default(double);
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] { true })]
        public double endOffset { get => this.__endOffset;
            set {if (this.__endOffset != value)
                {
                    this.__endOffset = value;
                }}}
        private double __width = default(double);
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] { true })]
        public double width { get => this.__width;
            set {if (this.__width != value)
                {
                    this.__width = value;
                }}}
        private string __start = default(string);
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        public string start { get => this.__start;
            set {if (this.__start != value)
                {
                    this.__start = value;
                }}}
        private string __end = default(string);
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { true })]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
        public string end { get => this.__end;
            set {if (this.__end != value)
                {
                    this.__end = value;
                }}}
		/// <summary>
		/// The base receives null instead of option, so the element is applied once, here, against
		/// this class's defaults. endOffset and width start at 0, and start and end start at null.
		/// </summary>
		public _NeedleOverlayOption(JsonElement? option = null, bool? strictMode = null)
			:base(null, strictMode)
        {
            this.__type = "needle";this.endOffset = default(double);this.width = default(double);this.start = default(string);this.end = null;
		    if (option != null)
		    {
			    deserialize<_NeedleOverlayOption>(this, option, strictMode);
		    }
        }
    }
}
namespace GrapeCity.DataVisualization.Options
{
    public partial interface INeedleOverlayOption: IAnnotationOverlayOption
    {
    }
}
