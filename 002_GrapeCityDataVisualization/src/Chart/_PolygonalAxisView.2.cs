/*
 * Lays out and renders a radial chart axis whose rings are straight-edged polygons rather than
 * circles. __angles turns scale ticks into angles. Those angles drive the band returned by _shape,
 * the polygonal axis line and the corners of ring gridlines. In horizontal orientation the axis
 * runs along one ray from the inner to the outer radius, and its ring gridlines pass through the
 * other axis's angles, so _setOtherAxisView must be called before gridlines are laid out.
 * Otherwise the axis runs around the polygon, and minor ticks and minor spokes are placed on the
 * chord between the neighbouring major ticks, found with _intersect.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    public class _PolygonalAxisView : _RadialAxisView, IPolygonalAxisView
    {
        /// <summary>
        /// Partner axis whose tick angles give the corners of the polygonal ring gridlines; it
        /// stays null until _setOtherAxisView is called.
        /// </summary>
        private IAxisView _otherAxisView;

        public _PolygonalAxisView( ICoordinateSystemView coordinateSystemView, IAxisDefinition definition) 
            : base(coordinateSystemView, definition)
        {
        }

        public void _setOtherAxisView(IAxisView otherAxisView)
        {
            _otherAxisView = otherAxisView;
        }

        /// <summary>
        /// Corner angles for ring gridlines, taken from the partner axis rather than from this
        /// axis, so each ring's vertices line up with the partner's ticks.
        /// </summary>
        protected List<double> _getGridlineAngles()
        {
            return this.__angles(this._otherAxisView);
        }

        public override IShape _shape()
        {
            // ageHeight is the axis thickness and widthToStart the radial length of the rectangle
            // in the horizontal case.
            double ageHeight, widthToStart;
            // Horizontal orientation yields a rotated rectangle lying along the start-angle ray
            // and covering the span from the inner radius to the outer radius.
            if (this._orientation() == AxisOrientation.horizontal)
            {
                var startAngle = this._startAngle();
                // _innerRadius is a fraction of _radius, so the span is (1 - innerRadius) *
                // radius; with radius 100 and innerRadius 0.2 that is 80.
                widthToStart = (1 - this._innerRadius) * this._radius;
                ageHeight = this._getAxisHeight();
                // The centre sits at radius - width/2 along the ray, 100 - 40 = 60 in the example,
                // which is midway between 20 and 100. The sin/cos terms shift it sideways by half
                // the axis height, perpendicular to the ray.
                var x = this._cx + Math.cos(startAngle) * (this._radius - widthToStart / 2) + Math.sin(startAngle) * ageHeight / 2;
                var y = this._cy + Math.sin(startAngle) * (this._radius - widthToStart / 2) - Math.cos(startAngle) * ageHeight / 2;
                return new _RectangleShape(x, y, widthToStart, ageHeight, startAngle);
            }
            // With labels set to none the band is still 1 unit thick, so the shape never collapses
            // to zero height.
            double annoHeight = 1;
            if (this._labels() != AxisPosition.none)
            {
                annoHeight = Math.max(this._annoSize.width, this._annoSize.height);
            }
            var begin = this._radius;
            var end = this._radius + annoHeight;
            // Inside position moves the band so that it ends at the inner ring and grows toward
            // the centre; begin is clamped at 0 so the band cannot cross the centre.
            if (this._position() == AxisPosition.inside)
            {
                end = this._innerRadius * this._radius;
                begin = end - annoHeight;
                if (begin < 0)
                {
                    begin = 0;
                }
            }
            // The points run along the outer ring in angle order and then back along the inner
            // ring in reverse. This traces one closed outline of the band without self-crossing.
            var points = new List<IPoint>();
            var angles = this.__angles(this);
            // With two or fewer angles no band is built, and an empty polygon is returned.
            if (angles.Count > 2)
            {
                for (var index = 0; index < angles.Count; index++)
                {
                    var angle = angles[index];
                    var xEnd = Math.cos(angle) * end + this._cx;
                    var yEnd = Math.sin(angle) * end + this._cy;
                    points.push(DrawingFactory.buildPoint((double) xEnd, (double) yEnd));
                }
                for (var index = angles.Count - 1; index >= 0; index--)
                {
                    var angle = angles[index];
                    var xBegin = Math.cos(angle) * begin + this._cx;
                    var yBegin = Math.sin(angle) * begin + this._cy;
                    points.push(DrawingFactory.buildPoint((double) xBegin, (double) yBegin));
                }
            }
            return new _PolygonShape(points);
        }

        /// <summary>
        /// Converts the given axis's ticks into angles through its scale model, adding the scale
        /// minimum and maximum when they are not ticks themselves. For example, with min 0, max 10
        /// and ticks 2,4,6,8, it yields the angles for 0,2,4,6,8,10.
        /// </summary>
        public List<double> __angles(IAxisView axisView)
        {
            var ticks = axisView._scaleModel._ticks();
            // With no ticks at all the result is empty, even if minimum and maximum exist.
            if (ticks.Count <= 0)
            {
                return new List<double>();
            }
            var result = new List<double>();
            // Starting at -1 gives the loop one extra slot before the first tick, which is where
            // the minimum is prepended.
            for (var tick = -1; tick < ticks.Count; tick += 1)
            {
                double? current = null;
                if (tick == -1)
                {
                    // The minimum is added only when it differs from the first tick, so a boundary
                    // angle is not listed twice.
                    if (axisView._scaleModel._minimum != ticks[0])
                    {
                        var min = axisView._scaleModel._value(axisView._scaleModel._minimum);
                        result.push((double) min);
                    }
                }
                else
                {
                    current = axisView._scaleModel._value(ticks[tick]);
                    // Ticks whose mapped value is NaN or null are skipped, so the list can be
                    // shorter than the tick count.
                    if (!Functions.isNaN(current))
                    {
                        if (current != null)
                        {
                            result.push((double) current);
                        }
                    }
                }
                // On the last tick the maximum is appended, under the same no-duplicate rule as
                // the minimum.
                if (tick == ticks.Count - 1)
                {
                    if (axisView._scaleModel._maximum != ticks[ticks.Count - 1])
                    {
                        var max = axisView._scaleModel._value(axisView._scaleModel._maximum);
                        result.push((double) max);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Intersects the infinite lines through (start1,end1) and (start2,end2), not just the
        /// segments. The denominator is dy1*dx2 - dx1*dy2, the cross product of the two directions.
        /// </summary>
        IPoint _intersect(IPoint start1, IPoint end1, IPoint start2, IPoint end2)
        {
            var denominator = (end1.y - start1.y) * (end2.x - start2.x) - (start1.x - end1.x) * (start2.y - end2.y);
            // A zero denominator means the lines are parallel or coincident; callers get null and
            // must handle it.
            if (denominator == 0)
            {
                return null;
            }
            var x = ((end1.x - start1.x) * (end2.x - start2.x) * (start2.y - start1.y) + (end1.y - start1.y) * (end2.x - start2.x) * start1.x - (end2.y - start2.y) * (end1.x - start1.x) * start2.x) / denominator;
            var y = -((end1.y - start1.y) * (end2.y - start2.y) * (start2.x - start1.x) + (end1.x - start1.x) * (end2.y - start2.y) * start1.y - (end2.x - start2.x) * (end1.y - start1.y) * start2.y) / denominator;
            return DrawingFactory.buildPoint(x, y);
        }

        protected override void _layoutMinorTickViews()
        {
            // A single angle despite its name; it is passed as the tick direction for the
            // horizontal case.
            var angles = this._calStartAngle();
            var majorTickStyle = this._buildTickStyle(false);
            var minorTickLength = this._minorTickSize();

            var vertical = this._orientation() == AxisOrientation.horizontal;

            var scale = this._scaleModel._scale;

            var majorTicks = scale._getMajorTicks();
            var minorTicks = scale._getMinorTicks();
            var minorTickViews = this._minorTickViews();

            //calculate offset
            var offset = this._getRadiusOffset();
            
            // This flag is true for the outside position. It chooses which side of the axis line
            // the minor tick is offset toward and how its two lengths are split.
            var isInside = this._position() == AxisPosition.outside;
            for (var index = 0; index < minorTicks.Count; ++index)
            {
                var value = minorTicks[index];
                // Minor ticks that coincide with a major tick are skipped so the two are not drawn
                // on top of each other.
                if (majorTicks.indexOf(value) >= 0) continue;
                // The radius offset applies only in horizontal orientation, where values are
                // distances along the ray; otherwise values are angles and are left unshifted.
                var axisValue = this._scaleModel._value(new double?(value + (vertical ? offset : 0)));
                if (axisValue == null || Functions.isNaN(axisValue))
                {
                    continue;
                }
                var lineView = this._buildMinorTickLine( vertical, (double) axisValue, this._cx, this._cy, this._radius,
                    angles, minorTickLength,  this._getTickHeightBelowAxis(this._minorTicks(), this._minorTickSize()),
                    this._calAxisLineWidth(this._minorTicks()), this._calTickAxisRadius(this._calAxisLineWidth(_minorTicks())), 
                    majorTicks, minorTicks, index, isInside);
                // The builder returns null for ticks that are out of range or whose position
                // cannot be resolved, and such ticks are dropped.
                if (lineView == null)
                {
                    continue;
                }
                var tickView = this._createTickView(value, lineView, majorTickStyle);
                minorTickViews.push(tickView);
            }
        }

        /// <summary>
        /// Horizontal ticks sit at distance value along the fixed angle. Otherwise, tick values are
        /// angles, and the tick is placed on the chord joining the two nearest major ticks so that
        /// it lies on the polygon edge.
        /// </summary>
        _RotatedLine _buildMinorTickLine(bool horizontal, double value, double cx, double cy, double radius, double angle, double tickLength, double heightBelowAxis, double axisLineWidth, double tickRadius, List<double> majorTicks, List<double> minorTicks, int index, bool isInside)
        {
            if (horizontal)
            {
                // Values more than 48 units below zero or more than 48 beyond the radius are
                // treated as out of view and produce no tick.
                if (value < 0 && Math.abs(value) > 48)
                {
                    return null;
                }
                if (value - radius > 48)
                {
                    return null;
                }
                // The foot is moved perpendicular to the ray by the axis line width, to one side
                // or the other depending on isInside.
                var newX = (Math.cos(angle) * value + cx) +
                           Math.sin(angle) * axisLineWidth * (isInside ? 1 : -1);
                var newY = (Math.sin(angle) * value + cy) -
                           Math.cos(angle) * axisLineWidth * (isInside ? 1 : -1);
                // The two length arguments swap order with isInside, so heightBelowAxis lands on
                // the side facing the axis line.
                if (isInside)
                {
                    return new _RotatedLine(newX, newY, tickLength - heightBelowAxis, heightBelowAxis, angle);
                }
                return new _RotatedLine(newX, newY, heightBelowAxis, tickLength - heightBelowAxis, angle);
            }
            // curIndex starts one step back and walks back to the nearest major tick, stopping at
            // 0 even if that is not a major tick. nextIndex walks forward the same way and can end
            // one past the last element.
            var curIndex = index > 0 ? index - 1 : 0;
            var nextIndex = index < minorTicks.Count - 1 ? index + 1 : minorTicks.Count - 1;
            for (; curIndex > 0; )
            {
                if (majorTicks.indexOf(minorTicks[curIndex]) < 0)
                {
                    curIndex -= 1;
                    continue;
                }
                break;
            }
            for (; nextIndex < minorTicks.Count; )
            {
                if (majorTicks.indexOf(minorTicks[nextIndex]) < 0)
                {
                    nextIndex += 1;
                    continue;
                }
                break;
            }
            double? beginAngle = null;
            double? endAngle = null;
            // The bounds checks leave endAngle null when the forward walk found no major tick.
            if (curIndex >= 0 && curIndex < minorTicks.Count)
            {
                beginAngle = minorTicks[curIndex];
            }
            if (nextIndex >= 0 && nextIndex < minorTicks.Count)
            {
                endAngle = minorTicks[nextIndex];
            }
            var beginAngleValue = this._scaleModel._value(beginAngle);
            var endAngleValue = this._scaleModel._value(endAngle);
            // r1 and r2 are the neighbouring major tick positions on the tick-radius ring; the
            // chord between them is one polygon edge.
            var r1X = cx + Math.cos(beginAngleValue) * tickRadius;
            var r1Y = cy + Math.sin(beginAngleValue) * tickRadius;
            var r2X = cx + Math.cos(endAngleValue) * tickRadius;
            var r2Y = cy + Math.sin(endAngleValue) * tickRadius;
            var r1 = DrawingFactory.buildPoint(r1X, r1Y);
            var r2 = DrawingFactory.buildPoint(r2X, r2Y);
            // The polygon edge is intersected with the line from the tick's point on the ring to
            // the centre, which places the tick on the straight edge. When both ends coincide,
            // that single point is used.
            var fromPoint = r1.equalsWith(r2) ? r1 : this._intersect(r1, r2, DrawingFactory.buildPoint(cx + Math.cos(value) * tickRadius, cy + Math.sin(value) * tickRadius), DrawingFactory.buildPoint(cx, cy));
            if (fromPoint != null)
            {
                if (isInside)
                {
                    // Rotating by value - PI/2 turns the tick perpendicular to the radius at that
                    // angle; a parallel intersection leads to the null return below.
                    return new _RotatedLine(fromPoint.x, fromPoint.y, heightBelowAxis, tickLength - heightBelowAxis, value - Math.PI / 2);
                }
                return new _RotatedLine(fromPoint.x, fromPoint.y, tickLength - heightBelowAxis, heightBelowAxis, value - Math.PI / 2);
            }
            return null;
        }

        protected override void _layoutMajorGridLineViews()
        {
            // The origin angle overrides the start angle when one is set; it fixes the ray used in
            // the horizontal case.
            var originAngle = this._startAngle();
            if (this._getOriginAngle() != null)
            {
                originAngle = (double)this._getOriginAngle();
            }
            var horizontal = this._orientation() == AxisOrientation.horizontal;

            if (this._majorGrid() == false)
            {
                return;
            }

            var majorTicks = this._scaleModel._scale._getMajorTicks();
            
            //calculate offset
            var offset = this._getRadiusOffset();

            var radius = this._radius;
            var innerRadius = this._innerRadius;
            var xCenter = this._cx;
            var yCenter = this._cy;

            foreach (var value in majorTicks)
            {
                // As for ticks, the radius offset shifts values only in horizontal orientation.
                var axisValue = this._scaleModel._value(new double?(value + (horizontal ? offset : 0)));
                if (axisValue == null || Functions.isNaN(axisValue))
                {
                    continue;
                }
                if (horizontal)
                {
                    var axisLabelValue = (double) axisValue;
                    // Gridlines whose distance is more than 48 units below zero or beyond the
                    // radius are skipped, matching the minor tick cut-off.
                    if (axisLabelValue < 0)
                    {
                        if (Math.abs(axisLabelValue) > 48)
                        {
                            continue;
                        }
                    }
                    if (axisLabelValue - radius > 48)
                    {
                        continue;
                    }
                    var x1 = Math.cos(originAngle) * axisLabelValue + xCenter;
                    var y1 = Math.sin(originAngle) * axisLabelValue + yCenter;
                    // This distance always equals the absolute value of axisLabelValue, since cos²
                    // + sin² = 1. The origin angle therefore does not change the ring size.
                    var distance = Math.sqrt(Math.pow(x1 - xCenter, 2) + Math.pow(y1 - yCenter, 2));
                    var angles = this._getGridlineAngles();
                    var collection = this._majorGridLineViews();
                    // Each major tick gets a polygon ring of that size whose corners come from the
                    // partner axis's angles.
                    var line = new _PolygonalGridLineView(this, value, true, DrawingFactory.buildPoint(xCenter, yCenter), distance, angles);
                    collection.push(line);
                }
                else
                {
                    var leftValue = axisValue;
                    // The sin/cos of angle - PI/2 reduce to cos/sin of the angle, so this is a
                    // spoke along the tick angle from the outer radius in to innerRadius * radius.
                    var x01 = xCenter - Math.sin(leftValue - Math.PI / 2) * radius;
                    var y01 = yCenter + Math.cos(leftValue - Math.PI / 2) * radius;
                    var x02 = xCenter - Math.sin(leftValue - Math.PI / 2) * innerRadius * radius;
                    var y02 = yCenter + Math.cos(leftValue - Math.PI / 2) * innerRadius * radius;
                    var majorGridLine = new _LineGridLineView(this, value, true, DrawingFactory.buildPoint(x01, y01), DrawingFactory.buildPoint(x02, y02));
                    var collection = this._majorGridLineViews();
                    collection.push(majorGridLine);
                }
            }
        }

        protected override void _layoutMinorGridLineViews()
        {
            var originAngle = this._startAngle();
            if (this._getOriginAngle() != null)
            {
                originAngle = (double)this._getOriginAngle();
            }
            var horizontal = this._orientation() == AxisOrientation.horizontal;

            if (this._minorGrid() == false)
            {
                return;
            }

            var majorTicks = this._scaleModel._scale._getMajorTicks();
            var minorTicks = this._scaleModel._scale._getMinorTicks();


            //calculate offset
            var offset = this._getRadiusOffset();

            var radius = this._radius;
            var innerRadius = this._innerRadius;

            var xCenter = this._cx;
            var yCenter = this._cy;

            // Minor gridlines follow the same two shapes as the major ones. Ticks shared with a
            // major tick, and null or NaN values, are skipped.
            for (var index = 0; index < minorTicks.Count; index++)
            {
                var value = minorTicks[index];
                if (majorTicks.indexOf(value) >= 0) continue;
                var axisValue = this._scaleModel._value(new double?(value + (horizontal ? offset : 0)));
                if (axisValue == null || Functions.isNaN(axisValue))
                {
                    continue;
                }

                IGridLineView line;
                if (horizontal)
                {
                    var axisLabelValue = (double) axisValue;
                    if (axisLabelValue < 0)
                    {
                        if (Math.abs(axisLabelValue) > 48)
                        {
                            continue;
                        }
                    }
                    if (axisLabelValue - radius > 48)
                    {
                        continue;
                    }
                    var x1 = Math.cos(originAngle) * axisLabelValue + xCenter;
                    var y1 = Math.sin(originAngle) * axisLabelValue + yCenter;
                    var distance = Math.sqrt(Math.pow(x1 - xCenter, 2) + Math.pow(y1 - yCenter, 2));
                    var angles = this._getGridlineAngles();
                    var minorGridLineView = new _PolygonalGridLineView(this, value, false, DrawingFactory.buildPoint(xCenter, yCenter), distance, angles);
                    var collection = this._minorGridLineViews();
                    collection.push(minorGridLineView);
                }
                else
                {
                    // As in _buildMinorTickLine, the search looks back and forward for the nearest
                    // major ticks, whose chord is the polygon edge this spoke must end on.
                    var beginIndex = index > 0 ? index - 1 : 0;
                    var endIndex = index >= minorTicks.Count - 1
                        ? minorTicks.Count - 1
                        : index + 1;
                    for (; beginIndex > 0; )
                    {
                        if (majorTicks.indexOf(minorTicks[beginIndex]) < 0)
                        {
                            beginIndex -= 1;
                            continue;
                        }
                        break;
                    }
                    for (; endIndex < minorTicks.Count; )
                    {
                        if (majorTicks.indexOf(minorTicks[endIndex]) < 0)
                        {
                            endIndex += 1;
                            continue;
                        }
                        break;
                    }
                    var beginValue = minorTicks[beginIndex];
                    var endValue = ArrayExtension.get(minorTicks, endIndex);
                    var beginAngle = (double) this._scaleModel._value(beginValue);
                    var endAngle = (double) this._scaleModel._value(endValue);
                    var tickAngle = (double) axisValue;
                    var rx = xCenter + Math.cos(tickAngle) * radius;
                    var ry = yCenter + Math.sin(tickAngle) * radius;
                    // r1–r2 is the polygon edge on the outer ring and r3–r4 the matching edge on
                    // the inner ring.
                    var r1 = DrawingFactory.buildPoint(xCenter + Math.cos(beginAngle) * radius,
                        yCenter + Math.sin(beginAngle) * radius);
                    var r2 = DrawingFactory.buildPoint(xCenter + Math.cos(endAngle) * radius,
                        yCenter + Math.sin(endAngle) * radius);
                    var r3 = DrawingFactory.buildPoint(
                        xCenter + Math.cos(beginAngle) * innerRadius * radius,
                        yCenter + Math.sin(beginAngle) * innerRadius * radius);
                    var r4 = DrawingFactory.buildPoint(
                        xCenter + Math.cos(endAngle) * innerRadius * radius,
                        yCenter + Math.sin(endAngle) * innerRadius * radius);
                    var r01 = DrawingFactory.buildPoint(rx, ry);
                    var r02 = DrawingFactory.buildPoint(xCenter, yCenter);

                    // Both ends of the spoke are found by intersecting the line from the tick
                    // point to the centre with each edge. When an edge's ends coincide, that point
                    // is used instead.
                    var fromPoint = r1.equalsWith(r2) ? r1 : this._intersect(r1, r2, r01, r02);
                    var toPoint = r3.equalsWith(r4) ? r3 : this._intersect(r3, r4, r01, r02);
                    line = new _LineGridLineView(this, value, false, fromPoint, toPoint);
                    var collection = this._minorGridLineViews();
                    collection.push(line);
                }
            }
        }

        protected override void _renderAxisLine(IRender render, IRenderContext context)
        {
            // Nothing is drawn in the label pass, when the axis line is off, or when the position
            // is none.
            if (context._renderLabel || !this._axisLine() || this._position() == AxisPosition.none)
            {
                return;
            }
            var angle = this._startAngle();
            // This outer transform is paired with the second restoreTransform at the end of each
            // branch, keeping the render state stack balanced.
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, this._titleStyle());
            var axisLineWidth = this._getAxisLineWidth();
            double x1;
            double y1;

            // Horizontal orientation draws one straight segment from the inner to the outer radius
            // along the origin or start angle. It is shifted sideways by half the line width so
            // the stroke sits on one side of the ray.
            if (this._orientation() == AxisOrientation.horizontal)
            {
                if (this._getOriginAngle() != null)
                {
                    angle = (double) this._getOriginAngle();
                }
                x1 = this._cx + Math.sin(angle) * axisLineWidth / 2 + Math.cos(angle) * this._radius;
                y1 = this._cy - Math.cos(angle) * axisLineWidth / 2 + Math.sin(angle) * this._radius;
                render.beginTransform();
                _StyleUtility._clearStyle(render);
                _StyleUtility._applyStyle(render, this._defaultLineStyle());
                this._applyStyle(render);
                _OptionUtility._applyLineStyleFromStyleOption(render, this._lineStyle());
                var x0 = this._cx + Math.sin(angle) * axisLineWidth / 2 + Math.cos(angle) * this._innerRadius * this._radius;
                var y0 = this._cy - Math.cos(angle) * axisLineWidth / 2 + Math.sin(angle) * this._innerRadius * this._radius;
                render.drawLine(x0, y0, x1, y1);
                render.restoreTransform();
                render.restoreTransform();
                return;
            }
            render.beginTransform();
            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, this._defaultLineStyle());
            this._applyStyle(render);
            _OptionUtility._applyLineStyleFromStyleOption(render, this._lineStyle());
            // Inside position draws the polygon just inside the inner ring, half a line width in
            // and clamped at 0. Outside position draws it half a line width beyond the outer
            // radius.
            if (this._position() == AxisPosition.inside)
            {
                var distance = this._radius * this._innerRadius - axisLineWidth / 2;
                if (distance < 0)
                {
                    distance = 0;
                }
                x1 = distance;
            }
            else
            {
                x1 = this._radius + axisLineWidth / 2;
            }

            var radius = x1;
            // A configured origin radius replaces the computed distance but keeps the half-width
            // offset.
            if (this._getOriginRadius() != null)
            {
                radius = (double)this._getOriginRadius() + axisLineWidth / 2;
            }
            // Vertices come from this axis's own tick angles, including the minimum and maximum
            // added by __angles.
            var angles = this.__angles(this);
            var polyLine = new _Polyline(new List<double>(), new List<double>());
            if (angles != null)
            {
                for (var index = 0; index < angles.Count; index++)
                {
                    var angle1 = angles[index];
                    var xOffset = Math.cos(angle1) * radius + this._cx;
                    var yOffset = Math.sin(angle1) * radius + this._cy;

                    polyLine._xs.push(xOffset);
                    polyLine._ys.push(yOffset);
                }
            }
            // Fill is cleared while the vertex list is drawn so the polygon outline is not filled,
            // and the previous fill is restored afterwards.
            var oldStyleFill = render.fill;
            _StyleUtility._applyFill(render, _CssColor._none());
            render.drawLines(polyLine._xs, polyLine._ys, null);
            _StyleUtility._applyFill(render, oldStyleFill);
            render.restoreTransform();
            render.restoreTransform();
        }
    }
}
