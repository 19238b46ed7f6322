/*
 * Lays out and draws the data label of one bar in a radial bar chart, where each bar is a donut
 * sector. Layout takes the bar's mid-angle, resolves the text position (Center, Inside, Outside,
 * or Auto through the donut geometry and _calculateRadius), builds a label rectangle sized by the
 * rotated label's bounding box, and records _startPoint and _endPoint for the connecting line.
 * Outside labels are clamped to the layout's data-label rectangle, and the clamped anchor is
 * written back so the stored end point matches the label. A linePoints list with two or more
 * points replaces the base connecting line.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarRadialCartesianPointDataLabelView<TPointView, TOption> :
        _RadialCartesianPointDataLabelView<TPointView, TOption>,
        IBarRadialCartesianPointDataLabelView
        where TPointView : class, IBarRadialCartesianPointView
        where TOption : class, IPlotConfigTextOption
    {
        /// <summary>
        /// Rotation applied to the label rectangles built here; it starts at 0 and changes only
        /// through _setRotateAngle.
        /// </summary>
        private double _rotateAngle;
        /// <summary>
        /// Optional polyline for the connecting line. It is empty after construction, so
        /// _renderConnectingLine uses the base line until it holds at least two points.
        /// </summary>
        public List<IPoint> linePoints { get; set; }

        /// <summary>
        /// Explicit interface member that exposes the generic option as IPlotConfigTextOption,
        /// which the TOption constraint guarantees.
        /// </summary>
        IPlotConfigTextOption IBarRadialCartesianPointDataLabelView.__option => this.__option;

        public _BarRadialCartesianPointDataLabelView(TPointView pointView, IDataLabelContent content, TOption option) : base(
            pointView, content, option)
        {
            this.linePoints = new List<IPoint>();
            this._rotateAngle = 0;
        }

        /// <summary>
        /// Returns the connecting line's stroke width, or 0 when either the connecting style or its
        /// stroke width is not set.
        /// </summary>
        public double getConnectingLineWidth()
        {
            IStyleOption connectingStyle = this.__option.connectingLineStyle;
            return connectingStyle != null && connectingStyle.strokeWidth != null ? (double)connectingStyle.strokeWidth : 0;
        }

        public double _getRotateAngle()
        {
            return this._rotateAngle;
        }

        /// <summary>
        /// The value must not be null: casting a null double? to double throws
        /// InvalidOperationException.
        /// </summary>
        public void _setRotateAngle(double? value)
        {
            this._rotateAngle = (double)value;
        }

        public IPlotConfigTextOption _getPlotConfigTextOption()
        {
            return this.__option;
        }

        /// <summary>
        /// Any explicit position is returned unchanged. Only Auto is resolved: a probe point is
        /// projected from center along angle at the bar's donut radius plus margin (a null margin
        /// counts as 0), and _calculateTextAutoPositionBy chooses from that point, the supplied
        /// radius and the label size.
        /// </summary>
        private TextPosition _calculateTextPosition(TextPosition textPosition, IPoint center, double angle, double radius, ISize labelSize, double? margin)
        {
            if (textPosition != TextPosition.Auto)
            {
                return textPosition;
            }

            if (margin == null)
            {
                margin = 0;
            }

            // The donut radius comes from the point view's own shape geometry; the radius
            // parameter is only passed on.
            var barView = this._getPointView() as IBarRadialCartesianPointView;

            double donutRadius = barView._calculateDonutShapeInfo(barView._getCenter().x, barView._getCenter().y,
                barView._getRadius(), barView._getInnerRadius(), barView._getStartAngle(), barView._getSweepAngle()).radius;
            double x = center.x + TypeScript.Math.cos(angle) * (donutRadius + (double)margin);
            double y = center.y + TypeScript.Math.sin(angle) * (donutRadius + (double)margin);
            return _calculateTextAutoPositionBy(x, y, center, radius, angle, labelSize);
        }

        /// <summary>
        /// Center and Auto both put the label halfway along radius from center, rotated to angle.
        /// Inside and Outside use the helpers below, Outside with clamping to the data-label area.
        /// Any other position throws AssertError.
        /// </summary>
        public _RectangleShape getDefaultLabelRectangle(TextPosition textPosition,
            IPoint center, double angle, double radius, ISize labelSize)
        {
            if (textPosition == TextPosition.Center || textPosition == TextPosition.Auto)
            {
                // For example, a radius of 80 places the label 40 units from center.
                double delta = radius / 2;
                return new _RectangleShape(center.x + delta * TypeScript.Math.cos(angle), center.y + delta * TypeScript.Math.sin(angle), labelSize.width, labelSize.height, angle);
            }
            else if (textPosition == TextPosition.Inside)
            {
                return this._getInBaseLabelRectangle(center, angle, radius, labelSize);
            }
            else if (textPosition == TextPosition.Outside)
            {
                // The end point is built fresh here, so the clamp write-back in
                // _getOutsideLabelRectangleByPoint changes no caller state.
                return this._getOutsideLabelRectangleByPoint(DrawingFactory.buildPoint(center.x + TypeScript.Math.cos(angle) * radius, center.y + TypeScript.Math.sin(angle) * radius),
                            center, labelSize, true);
            }
            else
            {
                throw new AssertError(ErrorCode.ShapeGraphPathException, textPosition);
            }
        }

        /// <summary>
        /// Places a label just inside the point reached at radius along angle from point. The
        /// rectangle is moved back toward point by half the rotated label's bounding width and
        /// height, on each axis where the end point differs from point. Example: point (0,0), end
        /// (100,50) and bounding box 40×20 give (80,40).
        /// </summary>
        private _RectangleShape _getInBaseLabelRectangle(IPoint point, double angle, double radius, ISize size)
        {
            var point1 = DrawingFactory.buildPoint(point.x + TypeScript.Math.cos(angle) * radius, point.y + TypeScript.Math.sin(angle) * radius);
            var rotateAngle = _getRotateAngle();
            // A rectangle at the origin with the current rotation yields the axis-aligned extent
            // the rotated label occupies; only its size is used.
            var rect = new _RectangleShape(0, 0, size.width, size.height, rotateAngle);
            var bounding = rect.getBoundRectangle().size;
            var x = point1.x;
            var y = point1.y;
            var dx = bounding.width / 2;
            var dy = bounding.height / 2;
            // The x and y shifts are chosen independently. On an axis where the end point equals
            // point, no shift is applied.
            if (x > point.x)
            {
                if (y > point.y)
                {
                    return new _RectangleShape(x - dx, y - dy, size.width, size.height, rotateAngle);
                }
                else if (y < point.y)
                {
                    return new _RectangleShape(x - dx, y + dy, size.width, size.height, rotateAngle);
                }
                else
                {
                    return new _RectangleShape(x - dx, y, size.width, size.height, rotateAngle);
                }
            }
            else if (x < point.x)
            {
                if (y > point.y)
                {
                    return new _RectangleShape(x + dx, y - dy, size.width, size.height, rotateAngle);
                }
                else if (y < point.y)
                {
                    return new _RectangleShape(x + dx, y + dy, size.width, size.height, rotateAngle);
                }
                else
                {
                    return new _RectangleShape(x + dx, y, size.width, size.height, rotateAngle);
                }
            }
            else
            {
                if (y > point.y)
                {
                    return new _RectangleShape(x, y - dy, size.width, size.height, rotateAngle);
                }
                else if (y < point.y)
                {
                    return new _RectangleShape(x, y + dy, size.width, size.height, rotateAngle);
                }
                else
                {
                    return new _RectangleShape(x, y, size.width, size.height, rotateAngle);
                }
            }
        }

        /// <summary>
        /// Places a label outward of endPosition, on the side away from center, using the rotated
        /// label's bounding box. With ensureInbound the anchor is first clamped so the box stays
        /// inside the data-label rectangle, and the clamped anchor is then written back into
        /// endPosition.
        /// </summary>
        public _RectangleShape _getOutsideLabelRectangleByPoint(IPoint endPosition, IPoint center, ISize labelSize, bool ensureInbound)
        {
            // The clamping limits come from the layout view's data-label rectangle.
            IRectangle contentBoundary = this._getPointView()._getPlotView()._getLayoutView()._dataLabelsRectangle();

            var angle = this._getRotateAngle();
            var labelWidth = labelSize.width;
            var labelHeight = labelSize.height;
            var centerX = center.x;
            var centerY = center.y;
            var rect = new _RectangleShape(0, 0, labelWidth, labelHeight, angle);
            var labelBounding = rect.getBoundRectangle().size;
            var boundingWidth = labelBounding.width;
            var boundingHeight = labelBounding.height;
            var halfWidth = boundingWidth / 2;
            var halfHeight = boundingHeight / 2;
            var x = endPosition.x;
            var y = endPosition.y;
            var right = contentBoundary.right;
            var left = contentBoundary.left;
            var top = contentBoundary.top;
            var bottom = contentBoundary.bottom;

            // Example for a label right of center: right edge 500, x 480 and bounding width 40
            // move x to 460, and the shape is placed at 460 + 20 = 480 horizontally. When x equals
            // centerX, no horizontal clamp or shift happens.
            if (x > centerX)
            {
                if (ensureInbound && x + boundingWidth > right)
                {
                    x = right - boundingWidth;
                }

                if (y > centerY)
                {
                    if (ensureInbound && y + boundingHeight > bottom)
                    {
                        y = bottom - boundingHeight;
                    }
                    rect = new _RectangleShape(x + halfWidth, y + halfHeight, labelWidth, labelHeight, angle);
                }
                else if (y < centerY)
                {
                    // Labels above center extend upward, so the top limit is checked against y
                    // minus the full bounding height.
                    if (ensureInbound && y - boundingHeight < top)
                    {
                        y = top + boundingHeight;
                    }
                    rect = new _RectangleShape(x + halfWidth, y - halfHeight, labelWidth, labelHeight, angle);
                }
                else
                {
                    rect = new _RectangleShape(x + halfWidth, y, labelWidth, labelHeight, angle);
                }
            }
            else if (x < centerX)
            {
                if (ensureInbound && x - boundingWidth < left)
                {
                    x = left + boundingWidth;
                }

                if (y > centerY)
                {
                    if (ensureInbound && y + boundingHeight > bottom)
                    {
                        y = bottom - boundingHeight;
                    }
                    rect = new _RectangleShape(x - halfWidth, y + halfHeight, labelWidth, labelHeight, angle);
                }
                else if (y < centerY)
                {
                    if (ensureInbound && y - boundingHeight < top)
                    {
                        y = top + boundingHeight;
                    }
                    rect = new _RectangleShape(x - halfWidth, y - halfHeight, labelWidth, labelHeight, angle);
                }
                else
                {
                    rect = new _RectangleShape(x - halfWidth, y, labelWidth, labelHeight, angle);
                }
            }
            else
            {
                if (y > centerY)
                {
                    if (ensureInbound && y + boundingHeight > bottom)
                    {
                        y = bottom - boundingHeight;
                    }
                    rect = new _RectangleShape(x, y + halfHeight, labelWidth, labelHeight, angle);
                }
                else if (y < centerY)
                {
                    if (ensureInbound && y - boundingHeight < top)
                    {
                        y = top + boundingHeight;
                    }
                    rect = new _RectangleShape(x, y - halfHeight, labelWidth, labelHeight, angle);
                }
                else
                {
                    rect = new _RectangleShape(x, y, labelWidth, labelHeight, angle);
                }
            }

            // This changes the caller's point, so in _layoutContent the stored _endPoint matches
            // the clamped label position.
            if (ensureInbound)
            {
                endPosition.x = x;
                endPosition.y = y;
            }

            return rect;
        }

        /// <summary>
        /// Nothing is drawn without a connecting line style. A linePoints polyline of two or more
        /// points is drawn between beginTransform and restoreTransform, which must stay paired.
        /// Otherwise the base class draws its own line.
        /// </summary>
        protected override void _renderConnectingLine(IRender render, IRenderContext context)
        {
            if (this.__option.connectingLineStyle == null)
                return;
            List<IPoint> linePoints = this.linePoints;
            if (linePoints != null && linePoints.Count > 1)
            {
                render.beginTransform();

                _applyConnectingLineStyle(render);
                render.drawLines(linePoints.map(a => a.x), linePoints.map(a => a.y));

                render.restoreTransform();
            }
            else
            {
                base._renderConnectingLine(render, context);
            }
        }

        /// <summary>
        /// When a rectangle is supplied, the base layout is used. When it is null, the label
        /// position is computed here from the bar's donut sector.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (rectangle != null)
            {
                base._layoutContent(render, rectangle, context);
            }
            else
            {
                var pointView = this._pointView;
                var groupView = pointView._getCartesianSeriesView()._getCartesianGroupView();
                // Despite its name, innerWidth holds the full measured label size, measured
                // against maxWidth by 30.
                var innerWidth = this._measure(render, DrawingFactory.buildSize(this.maxWidth, 30))._size;

                double? offset = this.__option.offset;

                IPoint centerPoint = null;
                IPoint endPoint = null;
                TextPosition pos = this._position();

                var center = pointView._getCenter();
                // Labels are anchored on the bar's mid-angle; for example, start 0.5 rad and sweep
                // 1 rad give 1 rad.
                var angle = pointView._getStartAngle() + pointView._getSweepAngle() / 2;
                double radius;

                // Center: the label sits on the ring midway between the inner and outer radius
                // (inner 40 and outer 100 give 70) and is rotated to the mid-angle, so its start
                // and end points coincide.
                if (pos == TextPosition.Center)
                {
                    radius = pointView._getInnerRadius() + (pointView._getRadius() - pointView._getInnerRadius()) / 2;

                    this._setTextAngle(angle);
                    centerPoint = pointView._getPointCoordOnDonutShape(angle, radius);
                    // The copy keeps endPoint distinct from centerPoint, which may become
                    // _startPoint.
                    endPoint = centerPoint.clone();

                    this._textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - innerWidth.width / 2, endPoint.y - innerWidth.height / 2, innerWidth.width, innerWidth.height), context);
                    this._setTextLocation(DrawingFactory.buildPoint(endPoint.x, endPoint.y));
                }
                else
                {
                    // All other positions anchor on the bar's outer edge at the mid-angle.
                    radius = pointView._getRadius();
                    centerPoint = pointView._getPointCoordOnDonutShape(angle, radius);
                    if (pos == TextPosition.Auto)
                    {
                        // Auto is resolved first; any result other than Inside is then laid out as
                        // Outside below.
                        pos = this._calculateTextPosition(pos, center, angle, _calculateRadius(groupView._verticalAxisView() as IRadialAxisView, angle).Value, innerWidth, offset);
                    }

                    if (pos == TextPosition.Inside)
                    {
                        // A positive offset pulls the Inside label toward the centre by that many
                        // units; a null offset keeps the outer radius.
                        if (offset.HasValue)
                        {
                            radius = radius - (double)offset;
                        }
                        endPoint = pointView._getPointCoordOnDonutShape(angle, radius);
                        // The text is laid out centred on the rectangle's center, and that center
                        // and its angle become the label's location and rotation.
                        var result = this._getInBaseLabelRectangle(center, angle, radius, innerWidth);

                        this._textView()._layout(render, DrawingFactory.buildRectangle(result.center.x - innerWidth.width / 2, result.center.y - innerWidth.height / 2,
                        innerWidth.width, innerWidth.height), context);
                        this._setTextLocation(result.center);
                        this._setTextAngle(result.angle);
                    }
                    else
                    {
                        // Any other resolved position is treated as Outside: the offset pushes the
                        // anchor outward, and the clamped anchor written back into endPoint
                        // becomes the line's end.
                        if (offset.HasValue)
                        {
                            radius = radius + (double)offset;
                        }

                        endPoint = pointView._getPointCoordOnDonutShape(angle, radius);
                        var label = this._getOutsideLabelRectangleByPoint(endPoint, center, innerWidth, true);
                        this._textView()._layout(render, DrawingFactory.buildRectangle(label.center.x - innerWidth.width / 2, label.center.y - innerWidth.height / 2, innerWidth.width, innerWidth.height), context);
                        this._setTextLocation(label.center);
                        this._setTextAngle(label.angle);
                    }
                }

                // With LinePosition.Center the line starts mid-ring; otherwise it starts at
                // centerPoint, which is the outer edge, or mid-ring for Center text.
                if (this._linePosition() == LinePosition.Center)
                {
                    radius = pointView._getInnerRadius() + (pointView._getRadius() - pointView._getInnerRadius()) / 2;
                    this._startPoint = pointView._getPointCoordOnDonutShape(angle, radius);
                }
                else
                {
                    this._startPoint = centerPoint;
                }
                // endPoint is the offset anchor, clamped for Outside labels.
                this._endPoint = endPoint;
            }
        }

    }

}
