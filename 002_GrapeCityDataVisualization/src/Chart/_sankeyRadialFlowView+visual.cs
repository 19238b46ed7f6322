/*
 * Draws a radial Sankey flow as a closed band and tests whether a point lies inside it.
 * _createPath builds the band from four corner polar values that the other part of the class
 * derives from start, end and curve width: an arc on the source circle, a cubic curve to the
 * target, an arc on the target circle, and a cubic curve back. Drawing, hit testing and the layout
 * bounds all use this path. _contains casts a horizontal ray to the right of the point, counts its
 * crossings with the two arcs and the two curves, and treats an odd count as inside. Each entry
 * point first checks that layout has set start, end and width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public partial class _SankeyRadialFlowView<TOwnerView> : _BaseSankeyFlowView<ISankeyRadialPlotDefinition, TOwnerView, ISankeyFlowData>, ISankeyRadialFlowView
        where TOwnerView : class, IRadialSankeyPlotView, IWithDefinition<ISankeyRadialPlotDefinition>
    { 

        public void _drawShape(IRender render, IRenderContext context)
        {
            // Nothing is drawn until layout has produced start, end and curve width.
            if (!(this.__isCoordinateValuesValid()))
            {
                return;
            }
            // The transform is opened before the style is applied and restored after the path, so
            // the style set here is undone after this flow is drawn.
            render.beginTransform();
            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, this._getStyle(context));
            this.__drawShape(render);
            render.restoreTransform();
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // _getGraphicsShape returns this view, so drawing always passes through _drawShape and
            // its validity check.
            this._getGraphicsShape()._drawShape(render, context);
        }

        private void __drawShape(IRender render)
        {
            IPolarCoordinateValue sourceStart = this._getSourceStartCoordinateValue();
            IPolarCoordinateValue targetStart = this._getTargetStartCoordinateValue();
            IPolarCoordinateValue targetEnd = this._getTargetEndCoordinateValue();
            IPolarCoordinateValue sourceEnd = this._getSourceEndCoordinateValue();
            // Winding is used when either pair of corners differs between source and target;
            // Normal is used only when both pairs coincide.
            PathFillType fillRule = !(sourceStart.equalsWith(targetStart)) || !(sourceEnd.equalsWith(targetEnd)) ? PathFillType.Winding : PathFillType.Normal;
            // The corners are passed in _createPath's parameter order (source start, source end,
            // target start, target end), which differs from the order in which they are fetched
            // above.
            render.drawPath(this._createPath(this._sankeyPlotView(), sourceStart, sourceEnd, targetStart, targetEnd), fillRule, LineCap.Butt, LineJoin.Miter, null, null);
        }

        public override Boolean _contains(Double x, Double y)
        {
            if (!(this.__isCoordinateValuesValid()))
            {
                return false;
            }
            IPolarCoordinateValue start = this._getStart(); IRadialSankeyPlotView plotView = this._sankeyPlotView();
            // Despite its name, this value is the flow's angular width in radians, not a length.
            Double startRadius = (Double)(this._getCurveWidthInRadian());
            // Ray crossings with the source circle: the horizontal line at y meets that circle at
            // up to two x positions, and only those inside the flow's angular span count as edges.
            List<Double> beforeSourceNodeIntersections = this.__getIntersectionsOfRadialPolygon(plotView._getSankeyRadialCoordinateSystemView()._getCenter(), start._radius, y);
            // If the line misses the source circle, the point is reported as outside.
            if (beforeSourceNodeIntersections.Count == 0)
            {
                return false;
            }
            Double _startFlowRadius = _Utility._toNonNullNumber(startRadius, 0);
            Int32 intersectionCount = 0;
            foreach (Double xIntersection in beforeSourceNodeIntersections)
            {
                // Only crossings to the right of the point count, which makes this a rightward ray
                // cast.
                if (xIntersection > x && this.__isPointInside(plotView._getSankeyRadialCoordinateSystemView(), DrawingFactory.buildPoint(xIntersection, y), start._radian, _startFlowRadius))
                {
                    intersectionCount += 1;
                }
            }
            IPolarCoordinateValue end = this._getEnd(); Double endRadius = this._getCurveWidthInRadian().Value;
            List<Double> afterTargetNodeIntersections = this.__getIntersectionsOfRadialPolygon(plotView._getSankeyRadialCoordinateSystemView()._getCenter(), end._radius, y);
            if (afterTargetNodeIntersections.Count == 0) {
                return false;
            }
            foreach (Double xIntersection in afterTargetNodeIntersections) {
                if (xIntersection > x && this.__isPointInside(plotView._getSankeyRadialCoordinateSystemView(), DrawingFactory.buildPoint(xIntersection, y), end._radian, endRadius)) {
                    intersectionCount += 1;
                }
            }
            // The indexes below depend on _createPath's fixed command order: 0 move, 1 source arc,
            // 2 curve to target, 3 target arc, 4 curve back to the start.
            List<IPathCommand> commands = this._createPath(plotView, this._getSourceStartCoordinateValue(), this._getSourceEndCoordinateValue(), this._getTargetStartCoordinateValue(), this._getTargetEndCoordinateValue()).commands;
            ISvgArcPathCommand sourceArc = commands[1] as ISvgArcPathCommand;
            ICurveToPathCommand sourceCurve = commands[2] as ICurveToPathCommand;
            ISvgArcPathCommand targetArc = commands[3] as ISvgArcPathCommand;
            ICurveToPathCommand targetCurve = commands[4] as ICurveToPathCommand;
            Boolean isIntersectionCountCorrect = true;
            // When start equals end, both arc loops above count the same crossings. The source
            // curve is then skipped, and the total is halved before the parity check.
            if (!start.equalsWith(end))
            {
                intersectionCount += this.__computeDistance(sourceArc.x, sourceArc.y, sourceCurve.cpx1, sourceCurve.cpy1, sourceCurve.cpx2, sourceCurve.cpy2, sourceCurve.x, sourceCurve.y, x, y);
            }
            else {
                isIntersectionCountCorrect = false;
            }
            intersectionCount += this.__computeDistance(targetArc.x, targetArc.y, targetCurve.cpx1, targetCurve.cpy1, targetCurve.cpx2, targetCurve.cpy2, targetCurve.x, targetCurve.y, x, y);
            if (!isIntersectionCountCorrect) {
                intersectionCount /= 2;
            }
            // Odd crossing count means inside; for example, 3 crossings give true, and 4 crossings
            // give false.
            return intersectionCount % 2 == 1;
        }
        /// <summary>
        /// Normalises an angle into [0, 2π); for example, -π/2 becomes 3π/2.
        /// </summary>
        private Double __limitPolarRadian(Double value) {
            value = value % (Math.PI * 2);
            if (value < 0) {
                value += Math.PI * 2;
            }
            return value;
        }
        /// <summary>
        /// Returns the x positions where the horizontal line at y crosses the circle of radius size
        /// around center. Example: center (0,0), size 5, y 3 gives squareD 16, so [4, -4]. A
        /// tangent line returns the same x twice, and a miss returns an empty list.
        /// </summary>
        private List<Double> __getIntersectionsOfRadialPolygon(IPoint center, Double size, Double y) {
            Double squareD = size * size - (y - center.y) * (y - center.y);
            if (squareD < 0)
            {
                return new List<Double>();
            }
            Double length = Math.Sqrt(squareD);
            return new List<Double> { center.x + length, center.x - length };
        }
        /// <summary>
        /// Checks whether the point's polar angle lies strictly inside targetRadian ± width/2. When
        /// the span wraps past zero, the lower bound ends up above the upper one and the test
        /// becomes an OR. Example: radian 0.1, width 0.4 gives bounds 2π-0.1 and 0.3, so an angle
        /// of 6.25 is inside. Equal bounds give false.
        /// </summary>
        private Boolean __isPointInside(IPolarCoordinateSystemView coordinate, IPoint toTestPoint, Double targetRadian, Double targetWidthOnPI) {
            IPolarCoordinateValue toTestPointRadian = coordinate._toPolar(toTestPoint);
            Double endNodePositionRadian = this.__limitPolarRadian(targetRadian - targetWidthOnPI / 2);
            Double startNodePositionRadian = this.__limitPolarRadian(targetRadian + targetWidthOnPI / 2);
            Double toTestPointRadianValue = this.__limitPolarRadian(toTestPointRadian._radian);
            if (endNodePositionRadian < startNodePositionRadian)
            {
                if (endNodePositionRadian < toTestPointRadianValue && toTestPointRadianValue < startNodePositionRadian)
                {
                    return true;
                }
            }
            else {
                if (endNodePositionRadian > startNodePositionRadian)
                {
                    if (endNodePositionRadian < toTestPointRadianValue || toTestPointRadianValue < startNodePositionRadian)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Counts how many of the cubic Bézier's crossings with the horizontal line y = j lie to
        /// the right of x = i. It does this by solving for the curve parameters where y equals j
        /// and then evaluating x at each of them.
        /// </summary>
        private Int32 __computeDistance(Double x1, Double y1, Double x2, Double y2, Double x3, Double y3, Double x4, Double y4, Double i, Double j)
        {
            System.Collections.Generic.List<Double> xList = new List<Double>();
            _CurveUtility._cubicRootAt(y1, y2, y3, y4, j, xList);
            return xList.Select((Double a) => _CurveUtility._cubicAt(x1, x2, x3, x4, a)).Where((Double b) => b > i).Count();
        }
        /// <summary>
        /// Returns a copy whose radius is reduced by the ratio, that is radius × (1 − ratio);
        /// radius 100 with ratio 0.25 gives 75. The input value is left unchanged.
        /// </summary>
        private IPolarCoordinateValue __enlargePolarCoordinateValue(IPolarCoordinateValue value, Double ratio) {
            IPolarCoordinateValue result = value.clone();
            result._radius -= (result._radius * ratio);
            return result;
        }

        /// <summary>
        /// Folds any angle into the angular distance [0, π]. It first wraps recursively into [0,
        /// 2π), then mirrors values above π. Example: 3π/2 gives π/2, and -π/2 wraps to 3π/2 and
        /// then gives π/2.
        /// </summary>
        private Double __limitDegreeOfPI(Double value)
        {
            if (value >= Math.PI * 2)
            {
                return this.__limitDegreeOfPI(value - Math.PI * 2);
            }
            else if (value < 0)
            {
                return this.__limitDegreeOfPI(value + Math.PI * 2);
            }
            else if (value > Math.PI)
            {
                return Math.PI * 2 - value;
            }
            else
            {
                return value;
            }
        }

        private IPath _createPath(IRadialSankeyPlotView plotView, IPolarCoordinateValue sourceStart, IPolarCoordinateValue sourceEnd, IPolarCoordinateValue targetStart, IPolarCoordinateValue targetEnd) {
            IPathCommandBuilder commandBuilder = _PathCommandBuilder._defaultPathCommandBuilder;
            List<IPathCommand> commands = new List<IPathCommand>();
            // The configured sweep is in degrees; the ratios below compare angular gaps against it
            // in radians.
            Double degreeOfSweep = _Utility._degreeToRadian(plotView._getSankeyRadialPlotDefinition()._plotConfigOption.sweep);
            ISankeyRadialCoordinateSystemView coordinateSystem = plotView._getSankeyRadialCoordinateSystemView();
            IPoint point1 = coordinateSystem._toPoint(sourceStart);
            IPoint point2 = coordinateSystem._toPoint(sourceEnd);
            IPoint point3 = coordinateSystem._toPoint(targetStart);
            IPoint point4 = coordinateSystem._toPoint(targetEnd);
            // Angular gap between the band's outer corners, source start and target end; the next
            // line measures the gap between the inner corners.
            Double targetDegreeOfPI = targetEnd._radian >= sourceStart._radian ? targetEnd._radian - sourceStart._radian : sourceStart._radian - targetEnd._radian;
            Double sourceDegreeOfPI = targetStart._radian >= sourceEnd._radian ? targetStart._radian - sourceEnd._radian : sourceEnd._radian - targetStart._radian;
            // Ratio of the folded gap to the sweep, 0 when the sweep is 0. With a 360° sweep, a
            // gap of π gives 0.5, so the control points below sit at half the corner radius. Wider
            // gaps pull the curve closer to the center.
            Double curveRatioOfsourceStart = degreeOfSweep == 0 ? 0 : this.__limitDegreeOfPI(targetDegreeOfPI) / degreeOfSweep;
            Double curveRatioOfsourceEnd = degreeOfSweep == 0 ? 0 : this.__limitDegreeOfPI(sourceDegreeOfPI) / degreeOfSweep;
            // Curve control points are the corners pulled inward by their ratio. Each curve uses
            // the ratio of the corner pair it connects.
            IPolarCoordinateValue sourceEndAppendValue = this.__enlargePolarCoordinateValue(sourceEnd, curveRatioOfsourceEnd);
            IPolarCoordinateValue sourceStartAppendValue = this.__enlargePolarCoordinateValue(sourceStart, curveRatioOfsourceStart);
            IPolarCoordinateValue targetEndAppendValue = this.__enlargePolarCoordinateValue(targetEnd, curveRatioOfsourceStart);
            IPolarCoordinateValue targetStartAppendValue = this.__enlargePolarCoordinateValue(targetStart, curveRatioOfsourceEnd);
            IPoint point5 = coordinateSystem._toPoint(sourceEndAppendValue);
            IPoint point6 = coordinateSystem._toPoint(sourceStartAppendValue);
            IPoint point7 = coordinateSystem._toPoint(targetEndAppendValue);
            IPoint point8 = coordinateSystem._toPoint(targetStartAppendValue);
            // Changing the number or order of these commands breaks _contains, which reads
            // commands 1 to 4 by index.
            commands.Add(commandBuilder._buildMoveToPathCommand(point1.x, point1.y, false, 0, 0));
            // Arc along the source circle from source start to source end, with sweep flag 1.
            commands.Add(commandBuilder._buildSvgArcToPathCommand(sourceStart._radius, sourceEnd._radius, 0, 0, 1, point2.x, point2.y, false, 0, 0));
            // Cubic curve from source end to target start, shaped by the pulled-in source end and
            // target start.
            commands.Add(commandBuilder._buildCurveToPathCommand(point5.x, point5.y, point8.x, point8.y, point3.x, point3.y, false, 0, 0));
            commands.Add(commandBuilder._buildSvgArcToPathCommand(targetStart._radius, targetEnd._radius, 0, 0, 1, point4.x, point4.y, false, 0, 0));
            // Cubic curve from target end back to source start, closing the band.
            commands.Add(commandBuilder._buildCurveToPathCommand(point7.x, point7.y, point6.x, point6.y, point1.x, point1.y, false, 0, 0));
            commands.Add(commandBuilder._buildClosePathCommand());
            return _PathBuilder._defaultPathBuilder._buildPath(commands);
        }
    }
}
