/*
 * Splits a line series into curve segments wherever the stroke style of consecutive symbol points
 * changes, so each run of points can be stroked with its own style. Each segment is made by the
 * callback given at construction, which receives this curve, the run's points and the run's style.
 * A boundary point belongs to both neighbouring segments, so the line stays continuous. Style
 * equality covers only stroke color, opacity, width and dash array.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SeriesCurve<TOwnerView, TSymbolPoint, TSeriesCurveSegment> : _BaseSeriesCurve<TOwnerView, TSymbolPoint, TSeriesCurveSegment>, IStyleSplitSeriesCurve
        where TOwnerView : ILineSeriesGraphicShapeView
        where TSymbolPoint : ISymbolPoint
        where TSeriesCurveSegment : ISeriesCurveSegment
    {
        ICreateSeriesCurveSegmentCallback<TSymbolPoint, TSeriesCurveSegment> callback;
        public _SeriesCurve(TOwnerView owner, List<TSymbolPoint> pointViews, ICreateSeriesCurveSegmentCallback<TSymbolPoint, TSeriesCurveSegment> callback)
            : base(owner, pointViews)
        {
            this.callback = callback;
        }
        protected override List<TSeriesCurveSegment> _createCurveSegments(List<TSymbolPoint> pointViews)
        {
            var curveSegments = new List<TSeriesCurveSegment>();

            int lastindex = 0;
            var symbolStyles = pointViews.Select(a => a._getStyle1()).ToList();
            int count = pointViews.Count;

            TSeriesCurveSegment curveSegment = default(TSeriesCurveSegment);
            // The loop compares point i with point i+1 from i = 1 up to count-2, so the first
            // point's style is never compared. For example, styles A, A, B, B give a split at i =
            // 1. Points 0 to 1 become a segment styled A, and lastindex becomes 1.
            for (int i = 1; i < count - 1; i++)
            {
                var curStyle = symbolStyles[i];
                var nextStyle = symbolStyles[i + 1];
                if (!_isSymbolPointStyleEquals(nextStyle, curStyle))
                {
                    var points = pointViews.slice(lastindex, i + 1);
                    curveSegment = _createCurveSegment(points, curStyle);
                    curveSegments.push(curveSegment);
                    lastindex = i;
                }
            }
            {
                // All points from lastindex onward form the final segment, styled by the last
                // point. In the example above, points 1 to 3 are styled B, and point 1 is shared
                // with the first segment.
                var points = pointViews.slice(lastindex);
                var lastStyle = symbolStyles[count - 1];
                curveSegment = _createCurveSegment(points, lastStyle);
                curveSegments.push(curveSegment);
            }

            return curveSegments;
        }

        protected TSeriesCurveSegment _createCurveSegment(List<TSymbolPoint> symbolPoints, IStyle style)
        {
            return callback(this, symbolPoints, style);
        }

        protected virtual bool _isSymbolPointStyleEquals(IStyle style1, IStyle style2)
        {
            // Two null styles match. A null style also matches a style whose four stroke settings
            // are all null.
            if (style1 == null && style2 == null)
                return true;

            if (style1 == null)
            {
                if (style2 != null)
                {
                    return style2.stroke == null && style2.strokeOpacity == null && style2.strokeWidth == null && style2.strokeDasharray == null;
                }
            }
            else
            {
                if (style2 == null)
                {
                    return style1.stroke == null && style1.strokeOpacity == null && style1.strokeWidth == null && style1.strokeDasharray == null;
                }
            }

            // Otherwise stroke color, opacity, width and dash array must all match; fill and any
            // other settings are ignored.
            if (_colorEquals(style1.stroke, style2.stroke))
            {
                if (style1.strokeOpacity == style2.strokeOpacity)
                {
                    if (style1.strokeWidth == style2.strokeWidth)
                    {
                        if (style1.strokeDasharray == style2.strokeDasharray)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;


        }
        protected bool _colorEquals(IColor stroke1, IColor stroke2)
        {
            // Two null colors match, and a null never matches a non-null color. Two non-null
            // colors are compared through equalsWith.
            if (stroke1 == null && stroke2 == null)
            {
                return true;
            }
            if (stroke1 == null || stroke2 == null)
            {
                return false;
            }
            return stroke1.equalsWith(stroke2);
        }

    }
}
