/*
 * Decides whether two styles are equal by checking all seventeen style properties one at a time,
 * using the shared color comparer for fill and stroke and built-in equality for the rest.
 */
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public class _StyleEqualityComparer : IEqualityComparer<IStyle>
    {
        public bool _equalsWith(IStyle a, IStyle b)
        {
            if (a == null && b == null) return true;
            if (a == null || b == null) return false;
            // The same reference counts as equal even when an opacity is NaN, which the field
            // checks below would reject because NaN never equals NaN.
            if (a == b) return true;
            // A null value matches only null, so a fillOpacity of null against 0.5 is unequal, and
            // strings match case-sensitively, so a fontWeight of "Bold" differs from "bold".
            return a.fillOpacity == b.fillOpacity &&
                _ColorEqualityComparer._colorEqualityComparer._equalsWith(a.fill, b.fill) &&
                a.strokeOpacity == b.strokeOpacity &&
                _ColorEqualityComparer._colorEqualityComparer._equalsWith(a.stroke, b.stroke) &&
                a.strokeWidth == b.strokeWidth &&
                a.strokeDasharray == b.strokeDasharray &&             
                a.scalingStroke == b.scalingStroke &&
                a.fontFamily == b.fontFamily &&
                a.fontSize == b.fontSize &&
                a.fontWeight == b.fontWeight &&
                a.fontStyle == b.fontStyle &&
                a.textOpacity == b.textOpacity &&
                a.textFill == b.textFill &&
                a.textOverline == b.textOverline &&
                a.textLineThrough == b.textLineThrough &&
                a.textUnderline == b.textUnderline &&
                a.textWritingMode == b.textWritingMode;
        }
        public static readonly _StyleEqualityComparer _styleEqualityComparer = new _StyleEqualityComparer();
    }
}
