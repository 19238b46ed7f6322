/*
 * Lays out and draws one axis of a polygonal radial chart, whose rings are polygons with corners
 * at tick angles instead of circles. Orientation decides the mapping: in horizontal orientation a
 * scale value becomes a distance from the centre along the start angle, otherwise it becomes an
 * angle around the centre. __angles turns an axis's ticks into corner angles. The hit-test shape
 * and the outline use this axis's own angles, while the polygonal grid rings of a horizontal axis
 * take theirs from the other axis, which _setOtherAxisView must supply first. Minor ticks and
 * minor spokes of an angular axis sit on polygon edges found with _getCrossPoint.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart{
    /// <summary>
    /// Overrides the tick, grid line, shape and axis line layout of _RadialAxisView so that rings
    /// and outlines follow straight edges between tick angles.
    /// </summary>
    public class _PolygonalAxisView : _RadialAxisView, IPolygonalAxisView, IRadialAxisView, IAxisView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView, IAxisDimensionListModel, IAxisModel, ITickValueModelBuilder, IWithLabelViewTraversal{
        #region PolygonalAxis.ts
        /// <summary>
        /// Axis whose ticks give the corner angles of this axis's polygonal grid rings; it stays
        /// null until _setOtherAxisView is called.
        /// </summary>
        private IAxisView _otherAxisView;
        public _PolygonalAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition definition) : base(coordinateSystemView, definition) {
        }
        /// <summary>
        /// Must be set before horizontal grid lines are laid out, because _getGridlineAngles reads
        /// this field.
        /// </summary>
        public void _setOtherAxisView  (IAxisView otherAxisView) {
            this._otherAxisView = otherAxisView;
        }
        /// <summary>
        /// The rings take their corners from the other axis, not this one, so a horizontal axis's
        /// rings line up with the angular axis's ticks.
        /// </summary>
        protected List<double> _getGridlineAngles() {
            return this.__angles(this._otherAxisView);
        }
        /// <summary>
        /// Hit-test shape. In horizontal orientation it is a rectangle along the start angle covering
        /// the ring from _innerRadius * _radius to _radius. For example, radius 100 and
        /// _innerRadius 0.2 give width 80, centred 60 from the centre and shifted sideways by half
        /// the axis height.
        /// </summary>
        public override IShape _shape() {
            double width;
            double length;
            if (this._orientation() == Orientation.Horizontal) {
                // The rectangle is centred halfway along the ring at the start angle: the cos/sin
                // terms move out to _radius - width / 2, and the sin/-cos terms move it sideways
                // by half the axis height.
                double startAngle = this._startAngle();
                width = (1 - this._innerRadius) * this._radius;
                length = this._getAxisHeight();
                double x = this._cx + Math.cos(startAngle) * (this._radius - width / 2) + Math.sin(startAngle) * length / 2;
                double y = this._cy + Math.sin(startAngle) * (this._radius - width / 2) - Math.cos(startAngle) * length / 2;
                return new _RectangleShape(x, y, width, length, startAngle);
            }
            double extent = 1;
            var labelStyle = this._labels();
            if (labelStyle != AxisPosition.None) {
                // The band depth is the diagonal of the _annoSize box, so a label of any rotation
                // fits; with labels set to None the band is only 1 unit deep.
                extent = Math.sqrt(this._annoSize.width * this._annoSize.width + this._annoSize.height * this._annoSize.height);
            }
            // For an outside position the band runs from _radius out to _radius + extent. For
            // Far it runs from _innerRadius * _radius inward by extent, clamped at the centre.
            double radius = this._radius;
            double innerRadius = this._radius + extent;
            if (this._position() == AxisPosition.Far) {
                innerRadius = this._innerRadius * this._radius;
                radius = innerRadius - extent;
                if (radius < 0) {
                    radius = 0;
                }
            }
            List<IPoint> points = new List<IPoint>();
            // Corners come from this axis's own ticks, unlike the grid rings, which use the other
            // axis.
            List<double> angles = this.__angles(this);
            // Two or fewer angles cannot enclose an area, so the polygon is left with no points.
            if (angles.Count > 2) {
                // Corners are walked forward on the innerRadius ring and then backward on the
                // radius ring, so the points trace one closed band without crossing; angles a0,
                // a1, a2 give inner a0, a1, a2 then outer a2, a1, a0.
                for (int i = 0; i < angles.Count; i++) {
                    double angle = angles[i];
                    double x = Math.cos(angle) * innerRadius + this._cx;
                    double y = Math.sin(angle) * innerRadius + this._cy;
                    points.Add(DrawingFactory.buildPoint(x, y));
                }
                for (int i = angles.Count - 1; i >= 0; i--) {
                    double angle = angles[i];
                    double x = Math.cos(angle) * radius + this._cx;
                    double y = Math.sin(angle) * radius + this._cy;
                    points.Add(DrawingFactory.buildPoint(x, y));
                }
            }
            return new _PolygonShape(points);
        }
        /// <summary>
        /// Maps the given axis's ticks to angles with that axis's scale. When the minimum differs
        /// from the first tick, or the maximum from the last, its angle is added at the front or
        /// end so the polygon spans the whole range. Ticks mapping to null or NaN are dropped. With
        /// no ticks the result is empty even though a minimum and maximum exist. For example, ticks
        /// 10, 20, 30 on a range 0 to 30 give the angles of 0, 10, 20 and 30.
        /// </summary>
        public List<double> __angles(IAxisView axisView) {
            List<double> angles = axisView._scaleModel._ticks();
            if (angles.Count <= 0) {
                return new List<double>();
            }
            List<double> actualAngles = new List<double>();
            double? min = axisView._scaleModel._minimum;
            double? tick = angles[0];
            if (min != tick) {
                double? value = axisView._scaleModel._value(axisView._scaleModel._minimum);
                actualAngles.Add(value.Value);
            }
            for (int i = 0; i < angles.Count; i++) {
                double? v = axisView._scaleModel._value(angles[i]);
                if (!Functions.isNaN(v) && v != null)
                {
                    actualAngles.Add(v.Value);
                }
            }
            min = axisView._scaleModel._maximum;
            tick = angles[angles.Count - 1];
            if (min != tick) {
                double? value = axisView._scaleModel._value(axisView._scaleModel._maximum);
                actualAngles.Add(value.Value);
            }
            return actualAngles;
        }
        /// <summary>
        /// Intersects the infinite lines through a, b and through c, d, not the segments, so the
        /// point may lie outside either pair. A zero denominator means the lines are parallel or a
        /// and b are the same point, and null is returned.
        /// </summary>
        private IPoint _getCrossPoint(IPoint a, IPoint b, IPoint c, IPoint d) {
            double denominator = (b.y - a.y) * (d.x - c.x) - (a.x - b.x) * (c.y - d.y);
            if (denominator == 0) {
                return null;
            }
            double x = ((b.x - a.x) * (d.x - c.x) * (c.y - a.y) + (b.y - a.y) * (d.x - c.x) * a.x - (d.y - c.y) * (b.x - a.x) * c.x) / denominator;
            double y = -((b.y - a.y) * (d.y - c.y) * (c.x - a.x) + (b.x - a.x) * (d.y - c.y) * a.y - (d.x - c.x) * (b.y - a.y) * c.y) / denominator;
            return DrawingFactory.buildPoint(x, y);
        }
        /// <summary>
        /// Minor values that exactly equal a major value are skipped. In horizontal orientation the
        /// value plus the radius offset maps to a radius, otherwise the value maps to an angle.
        /// </summary>
        protected override void _layoutMinorTickViews() {
            // Only the Near position counts as below; Far and the rest use the other side.
            bool isBelow = this._position() == AxisPosition.Near;
            bool o = this._orientation() == Orientation.Horizontal;
            double startAngle = this._calStartAngle();
            IStyle labelStyle = this._buildTickStyle(false);
            List<double> ticks = this._scaleModel._scale._getMinorTicks();
            List<double> majorTicks = this._scaleModel._scale._getMajorTicks();
            double tickSize = this._minorTickSize();
            // Tick height below the axis, axis line width and tick radius are computed once here
            // and passed unchanged to ___calTickEnd for every minor value.
            double tickHeight = this._getTickHeightBelowAxis(this._minorTicks(), tickSize);
            double axisWidth = this._calAxisLineWidth(this._minorTicks());
            double radius = this._calTickAxisRadius(axisWidth);
            double offset = this._getRadiusOffset();
            double cx = this._cx;
            double y = this._cy;
            double r = this._radius;
            for (int i = 0; i < ticks.Count; i++) {
                double value = ticks[i];
                // IndexOf compares doubles exactly, so a minor value that differs from a major
                // value only by rounding still gets its own tick.
                if (majorTicks.IndexOf(value) < 0) {
                    // The radius offset shifts the value only in horizontal orientation, where the
                    // value maps to a distance.
                    double? rd_1 = this._scaleModel._value(value + (o ? offset : 0));
                    if (rd_1 != null && !Functions.isNaN(rd_1)) {
                        _RotatedLine point = this.___calTickEnd(o, rd_1.Value, cx, y, r, startAngle, tickSize, tickHeight, axisWidth, radius, majorTicks, ticks, i, isBelow);
                        if (point != null) {
                            this._minorTickViews().Add(this._createTickView(value, point, labelStyle));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the tick line for one minor value, or null when it cannot be placed. When o is
        /// true, rd is a distance along startAngle: values more than 1e-5 outside 0 to r are
        /// dropped, and the tick shifts sideways by axisWidth to the side chosen by isBelow.
        /// Otherwise rd is an angle, and the tick goes where the ray from the centre at that angle
        /// meets the chord between the nearest major ticks before and after index on the circle of
        /// the given radius.
        /// </summary>
        private _RotatedLine ___calTickEnd(bool o, double rd, double cx, double y, double r, double startAngle, double tickSize, double tickHeight, double axisWidth, double radius, List<double> majorTicks, List<double> ticks, int index, bool isBelow) {
            if (o) {
                if (rd < 0 && Math.abs(rd) > 0.00001) {
                    return null;
                }
                if ((rd - r > 0.00001)) {
                    return null;
                }
                double x = Math.cos(startAngle) * rd + cx + Math.sin(startAngle) * axisWidth * (isBelow ? 1 : -1);
                double rd_2 = Math.sin(startAngle) * rd + y - Math.cos(startAngle) * axisWidth * (isBelow ? 1 : -1);
                // The two lengths given to _RotatedLine are tickSize - tickHeight and tickHeight,
                // and their order swaps with isBelow, so the part below the axis falls on the
                // chosen side.
                if (isBelow) {
                    return new _RotatedLine(x, rd_2, tickSize - tickHeight, tickHeight, startAngle);
                }
                return new _RotatedLine(x, rd_2, tickHeight, tickSize - tickHeight, startAngle);
            }
            // Searches outward from the neighbours for the nearest entries whose value is also a
            // major value. The backward search stops at index 0 whether or not that entry is
            // major. For example, with majors at indexes 0 and 4, index 2 gives majorBefore 0 and
            // majorAfter 4.
            int majorBefore = index > 0 ? index - 1 : 0;
            int majorAfter = index < ticks.Count - 1 ? index + 1 : ticks.Count - 1;
            while (majorBefore > 0) {
                if (majorTicks.IndexOf(ticks[majorBefore]) >= 0) {
                    break;
                }
                majorBefore--;
            }
            while (majorAfter < ticks.Count) {
                if (majorTicks.IndexOf(ticks[majorAfter]) >= 0) {
                    break;
                }
                majorAfter++;
            }
            double? value1 = null, value2 = null;
            // An index outside the list leaves the matching value null.
            if (majorBefore >= 0 && majorBefore < ticks.Count) {
                value1 = ticks[majorBefore];
            }
            if (majorAfter >= 0 && majorAfter < ticks.Count) {
                value2 = ticks[majorAfter];
            }
            double? rad1 = this._scaleModel._value(value1);
            double angle = rd;
            double endX = cx + Math.cos(angle) * radius;
            double endY = y + Math.sin(angle) * radius;
            double? rad2 = this._scaleModel._value(value2);
            IPoint majorPoint1 = DrawingFactory.buildPoint(cx + Math.cos(rad1) * radius, y + Math.sin(rad1) * radius);
            IPoint majorPoint2 = DrawingFactory.buildPoint(cx + Math.cos(rad2) * radius, y + Math.sin(rad2) * radius);
            // When both major points coincide the chord has no direction, so that point is used as
            // is; otherwise the chord is intersected with the line from the centre through the
            // minor tick's point on the circle.
            IPoint point1 = (majorPoint1.equalsWith(majorPoint2)) ? majorPoint1 : this._getCrossPoint(majorPoint1, majorPoint2, DrawingFactory.buildPoint(endX, endY), DrawingFactory.buildPoint(cx, y));
            // A null intersection means the chord and the ray are parallel, and no tick is made.
            if (point1 != null) {
                if (isBelow) {
                    // The line is turned a quarter turn back from the ray angle, and its length
                    // split swaps with isBelow as in the horizontal case.
                    return new _RotatedLine(point1.x, point1.y, tickHeight, tickSize - tickHeight, angle - (Math.PI / 2));
                }
                return new _RotatedLine(point1.x, point1.y, tickSize - tickHeight, tickHeight, angle - (Math.PI / 2));
            }
            return null;
        }
        /// <summary>
        /// Adds one grid line per major tick whose mapped value is neither null nor NaN, and only
        /// when major grid lines are enabled. In horizontal orientation it is a polygonal ring
        /// around the centre, sized by the mapped distance, with corners from the other axis.
        /// Otherwise it is a straight spoke at the mapped angle from radius r in to innerR * r.
        /// </summary>
        protected override void _layoutMajorGridLineViews() {
            double y;
            double rd;
            List<double> angles;
            double rd1;
            IGridLineView position;
            double startAngle = this._startAngle();
            // A set origin angle replaces the start angle as the direction along which ring sizes
            // are measured.
            if (this._getOriginAngle().HasValue) {
                startAngle = this._getOriginAngle().Value;
            }
            bool o = this._orientation() == Orientation.Horizontal;
            if (this._majorGrid()) {
                List<double> ticks = this._scaleModel._scale._getMajorTicks();
                double offset = this._getRadiusOffset();
                double r = this._radius;
                double innerR = this._innerRadius;
                double cx = this._cx;
                double cy = this._cy;
                foreach (double e in ticks) {
                    double? rd_3 = this._scaleModel._value(e + (o ? offset : 0));
                    if (rd_3 != null && !Functions.isNaN(rd_3)) {
                        if (o) {
                            rd = rd_3.Value;
                            // In horizontal orientation the scale value is a radius. Values more
                            // than 1e-5 below 0 or above r get no grid line. The tolerance keeps
                            // values that land on 0 or r only through rounding.
                            if (rd < 0 && Math.abs(rd) > 0.00001 || rd - r > 0.00001) {
                                continue;
                            }
                            double x = Math.cos(startAngle) * rd + cx;
                            y = Math.sin(startAngle) * rd + cy;
                            angles = this._getGridlineAngles();
                            // len equals the absolute value of rd, because the point lies rd from
                            // the centre along startAngle.
                            double len = Math.sqrt(Math.pow(x - cx, 2) + Math.pow(y - cy, 2));
                            position = new _PolygonalGridLineView(this, e, true, DrawingFactory.buildPoint(cx, cy), len, angles);
                            this._majorGridLineViews().Add(position);
                        }
                        else {
                            rd1 = rd_3.Value;
                            // Since -sin(a - π/2) is cos(a) and cos(a - π/2) is sin(a), this is
                            // the point at angle rd1 on the circle of radius r; rd1 = 0 with r =
                            // 100 gives (cx + 100, cy).
                            double x1 = cx - Math.sin(rd1 - Math.PI / 2) * r;
                            double y1 = cy + Math.cos(rd1 - Math.PI / 2) * r;
                            double x2 = cx - Math.sin(rd1 - Math.PI / 2) * innerR * r;
                            double y2 = cy + Math.cos(rd1 - Math.PI / 2) * innerR * r;
                            position = new _LineGridLineView(this, e, true, DrawingFactory.buildPoint(x1, y1), DrawingFactory.buildPoint(x2, y2));
                            this._majorGridLineViews().Add(position);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same split as the major grid, for minor values that are not also major values and only
        /// when minor grid lines are enabled. In the angular case the spoke ends where the ray at
        /// the minor angle crosses the polygon edges between the neighbouring major ticks on the
        /// outer circle r and the inner circle innerR * r, so it stays inside the polygon band
        /// rather than reaching the circles.
        /// </summary>
        protected override void _layoutMinorGridLineViews() {
            double x;
            double y;
            List<double> angles;
            IGridLineView position;
            double x11;
            double y11;
            double x12;
            double y12;
            double x21;
            double y21;
            double x22;
            double y22;
            IPoint p11;
            IPoint p12;
            IPoint p21;
            IPoint p22;
            IPoint point;
            double startAngle = this._startAngle();
            bool o = this._orientation() == Orientation.Horizontal;
            if (this._getOriginAngle() != null) {
                startAngle = this._getOriginAngle().Value;
            }
            if (this._minorGrid()) {
                List<double> mainTicks = this._scaleModel._scale._getMajorTicks();
                List<double> ticks = this._scaleModel._scale._getMinorTicks();
                double offset = this._getRadiusOffset();
                double r = this._radius;
                double innerR = this._innerRadius;
                double beforeValue;
                double cx = this._cx;
                double y2 = this._cy;
                for (int i = 0; i < ticks.Count; i++) {
                    double value1 = ticks[i];
                    if (mainTicks.IndexOf(value1) < 0) {
                        double? rd_4 = this._scaleModel._value(value1 + (o ? offset : 0));
                        if (rd_4 != null && !Functions.isNaN(rd_4)) {
                            if (o) {
                                double rd1 = rd_4.Value;
                                if (rd1 < 0 && Math.abs(rd1) > 0.00001 || rd1 - r > 0.00001) {
                                    continue;
                                }
                                x = Math.cos(startAngle) * rd1 + cx;
                                y = Math.sin(startAngle) * rd1 + y2;
                                angles = this._getGridlineAngles();
                                double length = Math.sqrt(Math.pow(x - cx, 2) + Math.pow(y - y2, 2));
                                position = new _PolygonalGridLineView(this, value1, false, DrawingFactory.buildPoint(cx, y2), length, angles);
                                this._minorGridLineViews().Add(position);
                            }
                            else {
                                // Same neighbour search as in ___calTickEnd: nearest major values
                                // on each side, with the backward search stopping at index 0.
                                int majorBefore = i > 0 ? i - 1 : 0;
                                int majorAfter = i < ticks.Count - 1 ? i + 1 : ticks.Count - 1;
                                while (majorBefore > 0) {
                                    if (mainTicks.IndexOf(ticks[majorBefore]) >= 0) {
                                        break;
                                    }
                                    majorBefore--;
                                }
                                while (majorAfter < ticks.Count) {
                                    if (mainTicks.IndexOf(ticks[majorAfter]) >= 0) {
                                        break;
                                    }
                                    majorAfter++;
                                }
                                beforeValue = ticks[majorBefore];
                                double afterValue = ArrayExtension.get(ticks, majorAfter);
                                double rd2 = rd_4.Value;
                                double rdBefore = this._scaleModel._value(beforeValue).Value;
                                double rdAfter = this._scaleModel._value(afterValue).Value;
                                // p11 and p21 are the neighbouring major corners on the outer
                                // circle; p12 and p22 are the same corners on the inner circle.
                                x11 = cx + Math.cos(rdBefore) * r;
                                y11 = y2 + Math.sin(rdBefore) * r;
                                x12 = cx + Math.cos(rdBefore) * innerR * r;
                                y12 = y2 + Math.sin(rdBefore) * innerR * r;
                                x21 = cx + Math.cos(rdAfter) * r;
                                y21 = y2 + Math.sin(rdAfter) * r;
                                x22 = cx + Math.cos(rdAfter) * innerR * r;
                                y22 = y2 + Math.sin(rdAfter) * innerR * r;
                                p11 = DrawingFactory.buildPoint(x11, y11);
                                p12 = DrawingFactory.buildPoint(x12, y12);
                                p21 = DrawingFactory.buildPoint(x21, y21);
                                p22 = DrawingFactory.buildPoint(x22, y22);
                                point = DrawingFactory.buildPoint(cx + Math.cos(rd2) * r, y2 + Math.sin(rd2) * r);
                                // Each end is the crossing of one edge with the line from the
                                // centre through the minor angle's point on the outer circle. When
                                // an edge's two corners coincide, that corner is used directly.
                                IPoint startP1 = p11.equalsWith(p21) ? p11 : this._getCrossPoint(p11, p21, point, DrawingFactory.buildPoint(cx, y2));
                                IPoint endP1 = p12.equalsWith(p22) ? p12 : this._getCrossPoint(p12, p22, point, DrawingFactory.buildPoint(cx, y2));
                                position = new _LineGridLineView(this, value1, false, startP1, endP1);
                                this._minorGridLineViews().Add(position);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws nothing during the label pass, when the axis line is turned off, or when the
        /// position is None. In horizontal orientation it draws a straight line along the origin or
        /// start angle from _innerRadius * _radius out to _radius, shifted half a line width
        /// sideways. Otherwise it draws a polyline through this axis's corner angles at one radius.
        /// Each branch opens two transforms and restores both before it returns.
        /// </summary>
        protected override void _renderAxisLine(IRender render, IRenderContext context) {
            if (context._renderLabel || !this._axisLine() || this._position() == AxisPosition.None) {
                return;
            }
            double startAngle = this._startAngle();
            render.beginTransform();
            // The outer transform carries the title text style; the inner one added in each branch
            // carries the line style.
            _OptionUtility._applyTextStyleOption(render, this._titleStyle());
            double axisWidth = this._getAxisLineWidth();
            double x1;
            double x2;
            double y1;
            double y2;
            if (this._orientation() == Orientation.Horizontal) {
                double? origin = this._getOriginAngle();
                if (origin != null) {
                    startAngle = this._getOriginAngle().Value;
                }
                x1 = this._cx + Math.sin(startAngle) * axisWidth / 2 + Math.cos(startAngle) * this._radius;
                x2 = this._cx + Math.sin(startAngle) * axisWidth / 2 + Math.cos(startAngle) * this._innerRadius * this._radius;
                y1 = this._cy - Math.cos(startAngle) * axisWidth / 2 + Math.sin(startAngle) * this._radius;
                y2 = this._cy - Math.cos(startAngle) * axisWidth / 2 + Math.sin(startAngle) * this._innerRadius * this._radius;
                // The inner transform clears the style, then applies the default line style, this
                // view's style and the line style option in that order.
                render.beginTransform();
                _StyleUtility._clearStyle(render);
                _StyleUtility._applyStyle(render, this._defaultLineStyle());
                this._applyStyle(render);
                _OptionUtility._applyLineStyleFromStyleOption(render, this._lineStyle());
                render.drawLine(x2, y2, x1, y1, null, null);
                render.restoreTransform();
                render.restoreTransform();
                return;
            }
            // Same inner transform and style sequence as the horizontal branch.
            render.beginTransform();
            _StyleUtility._clearStyle(render);
            _StyleUtility._applyStyle(render, this._defaultLineStyle());
            this._applyStyle(render);
            _OptionUtility._applyLineStyleFromStyleOption(render, this._lineStyle());
            // For an outside position the outline sits half a line width beyond _radius. For Far
            // it sits half a width inside _innerRadius * _radius, clamped at 0. A set origin
            // radius overrides both.
            double radius = (this._position() == AxisPosition.Far) ? this._radius * this._innerRadius - axisWidth / 2 : this._radius + axisWidth / 2;
            if (radius < 0) {
                radius = 0;
            }
            double? originRadius = this._getOriginRadius();
            if (originRadius != null) {
                radius = originRadius.Value + axisWidth / 2;
            }
            List<double> angles = this.__angles(this);
            _Polyline polyline = new _Polyline(new List<double>(), new List<double>());
            if (angles != null) {
                for (int i = 0; i < angles.Count; i++) {
                    double angle = angles[i];
                    double x11 = Math.cos(angle) * radius + this._cx;
                    double y11 = Math.sin(angle) * radius + this._cy;
                    polyline._xs.Add(x11);
                    polyline._ys.Add(y11);
                }
            }
            // The current fill is saved and set to none so drawLines only strokes the outline,
            // then put back so later drawing keeps the earlier fill.
            IColor fill = render.fill;
            _StyleUtility._applyFill(render, _CssColor._none());
            render.drawLines(polyline._xs, polyline._ys, null, null);
            _StyleUtility._applyFill(render, fill);
            render.restoreTransform();
            render.restoreTransform();
        }

        #endregion
    }
}
