/*
 * Turns a rectangle with per-corner border radii into a polyline outline. Each corner has a
 * horizontal and a vertical radius, given either as a percentage of the side or as an absolute
 * value. _ratioOfConvertPercentageToPixel measures how much of each side the radii use, and
 * _getCssPixelValueWithRatio resolves each radius and divides it by that ratio.
 * _createPtsFromBorderRadiusRect then samples four straight edges and four quadratic corner curves
 * into x and y lists through _CurveLerp.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BorderRadiusExtension
    {
        /// <summary>
        /// A null option counts as radius 0. A percentage option is multiplied by the side length,
        /// an absolute one is used as is, and both are divided by ratio. For example, a percentage
        /// value of 0.25 on a 200-wide side with ratio 0.5 gives 0.25 * 200 / 0.5 = 100.
        /// </summary>
        public static double _getCssPixelValueWithRatio(IValueOption option, double pixel, double ratio)
        {
            if (option == null)
            {
                return 0;
            }

            if (option.type == ValueOptionType.Percentage)
            {
                return option.value * pixel / ratio;
            }

            return option.value / ratio;
        }

        /// <summary>
        /// Throws RuntimeError when value is null, when either side is zero, or when both radius
        /// sets are empty.
        /// </summary>
        public static double _ratioOfConvertPercentageToPixel(IBorderRadiusOption value, double width, double height)
        {
            if (value == null || width == 0 || height == 0)
            {
                throw new RuntimeError(ErrorCode.Chart_InvalidInput, value, width, height);
            }

            if (_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(value.horizontalRadius) &&
                _DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(value.verticalRadius))
            {
                throw new RuntimeError(ErrorCode.Chart_InvalidInput, value);
            }

            var h1 = value.horizontalRadius != null ? value.horizontalRadius.topLeft : null;
            var h2 = value.horizontalRadius != null ? value.horizontalRadius.topRight : null;
            var h3 = value.horizontalRadius != null ? value.horizontalRadius.bottomLeft : null;
            var h4 = value.horizontalRadius != null ? value.horizontalRadius.bottomRight : null;
            // The top pair and the bottom pair of horizontal radii each share the width, so the
            // larger pair sum is used, capped at width.
            var hh1 = _px(h1, width) + _px(h2, width);
            var hh2 = _px(h3, width) + _px(h4, width);
            var hh = min(width, max(hh1, hh2));

            var v1 = value.verticalRadius != null ? value.verticalRadius.topLeft : null;
            var v2 = value.verticalRadius != null ? value.verticalRadius.topRight : null;
            var v3 = value.verticalRadius != null ? value.verticalRadius.bottomLeft : null;
            var v4 = value.verticalRadius != null ? value.verticalRadius.bottomRight : null;
            // Vertical radii pair up along the left side (topLeft, bottomLeft) and the right side
            // (topRight, bottomRight), and the result is capped at height.
            var vh1 = _px(v1, height) + _px(v3, height);
            var vh2 = _px(v2, height) + _px(v4, height);
            var vv = min(height, max(vh1, vh2));

            // The result is the largest fraction of a side taken up by the radii, never above 1.
            // Example: width 100 and height 50, with absolute horizontal radii 30 and 40 on top
            // and vertical radii 10 and 20 on the left, give hh 70 and vv 30, so the ratio is
            // max(0.7, 0.6) = 0.7.
            return min(1, max(hh / width, vv / height));
        }

        public static IPolyline _createPtsFromBorderRadiusRect(
            double x,
            double y,
            double w,
            double h,
            IBorderRadiusOption borderRadius,
            double size
            )
        {

            // These are the same cases the ratio call throws for, so they are answered here with
            // an empty polyline before that call is made.
            if (borderRadius == null || w == 0 || h == 0)
            {
                return new _Polyline(new List<double>(), new List<double>());
            }

            if (_DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.horizontalRadius) &&
                _DataPointStyleOptionExtension._isBorderRadiusValueOptionEmpty(borderRadius.verticalRadius))
            {
                return new _Polyline(new List<double>(), new List<double>());
            }

            var ratio = _ratioOfConvertPercentageToPixel(borderRadius, w, h);

            var lt1 = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.topLeft : null;
            var rt1 = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.topRight : null;
            var lb1 = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.bottomLeft : null;
            var rb1 = borderRadius.horizontalRadius != null ? borderRadius.horizontalRadius.bottomRight : null;

            var lt2 = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.topLeft : null;
            var rt2 = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.topRight : null;
            var lb2 = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.bottomLeft : null;
            var rb2 = borderRadius.verticalRadius != null ? borderRadius.verticalRadius.bottomRight : null;

            // Suffix 1 marks the horizontal radius and suffix 2 the vertical one; psl is top-left,
            // psr top-right, pel bottom-right and per bottom-left.
            double psl1 = _getCssPixelValueWithRatio(lt1, w, ratio);
            double psl2 = _getCssPixelValueWithRatio(lt2, h, ratio);
            double psr1 = _getCssPixelValueWithRatio(rt1, w, ratio);
            double psr2 = _getCssPixelValueWithRatio(rt2, h, ratio);
            double pel1 = _getCssPixelValueWithRatio(rb1, w, ratio);
            double pel2 = _getCssPixelValueWithRatio(rb2, h, ratio);
            double per1 = _getCssPixelValueWithRatio(lb1, w, ratio);
            double per2 = _getCssPixelValueWithRatio(lb2, h, ratio);

            var x__ = new List<double>();
            var y__ = new List<double>();
            // Straight edges get weight 1 and corners weight 24, for a total weight of 100. With
            // size 200, each edge gets 2 points and each corner 48. With size 150, the floors give
            // 1 and 36, and the 2 leftover points go to random segments.
            var sizes = _CurveLerp._getAppropriateLerpSizes(size, new List<double> { 1, 6 + 6 + 6 + 6, 1, 6 + 6 + 6 + 6, 1, 6 + 6 + 6 + 6, 1, 6 + 6 + 6 + 6 });
            // Segments run in this order: top edge, top-right corner, right edge, bottom-right
            // corner, bottom edge, bottom-left corner, left edge, top-left corner. Each corner is
            // a quadratic curve whose control point is the rectangle's own corner, and the x and y
            // lerps at the same index form one segment.
            var xLerps = new List<ICurveLerp> {
                                new _LinearCurveLerp(x + psl1, x + w - psr1), new _QuadBezierCurveLerp(x + w - psr1, x + w, x + w),
                                new _LinearCurveLerp(x + w, x + w), new _QuadBezierCurveLerp(x + w, x + w, x + w - pel1),
                                new _LinearCurveLerp(x + w - pel1, x + per1), new _QuadBezierCurveLerp(x + per1, x, x),
                                new _LinearCurveLerp(x, x), new _QuadBezierCurveLerp(x, x, x + psl1)
                            };
            var yLerps = new List<ICurveLerp> {
                                new _LinearCurveLerp(y, y), new _QuadBezierCurveLerp(y, y, y + psr2),
                                new _LinearCurveLerp(y + psr2, y + h - pel2), new _QuadBezierCurveLerp(y + h - pel2, y + h, y + h),
                                new _LinearCurveLerp(y + h, y + h), new _QuadBezierCurveLerp(y + h, y + h, y + h - per2),
                                new _LinearCurveLerp(y + h - per2, y + psl2), new _QuadBezierCurveLerp(y + psl2, y, y)
                            };

            // The x and y lerps of a segment use the same size, so both lists receive the same
            // number of samples and stay aligned as points.
            for (var index = 0; index < 8; index++)
            {
                x__.push(_CurveLerp._lerpBy(xLerps[index], sizes[index]).toArray());
                y__.push(_CurveLerp._lerpBy(yLerps[index], sizes[index]).toArray());
            }
            return new _Polyline(x__, y__);
        }

        private static double _px(IValueOption a, double b)
        {
            if (a == null)
            {
                return 0;
            }

            if (a.type == ValueOptionType.Percentage)
            {
                return a.value * b;
            }

            return a.value;
        }
    }
}
