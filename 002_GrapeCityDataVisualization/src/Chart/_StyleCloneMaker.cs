/*
 * Builds a new _Style from any IStyle by copying its seventeen properties one by one, which gives
 * a shallow copy. Numbers, flags and strings are independent afterwards, but fill and stroke still
 * point at the same color objects.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _StyleCloneMaker : ICloneMaker<IStyle>
    {
        /// <summary>
        /// A null argument throws a NullReferenceException on the first property read.
        /// </summary>
        public IStyle _cloneOf(IStyle other)
        {
            return new _Style()
            {
                fillOpacity = other.fillOpacity,
                fill = other.fill,
                strokeOpacity = other.strokeOpacity,
                stroke = other.stroke,
                strokeWidth = other.strokeWidth,
                strokeDasharray = other.strokeDasharray,
                scalingStroke = other.scalingStroke,
                fontFamily = other.fontFamily,
                fontSize = other.fontSize,
                fontWeight = other.fontWeight,
                fontStyle = other.fontStyle,
                textOpacity = other.textOpacity,
                textFill = other.textFill,
                textOverline = other.textOverline,
                textLineThrough = other.textLineThrough,
                textUnderline = other.textUnderline,
                textWritingMode = other.textWritingMode
            };
        }

        /// <summary>
        /// The clone maker holds no state, so one shared instance serves all callers.
        /// </summary>
        public static readonly _StyleCloneMaker _styleCloneMaker = new _StyleCloneMaker();
    }
}
