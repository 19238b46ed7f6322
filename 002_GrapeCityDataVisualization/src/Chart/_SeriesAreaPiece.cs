/*
 * Builds, draws and hit-tests one filled region lying between an upper and a lower run of xy
 * locations. The constructor keeps both runs and, unless crossing points are passed in, derives
 * them by intersecting each boundary's end segment with the neighbouring point the owner reports
 * just outside it. The upper and lower segmented lines come from the injected builder on first use
 * and are cached; drawing, polygon conversion and hit testing each flatten them and join the upper
 * run with the reversed lower run into one closed outline. Drawing fills that outline with a zero
 * stroke and then strokes the borders separately according to the quadrangle style option.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A piece of a series area bounded by an upper and a lower list of locations; the owner
    /// supplies the points just before and after each list, so the piece's ends can be cut where
    /// the two boundaries cross.
    /// </summary>
    public class _SeriesAreaPiece<TOwner, TLocation> : ISeriesAreaPiece, IWithContains
        where TOwner : class, ISeriesArea
        where TLocation : class, IXyLocation
    {
        #region ISeriesAreaPiece

        public ISeriesArea _getSeriesArea()
        {
            return this._owner;
        }

        /// <summary>
        /// Fills the joined outline first and then lets _drawPieceInternal add borders, all inside
        /// one beginTransform/restoreTransform pair so the applied style does not carry over to
        /// later drawing.
        /// </summary>
        public void _drawPiece(IRender render, IRenderContext context)
        {
            var upperLine = this._getUpperLine();
            var lowerLine = this._getLowerLine();
            var upperXs = upperLine != null ? this.flatten(upperLine._getSegmentXs()) : new List<double>();
            var upperYs = upperLine != null ? this.flatten(upperLine._getSegmentYs()) : new List<double>();
            var lowerXs = lowerLine != null ? this.flatten(lowerLine._getSegmentXs()) : new List<double>();
            var lowerYs = lowerLine != null ? this.flatten(lowerLine._getSegmentYs()) : new List<double>();

            var upperCount = System.Math.Min(upperXs.Count, upperYs.Count);
            var lowerCount = System.Math.Min(lowerXs.Count, lowerYs.Count);
            // Nothing is drawn when the upper run has fewer than two points and the lower run is
            // empty; an upper run that is empty with a non-empty lower run still continues and
            // outlines the lower run alone.
            if (upperCount < 2 && lowerCount < 1)
            {
                return;
            }

            var xs1 = new List<double>();
            var ys1 = new List<double>();
            if (upperCount > 0 && lowerCount > 0)
            {
                // When both runs end on the same vertex, the lower run's last point is dropped
                // before reversing so that vertex is not repeated; e.g. upper xs [0,1,2] and lower
                // xs [0,1,2] ending at the same point give the outline [0,1,2,1,0].
                if (upperXs[upperXs.Count - 1] == lowerXs[lowerXs.Count - 1] &&
                    upperYs[upperYs.Count - 1] == lowerYs[lowerYs.Count - 1])
                {
                    xs1 = upperXs.concat(lowerXs.slice(0, lowerXs.Count - 1).reverse());
                    ys1 = upperYs.concat(lowerYs.slice(0, lowerYs.Count - 1).reverse());
                }
                else
                {
                    // Otherwise the whole lower run is reversed and appended, so the outline goes
                    // along the upper run and back along the lower run to close the shape.
                    xs1 = upperXs.concat(lowerXs.slice().reverse());
                    ys1 = upperYs.concat(lowerYs.slice().reverse());
                }
            }
            else if (upperCount > 0)
            {
                xs1 = upperXs.slice();
                ys1 = upperYs.slice();
            }
            else
            {
                xs1 = lowerXs.slice();
                ys1 = lowerYs.slice();
            }

            var options = context._quadrangleStyle;
            render.beginTransform();
            _OptionUtility._applyStyleOption(render, options);
            // The stroke width is saved and zeroed around the fill so the fill pass draws no
            // outline; it is restored before the borders are drawn with their own styles.
            var strokeWidth = render.strokeWidth;
            render.strokeWidth = 0;
            render.drawPolygon(xs1, ys1);
            render.strokeWidth = strokeWidth;
            this._drawPieceInternal(render, context, xs1, ys1, upperXs, upperYs, lowerXs, lowerYs, options);
            render.restoreTransform();
        }
        /// <summary>
        /// Calls the callback with each upper point and its index in order, stopping right after a
        /// call that sets the context's _cancel flag; with a null context every point is visited.
        /// </summary>
        public void _traverseUpperPoint<TContext>(ITraverseCallbackWithContextAndIndex<IXyLocation, TContext> callback, TContext context)
            where TContext : class, ITraverseContext
        {
            for (var i = 0; i < this._upperPoints.Count; i++)
            {
                callback(this._upperPoints[i], i, context);
                if (context != null && context._cancel) break;
            }
        }
        /// <summary>
        /// Reports the number of stored upper points, not the number of points in the built
        /// segmented line.
        /// </summary>
        public double _getUpperPointsLength()
        {
            return this._upperPoints.Count;
        }

        /// <summary>
        /// Same traversal as for the upper points, over the lower list, with the same cancel rule.
        /// </summary>
        public void _traverseLowerPoint<TContext>(ITraverseCallbackWithContextAndIndex<IXyLocation, TContext> callback, TContext context)
            where TContext : class, ITraverseContext
        {
            for (var i = 0; i < this._lowerPoints.Count; i++)
            {
                callback(this._lowerPoints[i], i, context);
                if (context != null && context._cancel) break;
            }
        }
        public double _getLowerPointsLength()
        {
            return this._lowerPoints.Count;
        }
        /// <summary>
        /// Joins the runs as drawing does, but with looser limits: null is returned only when both
        /// lines are empty, and an empty lower line yields a polygon of the upper points alone,
        /// even a single point.
        /// </summary>
        public IPolygonShape _toPolygonShape()
        {

            var upperLine = this._getUpperLine();
            var lowerLine = this._getLowerLine();
            var upperXs = upperLine != null ? this.flatten(upperLine._getSegmentXs()) : new List<double>();
            var upperYs = upperLine != null ? this.flatten(upperLine._getSegmentYs()) : new List<double>();
            var lowerXs = lowerLine != null ? this.flatten(lowerLine._getSegmentXs()) : new List<double>();
            var lowerYs = lowerLine != null ? this.flatten(lowerLine._getSegmentYs()) : new List<double>();

            var upperCount = System.Math.Min(upperXs.Count, upperYs.Count);
            var lowerCount = System.Math.Min(lowerXs.Count, lowerYs.Count);
            if (upperCount < 1 && lowerCount < 1)
            {
                return null;
            }
            if (lowerCount < 1)
            {
                return new _PolygonShape(this._upperLine2points(upperXs, upperYs));
            }

            var xs1 = new List<double>();
            var ys1 = new List<double>();
            // The shared end vertex is compared at the indices given by the smaller of each run's
            // x and y counts; with an empty upper run this takes the else branch and the polygon
            // is the reversed lower run.
            if (upperCount > 0 && upperXs[upperCount - 1] == lowerXs[lowerCount - 1] &&
                upperYs[upperCount - 1] == lowerYs[lowerCount - 1])
            {
                xs1 = upperXs.concat(lowerXs.slice(0, lowerCount - 1).reverse());
                ys1 = upperYs.concat(lowerYs.slice(0, lowerCount - 1).reverse());
            }
            else
            {
                xs1 = upperXs.concat(lowerXs.slice().reverse());
                ys1 = upperYs.concat(lowerYs.slice().reverse());
            }
            return new _PolygonShape(this._upperLine2points(xs1, ys1));
        }

        #endregion

        protected readonly TOwner _owner;
        protected readonly List<TLocation> _upperPoints;
        protected readonly List<TLocation> _lowerPoints;
        /// <summary>
        /// Crossing points at the start and at the end of the piece; either is null when it was
        /// neither passed in nor computable.
        /// </summary>
        protected readonly IPoint _crossPoint1;
        protected readonly IPoint _crossPoint2;
        protected readonly IAreaShapeSegmentedLineBuilder _segmentedLineBuilder;

        /// <summary>
        /// Both point lists are kept as given, not copied, so later changes to them affect
        /// traversal and the lengths reported, though not lines already cached.
        /// </summary>
        public _SeriesAreaPiece(
            TOwner owner,
            List<TLocation> upperPoints,
            List<TLocation> lowerPoints,
            IAreaShapeSegmentedLineBuilder segmentedLineBuilder,
            IPoint crossPoint1 = null,
            IPoint crossPoint2 = null
            )
        {
            this._owner = owner;
            this._upperPoints = upperPoints;
            this._lowerPoints = lowerPoints;
            // crossA and crossB are the owner's neighbours before the first and after the last
            // upper point, crossC and crossD the same for the lower run; _getXyFrom turns a
            // missing or NaN neighbour into null.
            var crossA = upperPoints.Count > 0 ? this._getXyFrom(owner._getPrePoint(upperPoints[0], false)) : null;
            var crossB = upperPoints.Count > 0 ? this._getXyFrom(owner._getNextPoint(upperPoints[upperPoints.Count - 1], false)) : null;
            var crossC = lowerPoints.Count > 0 ? this._getXyFrom(owner._getPrePoint(lowerPoints[0], false)) : null;
            var crossD = lowerPoints.Count > 0 ? this._getXyFrom(owner._getNextPoint(lowerPoints[lowerPoints.Count - 1], false)) : null;
            // Crossing point 1 intersects the segment crossA to the first upper point with crossC
            // to the first lower point, and is computed only when none was passed in and both
            // lists are non-empty; any null endpoint leaves it null.
            this._crossPoint1 = crossPoint1 == null && upperPoints.Count > 0 && lowerPoints.Count > 0 ?
                this._getIntersection(crossA, this._getXyFrom(upperPoints[0]), crossC, this._getXyFrom(lowerPoints[0])) : crossPoint1;
            // Crossing point 2 intersects the segment from the last upper point to crossB with the
            // one from the last lower point to crossD, under the same conditions.
            this._crossPoint2 = crossPoint2 == null && upperPoints.Count > 0 && lowerPoints.Count > 0 ?
                this._getIntersection(this._getXyFrom(upperPoints[upperPoints.Count - 1]), crossB, this._getXyFrom(lowerPoints[lowerPoints.Count - 1]), crossD) : crossPoint2;
            this._segmentedLineBuilder = segmentedLineBuilder;
        }

        /// <summary>
        /// Cached upper line; null means not built yet.
        /// </summary>
        private ISegmentedLine _upperLine;

        /// <summary>
        /// Built on first request by the builder from this piece, the upper points and both
        /// crossing points; if the builder returns null, the build is tried again on every call.
        /// </summary>
        protected ISegmentedLine _getUpperLine()
        {
            if (this._upperLine == null)
            {
                this._upperLine = this._segmentedLineBuilder._buildAreaShapeSegmentedLine(this, this._upperPoints, this._crossPoint1, this._crossPoint2);
            }
            return this._upperLine;
        }

        /// <summary>
        /// Replaces the cached line; passing null makes the next request rebuild it from the
        /// builder.
        /// </summary>
        protected void _setUpperLine(ISegmentedLine value)
        {
            this._upperLine = value;
        }

        private ISegmentedLine _lowerLine;
        protected ISegmentedLine _getLowerLine()
        {
            if (this._lowerLine == null)
            {
                this._lowerLine = this._segmentedLineBuilder._buildAreaShapeSegmentedLine(this, this._lowerPoints, this._crossPoint1, this._crossPoint2);
            }
            return this._lowerLine;
        }

        protected void _setLowerLine(ISegmentedLine value)
        {
            this._lowerLine = value;
        }

        /// <summary>
        /// Borders are skipped only when neither crossing point exists and either the upper run has
        /// exactly one point or the context marks the lower boundary as the same; in every other
        /// case they are drawn.
        /// </summary>
        private bool _shouldKeepOpenBorder(IRenderContext context)
        {
            if ((this._upperPoints.Count == 1 && this._crossPoint1 == null && this._crossPoint2 == null) || ((context._isLowerSame) && this._crossPoint1 == null && this._crossPoint2 == null))
            {
                return false;
            }
            return true;
        }
        private void _drawPieceInternal(
            IRender render,
            IRenderContext context,
            List<double> xs,
            List<double> ys,
            List<double> upperXs,
            List<double> upperYs,
            List<double> lowerXs,
            List<double> lowerYs,
            IQuadrangleStyleOption option)
        {
            if (this._shouldKeepOpenBorder(context))
            {
                // With no style option the whole outline is stroked with the current stroke and a
                // temporary none fill, and nothing is drawn when the stroke width is zero.
                if (option is null)
                {
                    var strokeWidth = render.strokeWidth;
                    if (strokeWidth == 0)
                    {
                        return;
                    }
                    var fill = render.fill;
                    render.fill = _CssColor._none();
                    render.drawPolygon(xs, ys);
                    render.fill = fill;
                    return;
                }
                // Each side with its own border option gets a cloned style with that line style
                // applied; sides without one use the render itself, so they compare equal to each
                // other.
                var leftBorderStyle = option.leftBorder != null ? _StyleCloneMaker._styleCloneMaker._cloneOf(render) : render;
                if (option.leftBorder != null)
                {
                    _OptionUtility._applyLineStyleFromStyleOption(leftBorderStyle, option.leftBorder);
                }
                var topBorderStyle = option.topBorder != null ? _StyleCloneMaker._styleCloneMaker._cloneOf(render) : render;
                if (option.topBorder != null)
                {
                    _OptionUtility._applyLineStyleFromStyleOption(topBorderStyle, option.topBorder);
                }
                var rightBorderStyle = option.rightBorder != null ? _StyleCloneMaker._styleCloneMaker._cloneOf(render) : render;
                if (option.rightBorder != null)
                {
                    _OptionUtility._applyLineStyleFromStyleOption(rightBorderStyle, option.rightBorder);
                }
                var bottomBorderStyle = option.bottomBorder != null ? _StyleCloneMaker._styleCloneMaker._cloneOf(render) : render;
                if (option.bottomBorder != null)
                {
                    _OptionUtility._applyLineStyleFromStyleOption(bottomBorderStyle, option.bottomBorder);
                }

                // When all four sides share one stroke style, the closed outline is stroked once
                // with a none fill instead of four separate lines.
                if (_StrokeStyleEqualityComparer._strokeStyleEqualityComparer._equalsWith(topBorderStyle, rightBorderStyle)
                    && _StrokeStyleEqualityComparer._strokeStyleEqualityComparer._equalsWith(topBorderStyle, bottomBorderStyle)
                    && _StrokeStyleEqualityComparer._strokeStyleEqualityComparer._equalsWith(topBorderStyle, leftBorderStyle))
                {
                    render.beginTransform();
                    _StyleUtility._copyAllStyle(render, topBorderStyle);
                    var strokeWidth = render.strokeWidth;
                    if (strokeWidth != 0)
                    {
                        var fill = render.fill;
                        render.fill = _CssColor._none();
                        render.drawPolygon(xs, ys);
                        render.fill = fill;
                    }
                    render.restoreTransform();
                    return;
                }
                // Otherwise each side is drawn on its own: top along the flattened upper line,
                // bottom along the lower line, and a side whose width is null or not positive is
                // skipped.
                var topBorderWidth = topBorderStyle.strokeWidth;
                if (topBorderWidth != null && topBorderWidth > 0)
                {
                    render.beginTransform();
                    _StyleUtility._copyAllStyle(render, topBorderStyle);
                    render.drawLines(upperXs, upperYs);
                    render.restoreTransform();
                }

                var bottomBorderWidth = bottomBorderStyle.strokeWidth;
                if (bottomBorderWidth != null && bottomBorderWidth > 0)
                {
                    render.beginTransform();
                    _StyleUtility._copyAllStyle(render, bottomBorderStyle);
                    render.drawLines(lowerXs, lowerYs);
                    render.restoreTransform();
                }

                var leftBorderWidth = leftBorderStyle.strokeWidth;
                if (leftBorderWidth != null && leftBorderWidth > 0)
                {
                    render.beginTransform();
                    _StyleUtility._copyAllStyle(render, leftBorderStyle);
                    // The left border joins the first lower point to the first upper point, and is
                    // drawn only when both lines have points.
                    var xs1 = lowerXs.Count > 0 && upperXs.Count > 0 ? new List<double>() { lowerXs[0], upperXs[0] } : new List<double>();
                    var ys1 = lowerYs.Count > 0 && upperYs.Count > 0 ? new List<double>() { lowerYs[0], upperYs[0] } : new List<double>();
                    if (xs1.Count > 0 && ys1.Count > 0)
                    {
                        render.drawLines(xs1, ys1);
                    }
                    render.restoreTransform();
                }

                var rightBorderWidth = rightBorderStyle.strokeWidth;
                if (rightBorderWidth != null && rightBorderWidth > 0)
                {
                    render.beginTransform();
                    _StyleUtility._copyAllStyle(render, rightBorderStyle);
                    // The right border joins the last lower point to the last upper point, with
                    // the same requirement.
                    var xs1 = lowerXs.Count > 0 && upperXs.Count > 0 ? new List<double>() { lowerXs[lowerXs.Count - 1], upperXs[upperXs.Count - 1] } : new List<double>();
                    var ys1 = lowerYs.Count > 0 && upperYs.Count > 0 ? new List<double>() { lowerYs[lowerYs.Count - 1], upperYs[upperYs.Count - 1] } : new List<double>();
                    if (xs1.Count > 0 && ys1.Count > 0)
                    {
                        render.drawLines(xs1, ys1);
                    }
                    render.restoreTransform();
                }
            }
        }

        /// <summary>
        /// Pairs xs[i] with ys[i] into points, dropping trailing values of the longer list; e.g.
        /// three xs and two ys give two points.
        /// </summary>
        private List<IPoint> _upperLine2points(List<double> xs, List<double> ys)
        {
            var len = System.Math.Min(xs.Count, ys.Count);
            var temp = new List<IPoint>();
            for (var i = 0; i < len; i++)
            {
                temp.push(DrawingFactory.buildPoint(xs[i], ys[i]));
            }
            return temp;
        }
        /// <summary>
        /// Returns null when the location is null or either coordinate is missing or NaN, so those
        /// cases never reach the intersection math.
        /// </summary>
        private IPoint _getXyFrom(IXyLocation point)
        {
            if (point != null && point._getX() != null && point._getY() != null && !double.IsNaN((double)point._getX()) && !double.IsNaN((double)point._getY()))
            {
                return DrawingFactory.buildPoint(point._getX().Value, point._getY().Value);
            }
            return null;
        }
        /// <summary>
        /// Yields null unless all four endpoints are present; the segments are p1 to p2 and p3 to
        /// p4.
        /// </summary>
        private IPoint _getIntersection(IPoint p1, IPoint p2, IPoint p3, IPoint p4)
        {
            if (p1 != null && p2 != null && p3 != null && p4 != null)
            {
                return _AlgorithmUtils._getCrossPoint(p1, p2, p3, p4);
            }
            return null;
        }
        /// <summary>
        /// Concatenates the segments of a segmented line, skipping the first value of every segment
        /// after the first because consecutive segments share an endpoint; e.g. [[0,1,2],[2,3]]
        /// becomes [0,1,2,3].
        /// </summary>
        private List<double> flatten(List<List<double>> arrs)
        {
            var ret = new List<double>();
            for (var i = 0.0; i < arrs.Count; i++)
            {
                if (i == 0.0)
                {
                    ret.push(arrs[(int)i].toArray());
                }
                else
                {
                    ret.push(arrs[(int)i].slice(1).toArray());
                }
            }
            return ret;
        }

        /// <summary>
        /// Tests the point against the same joined outline that drawing uses; with an empty lower
        /// line the upper run alone is the polygon, and no minimum point count is checked before
        /// the test.
        /// </summary>
        public bool _contains(double x, double y)
        {
            var point = DrawingFactory.buildPoint(x, y);
            var upperLine = this._getUpperLine();
            var lowerLine = this._getLowerLine();
            var upperXs = upperLine != null ? this.flatten(upperLine._getSegmentXs()) : new List<double>();
            var upperYs = upperLine != null ? this.flatten(upperLine._getSegmentYs()) : new List<double>();
            var lowerXs = lowerLine != null ? this.flatten(lowerLine._getSegmentXs()) : new List<double>();
            var lowerYs = lowerLine != null ? this.flatten(lowerLine._getSegmentYs()) : new List<double>();

            var xs1 = new List<double>();
            var ys1 = new List<double>();
            if (lowerXs.Count > 0 && lowerYs.Count > 0)
            {
                if (upperXs.Count > 0 && upperYs.Count > 0 && upperXs[upperXs.Count - 1] == lowerXs[lowerXs.Count - 1] &&
                    upperYs[upperYs.Count - 1] == lowerYs[lowerYs.Count - 1])
                {
                    xs1 = upperXs.concat(lowerXs.slice(0, lowerXs.Count - 1).reverse());
                    ys1 = upperYs.concat(lowerYs.slice(0, lowerYs.Count - 1).reverse());
                }
                else
                {
                    xs1 = upperXs.concat(lowerXs.slice().reverse());
                    ys1 = upperYs.concat(lowerYs.slice().reverse());
                }
            }
            else
            {
                xs1 = upperXs.slice();
                ys1 = upperYs.slice();
            }

            return _GraphicsUtility.IsPointInPolygon2(
                point,
                xs1,
                ys1);
        }
    }
}
