/*
 * Splits a series' ordered point locations into curve segments, so the line changes its look only
 * where the stroke style of neighbouring points changes. _getCurveSegments builds the segments
 * once, on first request, and caches them. _createCurveSegments finds where the style changes.
 * _createCurveSegment then hands each run of points to one of four abstract factory methods that
 * subclasses implement, picked by the owner's line aspect.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;
    public abstract class _BaseSeriesCurve<TOwnerShape, TLocation, TSegment> : ISeriesCurve<TLocation, TSegment>, IWithSeriesCurveSegments<TSegment, TLocation>, IWithLocations<TLocation> where TOwnerShape : class, ILineSeriesGraphicShapeView<TLocation>, IWithLineAspect where TLocation : class, IDataPointXyLocation where TSegment : class, ISeriesCurveSegment<TLocation>
    {
        /// <summary>
        /// Null until the first _getCurveSegments call and never cleared, so later changes to the
        /// locations are not picked up.
        /// </summary>
        private IReadOnlyList<TSegment> _curveSegments;
        protected readonly TOwnerShape _owner;
        protected readonly IReadOnlyList<TLocation> _locations;

        protected abstract TSegment _createDefaultCurveSegment(IReadOnlyList<TLocation> locations, IStyle style);

        protected abstract TSegment _createSplineCurveSegment(IReadOnlyList<TLocation> locations, IStyle style);

        protected abstract TSegment _createBezierCurveSegment(IReadOnlyList<TLocation> locations, IStyle style);

        /// <summary>
        /// Used for every aspect other than Default, Spline and BezierCurve, and it receives the
        /// aspect so a subclass can tell step variants apart.
        /// </summary>
        protected abstract TSegment _createStepCurveSegment(IReadOnlyList<TLocation> locations, IStyle style, LineAspect stepType);

        public _BaseSeriesCurve(TOwnerShape owner, List<TLocation> locations)
        {
            _owner = owner;
            _locations = locations;
        }

        protected IReadOnlyList<TSegment> _getCurveSegments()
        {
            if (this._curveSegments == null)
            {
                this._curveSegments = this._createCurveSegments(_locations);
            }
            return this._curveSegments;
        }

        /// <summary>
        /// Each inner point's style is compared with the next one's. At a change, a segment is
        /// closed from the current start through that point, and the same point opens the next
        /// segment, so neighbouring segments share one point. Example: styles A,A,B,B,B on five
        /// points give [0..1] styled A and [1..4] styled B. The first point's style is never
        /// compared.
        /// </summary>
        protected List<TSegment> _createCurveSegments(IReadOnlyList<TLocation> locations)
        {
            int startIndex;
            IStyle defaultStyle;
            TSegment defaultSegment;
            int index;
            IStyle style2;
            var segments = new List<TSegment>();
            var num = locations.Count;
            // No points give an empty list; with one or two points the loop does not run and one
            // segment covers all of them.
            if (num == 0)
            {
                return segments;
            }
            var styles = TypeScript.ArrayExtension.map(locations, p => p._getCurveSegmentStyle());
            startIndex = 0;
            for (index = 1; index < num - 1; index++)
            {
                var style = TypeScript.ArrayExtension.get(styles, index);
                var nextStyle = TypeScript.ArrayExtension.get(styles, index + 1);
                // The closed segment takes the style of the point where the change happens.
                if (!(this._isSymbolPointStyleEquals(nextStyle, style)))
                {
                    style2 = style;
                    var range = TypeScript.ArrayExtension.slice(locations, startIndex, index + 1);
                    var segment = this._createCurveSegment(range, style2);
                    segments.push(segment);
                    startIndex = index;
                }
            }
            // The last run always exists and takes the last point's style.
            defaultStyle = TypeScript.ArrayExtension.get(styles, num - 1);
            defaultSegment = _createCurveSegment(TypeScript.ArrayExtension.slice(locations, startIndex), defaultStyle);
            segments.push(defaultSegment);
            return segments;
        }

        protected virtual TSegment _createCurveSegment(IReadOnlyList<TLocation> locations, IStyle style)
        {
            // One aspect applies to the whole series, so every segment uses the same curve kind.
            var aspect = this._owner._getLineAspect();
            if (aspect == LineAspect.Default)
            {
                return this._createDefaultCurveSegment(locations, style);
            }
            else if (aspect == LineAspect.Spline)
            {
                return this._createSplineCurveSegment(locations, style);
            }
            else if (aspect == LineAspect.BezierCurve)
            {
                return this._createBezierCurveSegment(locations, style);
            }
            else
            {
                return this._createStepCurveSegment(locations, style, aspect);
            }
        }

        /// <summary>
        /// Two present styles match when their strokes are the same object or equal colors, and
        /// their opacity, width and dash array compare equal with ==. A lone style matches only if
        /// it sets none of these four. Two missing styles match.
        /// </summary>
        protected virtual bool _isSymbolPointStyleEquals(IStyle style1, IStyle style2)
        {
            if (style1 != null && style2 != null)
            {
                if (style1.stroke != style2.stroke && !this._colorEquals(style1.stroke, style2.stroke))
                {
                    return false;
                }
                if (style1.strokeOpacity == style2.strokeOpacity && style1.strokeWidth == style2.strokeWidth)
                {
                    return style1.strokeDasharray == style2.strokeDasharray;
                }
                return false;
            }
            if (style1 != null)
            {
                if (style1.stroke == null && style1.strokeOpacity == null && style1.strokeWidth == null)
                {
                    return style1.strokeDasharray == null;
                }
                return false;
            }
            else if (style2 != null)
            {
                if (style2.stroke == null && style2.strokeOpacity == null && style2.strokeWidth == null)
                {
                    return style2.strokeDasharray == null;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Null on both sides is equal and null on one side is not; otherwise equalsWith decides.
        /// </summary>
        protected bool _colorEquals(IColor stroke1, IColor stroke2)
        {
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

        public IReadOnlyList<TSegment> _getSeriesCurveSegments()
        {
            return this._getCurveSegments();
        }

        public IReadOnlyList<TLocation> _getLocations()
        {
            return _locations;
        }
    }
}
