/*
 * Represents one filled piece of an area series lying between an upper and a lower run of
 * locations, and draws it, hit-tests it and exports it as a polygon. The segmented-line builder
 * turns the upper and lower point lists, together with two optional cross points, into segmented
 * lines, which are built on first use and then cached. Each public operation flattens those lines
 * into x and y lists and joins the upper line with the reversed lower line to close the outline.
 * Drawing fills that outline first, then strokes the borders from the render context's quadrangle
 * style, either as one outline or side by side.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// TOwner is handed back as the ISeriesArea, and TLocation is the location type held in both
    /// point lists and passed to the traversal callbacks as IXyLocation.
    /// </summary>
    public class _SeriesAreaPiece<TOwner, TLocation> : ISeriesAreaPiece where TOwner : ISeriesArea where TLocation : IXyLocation
    {

        protected readonly TOwner _owner;
        /// <summary>
        /// Locations along the top edge. With both cross points they feed the builder in
        /// _getUpperLine, and their count decides in __check whether a piece with a single point
        /// gets borders.
        /// </summary>
        protected readonly List<TLocation> _upperPoints;
        /// <summary>
        /// Locations along the bottom edge, built into the lower line in the same way and walked in
        /// reverse when the outline is closed.
        /// </summary>
        protected readonly List<TLocation> _lowerPoints;
        /// <summary>
        /// Optional cross points, passed to the builder for both lines. When both are null, __check
        /// skips the borders for a one-point upper list or for a context with _isLowerSame.
        /// </summary>
        protected readonly IPoint _crossPoint1;
        protected readonly IPoint _crossPoint2;
        protected readonly IAreaShapeSegmentedLineBuilder _segmentedLineBuilder;
        /// <summary>
        /// Cached lines, null until the first get call. A setter that stores null makes the next
        /// get rebuild them.
        /// </summary>
        private ISegmentedLine _upperLine;
        private ISegmentedLine _lowerLine;

        public ISeriesArea _getSeriesArea()
        {
            return _owner;
        }

        /// <summary>
        /// Returns false, which suppresses all border drawing, when neither cross point is set and
        /// either the upper list holds exactly one point or the context marks the lower points as
        /// shared. Every other combination returns true.
        /// </summary>
        private bool __check(IRenderContext context)
        {
            //如果只有端点符合条件，维持原意返回 false，表示不再画。

            if (_upperPoints.Count == 1 && _crossPoint1 == null && _crossPoint2 == null)
                return false;

            //多值堆积，只有当前系列的点 _isLowerSame 为 true，引用的是上个系列的点集
            //如果只有下端点且符合条件，维持原意返回 false，表示不再画
            if (context._isLowerSame && _crossPoint1 == null && _crossPoint2 == null)
                return false;

            return true;
        }

        /// <summary>
        /// Strokes the borders of a piece that is already filled. upperX/upperY is the closed
        /// outline from _drawPiece, upperOriginalX/Y is the upper line alone and lowerX/Y is the
        /// lower line in its own order, so the per-side paths below run along the real edges rather
        /// than the joined polygon.
        /// </summary>
        private void __drawPieceWithBorderOptions(IRender render,
            IRenderContext context,
            List<double> upperX, List<double> upperY,
            List<double> upperOriginalX, List<double> upperOriginalY,
            List<double> lowerX, List<double> lowerY,
            IQuadrangleStyleOption quadrangleStyle)
        {

            if (this.__check(context) == false) return;

            // Without a quadrangle style, the whole outline is stroked with the render's current
            // style, but only when its stroke width is nonzero. Fill is set to none for the call
            // and restored afterwards so the interior painted earlier is not painted again.
            if (quadrangleStyle == null)
            {
                var oldWidth = render.strokeWidth;
                if (oldWidth == 0)
                    return;

                var oldStroke = render.fill;
                render.fill = _CssColor._none();
                render.drawPolygon(upperX, upperY);
                render.fill = oldStroke;
                return;
            }

            // Each side gets a clone of the render with that side's line option applied, or the
            // render itself when the side has no option, so an unset side keeps the current
            // stroke.
            IStyle leftStrokeStyle;
            if (quadrangleStyle.leftBorder != null)
            {
                leftStrokeStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(render);
                _OptionUtility._applyLineStyleFromStyleOption(leftStrokeStyle, quadrangleStyle.leftBorder);
            }
            else
            {
                leftStrokeStyle = render;
            }
            IStyle topStrokeStyle;
            if (quadrangleStyle.topBorder != null)
            {
                topStrokeStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(render);
                _OptionUtility._applyLineStyleFromStyleOption(topStrokeStyle, quadrangleStyle.topBorder);
            }
            else
            {
                topStrokeStyle = render;
            }
            IStyle rightStrokeStyle;
            if (quadrangleStyle.rightBorder != null)
            {
                rightStrokeStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(render);
                _OptionUtility._applyLineStyleFromStyleOption(rightStrokeStyle, quadrangleStyle.rightBorder);
            }
            else
            {
                rightStrokeStyle = render;
            }
            IStyle bottomStrokeStyle;
            if (quadrangleStyle.bottomBorder != null)
            {
                bottomStrokeStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(render);
                _OptionUtility._applyLineStyleFromStyleOption(bottomStrokeStyle, quadrangleStyle.bottomBorder);
            }
            else
            {
                bottomStrokeStyle = render;
            }

            // When all four sides resolve to equal stroke styles, a single unfilled stroke around
            // the closed outline takes the place of four separate paths.
            if (_StrokeStyleEqualityComparer._strokeStyleEqualityComparer._equalsWith(topStrokeStyle, rightStrokeStyle) &&
                _StrokeStyleEqualityComparer._strokeStyleEqualityComparer._equalsWith(topStrokeStyle, bottomStrokeStyle) &&
                _StrokeStyleEqualityComparer._strokeStyleEqualityComparer._equalsWith(topStrokeStyle, leftStrokeStyle))
            {
                render.beginTransform();
                var oldWidth = render.strokeWidth;
                oldWidth = 0;
                _StyleUtility._copyAllStyle(render, topStrokeStyle);
                // The comparison is against the 0 set just above, so the outline is stroked only
                // when the copied top style has a nonzero width.
                if (render.strokeWidth != oldWidth)
                {
                    var oldFill = render.fill;
                    render.fill = _CssColor._none();
                    render.drawPolygon(upperX, upperY);
                    render.fill = oldFill;
                }
                render.restoreTransform();

                return;
            }

            // Otherwise each side is stroked on its own and skipped when its width is unset or not
            // positive. The top follows the upper line and the bottom follows the lower line, not
            // the closed outline.
            if (topStrokeStyle.strokeWidth != null && topStrokeStyle.strokeWidth > 0)
            {
                render.beginTransform();
                _StyleUtility._copyAllStyle(render, topStrokeStyle);
                render.drawLines(upperOriginalX, upperOriginalY);
                render.restoreTransform();
            }
            if (bottomStrokeStyle.strokeWidth != null && bottomStrokeStyle.strokeWidth > 0)
            {
                render.beginTransform();
                _StyleUtility._copyAllStyle(render, bottomStrokeStyle);
                render.drawLines(lowerX, lowerY);
                render.restoreTransform();
            }

            if (leftStrokeStyle.strokeWidth != null && leftStrokeStyle.strokeWidth > 0)
            {
                render.beginTransform();
                _StyleUtility._copyAllStyle(render, leftStrokeStyle);
                // The left side joins the first lower point to the first upper point, for example
                // (0,0) to (0,10). If either list is empty the pair is empty and nothing is drawn.
                var leftLineX = upperOriginalX.Count > 0 && lowerX.Count > 0 ? new List<double> { GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(lowerX, 0), GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(upperOriginalX, 0) } : new List<double>();
                var leftLineY = upperOriginalY.Count > 0 && lowerY.Count > 0 ? new List<double> { GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(lowerY, 0), GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(upperOriginalY, 0) } : new List<double>();
                if (leftLineX.Count > 0 && leftLineY.Count > 0)
                {
                    render.drawLines(leftLineX, leftLineY);
                }
                render.restoreTransform();
            }
            if (rightStrokeStyle.strokeWidth != null && rightStrokeStyle.strokeWidth > 0)
            {
                render.beginTransform();
                _StyleUtility._copyAllStyle(render, rightStrokeStyle);
                // The right side likewise joins the last lower point to the last upper point.
                var rightLineX = upperOriginalX.Count > 0 && lowerX.Count > 0 ? new List<double> { GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(lowerX, lowerX.Count - 1), GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(upperOriginalX, upperOriginalX.Count - 1) } : new List<double>();
                var rightLineY = upperOriginalY.Count > 0 && lowerY.Count > 0 ? new List<double> { GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(lowerY, lowerY.Count - 1), GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(upperOriginalY, upperOriginalY.Count - 1) } : new List<double>();
                if (rightLineX.Count > 0 && rightLineY.Count > 0)
                {
                    render.drawLines(rightLineX, rightLineY);
                }
                render.restoreTransform();
            }
        }

        /// <summary>
        /// Builds the closed outline and fills it under the context's quadrangle style, then passes
        /// to __drawPieceWithBorderOptions for the borders, all inside one
        /// beginTransform/restoreTransform pair.
        /// </summary>
        public void _drawPiece(IRender render, IRenderContext context)
        {

            var xy = _getUpperLine();
            var lxy = _getLowerLine();
            // Each segmented line is flattened into plain coordinate lists, and a missing line
            // gives empty lists.
            var _upperX = xy == null ? new List<double>() : __toArray(xy._getSegmentXs());
            var _upperY = xy == null ? new List<double>() : __toArray(xy._getSegmentYs());
            var _lowerX = lxy == null ? new List<double>() : __toArray(lxy._getSegmentXs());
            var _lowerY = lxy == null ? new List<double>() : __toArray(lxy._getSegmentYs());

            // The usable length of each line is the shorter of its x and y lists. When neither
            // line is usable, nothing is drawn.
            var count = System.Math.Min(_upperX.Count, _upperY.Count);
            var count2 = System.Math.Min(_lowerX.Count, _lowerY.Count);

            if (count <= 0 && count2 <= 0)
                return;

            var upperX = new List<double>();
            var upperY = new List<double>();

            // The outline is the upper points forward, then the lower points backward, and the
            // lower copy of the last point is dropped when it equals the upper one. Example: upper
            // (0,10),(5,12),(10,8) with lower (0,0),(10,8) gives (0,10),(5,12),(10,8),(0,0). With
            // lower (0,0),(10,0) it gives (0,10),(5,12),(10,8),(10,0),(0,0).
            if (count > 0 && count2 > 0)
            {
                if (_upperX[_upperX.Count - 1] == _lowerX[_lowerX.Count - 1])
                {
                    if (_upperY[_upperY.Count - 1] == _lowerY[_lowerY.Count - 1])
                    {
                        upperX = _upperX
                            .concat(_lowerX.slice(0, _lowerX.Count - 1).reverse());
                        upperY = _upperY
                            .concat(_lowerY.slice(0, _lowerY.Count - 1).reverse());
                    }
                    else
                    {
                        upperX = _upperX
                            .concat(_lowerX.slice().reverse());
                        upperY = _upperY
                            .concat(_lowerY.slice().reverse());
                    }
                }
                else
                {
                    upperX = _upperX
                        .concat(_lowerX.slice().reverse());
                    upperY = _upperY
                        .concat(_lowerY.slice().reverse());
                }
            }
            else if (count > 0)
            {
                upperX = _upperX.slice();
                upperY = _upperY.slice();
            }
            else
            {
                upperX = _lowerX.slice();
                upperY = _lowerY.slice();
            }

            var quadrangleStyle = context._quadrangleStyle;

            render.beginTransform();
            _OptionUtility._applyStyleOption(render, quadrangleStyle);
            // The stroke width is forced to 0 for the fill so that no outline is drawn with it. It
            // is then restored so that border drawing sees the width the style set.
            var oldWidth = render.strokeWidth;
            render.strokeWidth = 0;
            render.drawPolygon(upperX, upperY);
            render.strokeWidth = oldWidth;
            this.__drawPieceWithBorderOptions(render, context, upperX, upperY, _upperX, _upperY, _lowerX, _lowerY, quadrangleStyle);
            render.restoreTransform();
        }

        /// <summary>
        /// Builds the same closed outline as _drawPiece, or just the upper line when the lower line
        /// is empty, and asks _PolygonUtils whether the point lies inside it.
        /// </summary>
        public bool _contains(IPoint point)
        {

            var xy = _getUpperLine();
            var lxy = _getLowerLine();
            var _upperX = xy == null ? new List<double>() : __toArray(xy._getSegmentXs());
            var _upperY = xy == null ? new List<double>() : __toArray(xy._getSegmentYs());
            var _lowerX = lxy == null ? new List<double>() : __toArray(lxy._getSegmentXs());
            var _lowerY = lxy == null ? new List<double>() : __toArray(lxy._getSegmentYs());

            List<double> upperX, upperY;
            if (_lowerX.Count <= 0 || _lowerY.Count <= 0)
            {
                upperX = _upperX.slice();
                upperY = _upperY.slice();
            }
            else
            {

                if (GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(_upperX, _upperX.Count - 1) == _lowerX[_lowerX.Count - 1])
                {

                    if (GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(_upperY, _upperY.Count - 1) == _lowerY[_lowerY.Count - 1])
                    {

                        upperX = _upperX
                            .concat(_lowerX.slice(0, _lowerX.Count - 1).reverse());
                        upperY = _upperY
                            .concat(_lowerY.slice(0, _lowerY.Count - 1).reverse());
                    }
                    else
                    {
                        upperX = _upperX
                            .concat(_lowerX.slice().reverse());
                        upperY = _upperY
                            .concat(_lowerY.slice().reverse());
                    }
                }
                else
                {
                    upperX = _upperX
                        .concat(_lowerX.slice().reverse());
                    upperY = _upperY
                        .concat(_lowerY.slice().reverse());
                }
            }

            return _PolygonUtils._isPointInPolygon(point, upperX, upperY);
        }

        /// <summary>
        /// Calls the callback for each upper location with its index, in list order. If the context
        /// is non-null and its _cancel becomes true after a call, the walk stops before the next
        /// location.
        /// </summary>
        public void _traverseUpperPoint<TContext>(ITraverseXyLocationCallBack<IXyLocation, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            for (var i = 0; i < _upperPoints.Count; i++)
            {
                callback(_upperPoints[i], i, context);
                if (context != null && context._cancel)
                    break;
            }
        }

        /// <summary>
        /// Returns the number of upper locations as a double.
        /// </summary>
        public double _getUpperPointsLength()
        {
            return _upperPoints.Count;
        }

        /// <summary>
        /// The same walk over the lower locations.
        /// </summary>
        public void _traverseLowerPoint<TContext>(ITraverseXyLocationCallBack<IXyLocation, TContext> callback, TContext context) where TContext : ITraverseContext
        {
            for (var i = 0; i < _lowerPoints.Count; i++)
            {
                callback(_lowerPoints[i], i, context);
                if (context != null && context._cancel)
                    break;
            }
        }

        public double _getLowerPointsLength()
        {
            return _lowerPoints.Count;
        }

        /// <summary>
        /// Exports the piece as a _PolygonShape built from the same closed outline. It returns null
        /// when neither line has usable points and uses the upper line alone when the lower line
        /// has none. Here the end check uses the usable lengths count and count2 as indices rather
        /// than the list lengths.
        /// </summary>
        public IPolygonShape _toPolygonShape()
        {

            var xy = _getUpperLine();
            var lxy = _getLowerLine();
            var _upperX = xy == null ? new List<double>() : __toArray(xy._getSegmentXs());
            var _upperY = xy == null ? new List<double>() : __toArray(xy._getSegmentYs());
            var _lowerX = lxy == null ? new List<double>() : __toArray(lxy._getSegmentXs());
            var _lowerY = lxy == null ? new List<double>() : __toArray(lxy._getSegmentYs());

            var count = System.Math.Min(_upperX.Count, _upperY.Count);
            var count2 = System.Math.Min(_lowerX.Count, _lowerY.Count);
            if (count <= 0 && count2 <= 0)
                return null;

            if (count2 < 1)
                return new _PolygonShape(__buildPoints(_upperX, _upperY));

            List<double> upperX, upperY;

            if (GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(_upperX, count - 1) == _lowerX[count2 - 1])
            {

                if (GrapeCity.DataVisualization.TypeScript.ArrayExtension.get(_upperY, count - 1) == _lowerY[count2 - 1])
                {

                    upperX = _upperX
                        .concat(_lowerX.slice(0, count2 - 1).reverse());
                    upperY = _upperY
                        .concat(_lowerY.slice(0, count2 - 1).reverse());
                }
                else
                {
                    upperX = _upperX
                        .concat(_lowerX.slice().reverse());
                    upperY = _upperY
                        .concat(_lowerY.slice().reverse());
                }
            }
            else
            {
                upperX = _upperX
                    .concat(_lowerX.slice().reverse());
                upperY = _upperY
                    .concat(_lowerY.slice().reverse());
            }

            return new _PolygonShape(__buildPoints(upperX, upperY));
        }

        /// <summary>
        /// On the first call, builds the upper line by passing this piece, the upper locations and
        /// both cross points to the builder, then returns the cached line on later calls.
        /// </summary>
        protected ISegmentedLine _getUpperLine()
        {
            if (_upperLine == null)
            {
                _upperLine = _segmentedLineBuilder._buildAreaShapeSegmentedLine(this, _upperPoints, _crossPoint1, _crossPoint2);
            }
            return _upperLine;
        }
        /// <summary>
        /// Replaces the cached line. Storing null makes the next _getUpperLine rebuild it.
        /// </summary>
        protected void _setUpperLine(ISegmentedLine value)
        {
            _upperLine = value;
        }

        /// <summary>
        /// The lower counterpart, built from the lower locations with the same cross points.
        /// </summary>
        protected ISegmentedLine _getLowerLine()
        {
            if (_lowerLine == null)
            {
                _lowerLine = _segmentedLineBuilder._buildAreaShapeSegmentedLine(this, _lowerPoints, _crossPoint1, _crossPoint2);
            }
            return _lowerLine;
        }
        protected void _setLowerLine(ISegmentedLine value)
        {
            _lowerLine = value;
        }
        #region hori trival code

        /// <summary>
        /// Joins the per-segment values into one list, keeping the whole first segment and dropping
        /// the first value of each later segment, so a value shared where one segment starts at the
        /// previous one's end appears once: [[1,2,3],[3,4]] gives [1,2,3,4].
        /// </summary>
        private List<double> __toArray(List<List<double>> segmentXs)
        {
            var result = new List<double>();
            for (var i = 0D; i < segmentXs.Count; i += 1)
            {
                if (i == 0)
                {
                    result.push(segmentXs[(int)i].toArray<double>());
                }
                else
                {
                    result.push(segmentXs[(int)i].slice(1).toArray<double>());
                }
            }
            return result;
        }

        /// <summary>
        /// Pairs x and y by index up to the length of the shorter list, so extra values in the
        /// longer list are ignored.
        /// </summary>
        private List<IPoint> __buildPoints(List<double> x, List<double> y)
        {
            var count = System.Math.Min(x.Count, y.Count);
            var result = new List<IPoint>();
            for (var i = 0; i < count; i++)
            {
                result.push(DrawingFactory.buildPoint(x[i], y[i]));
            }
            return result;
        }

        /// <summary>
        /// Returns null for a null location or one whose x or y is null or NaN, and otherwise a
        /// point at its coordinates.
        /// </summary>
        private IPoint __toPoint(IXyLocation location)
        {
            if (location != null)
            {
                var x1 = location._getX();
                var y1 = location._getY();
                if (x1 != null && y1 != null && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(x1) && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(y1))
                {
                    return DrawingFactory.buildPoint(x1.Value, y1.Value);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null unless all four points are given, and otherwise delegates to
        /// _AlgorithmUtils._getCrossPoint.
        /// </summary>
        private IPoint __getCrossPoint(IPoint p1, IPoint p2, IPoint p3, IPoint p4)
        {
            if (p1 != null && p2 != null && p3 != null && p4 != null)
            {
                return _AlgorithmUtils._getCrossPoint(p1, p2, p3, p4);
            }
            return null;
        }

        #endregion
    }
}
