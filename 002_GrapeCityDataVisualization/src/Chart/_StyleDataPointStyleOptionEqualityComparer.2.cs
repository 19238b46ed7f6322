/*
 * Decides whether two data point style options match by comparing fill and stroke colors, both
 * opacities, the dash pattern, the stroke width, and the nested quadrangle and line styles. Colors
 * go through the color comparer, the quadrangle style through the quadrangle comparer and the line
 * style through the general style check, so this comparer builds on those others.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _StyleDataPointStyleOptionEqualityComparer : IEqualityComparer<GrapeCity.DataVisualization.Options.IDataPointStyleOption>
    {
        public static readonly _StyleDataPointStyleOptionEqualityComparer _styleDataPointStyleOptionEqualityComparer =
                                new _StyleDataPointStyleOptionEqualityComparer();
        public bool _equalsWith(GrapeCity.DataVisualization.Options.IDataPointStyleOption a, GrapeCity.DataVisualization.Options.IDataPointStyleOption b)
        {
            // The same instance, or two nulls, returns true at once.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }
            // Each value is read through a null-conditional access, so a null option yields null
            // values that are passed on instead of being dereferenced.
            var _a_Fill = a?.fill;
            var _b_Fill = b?.fill;
            var _a_Stroke = a?.stroke;
            var _b_Stroke = b?.stroke;
            var _a_FillOpacity = a?.fillOpacity;
            var _b_FillOpacity = b?.fillOpacity;
            var _a_StrokeOpacity = a?.strokeOpacity;
            var _b_StrokeOpacity = b?.strokeOpacity;
            var _a_Dash = a?.strokeDasharray;
            var _b_Dash = b?.strokeDasharray;
            var _a_Width = a?.strokeWidth;
            var _b_Width = b?.strokeWidth;
            var quadrangleStyle = a?.quadrangleStyle;
            var _b_quadrangleStyle = b?.quadrangleStyle;
            var lineStyle = a?.lineStyle;
            var _b_lineStyle = b?.lineStyle;
            // The opacities, dash and width use ==, while the nested objects go to their own
            // comparers, and evaluation stops at the first false.
            return
                    _ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(_a_Fill, _b_Fill)
                    && _ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(_a_Stroke, _b_Stroke)
                    && _a_FillOpacity == _b_FillOpacity
                    && _a_StrokeOpacity == _b_StrokeOpacity
                    && _a_Dash == _b_Dash
                    && _a_Width == _b_Width
                    && _QuadrangleStyleOptionEqualityComparer._quadrangleOptionEqualityComparer._equalsWith(quadrangleStyle, _b_quadrangleStyle)
                    && _StyleOptionExtension._isStyleOptionEquals(lineStyle, _b_lineStyle);
        }
    }
}
