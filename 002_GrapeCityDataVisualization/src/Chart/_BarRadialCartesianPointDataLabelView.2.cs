/*
 * Places and draws the data label of a bar in a radial, donut-shaped chart. _layoutContent aims at
 * the slice's middle angle and resolves an Auto position through _calculatePosition. It builds the
 * label rectangle with _rotateRectangle for Center and with _getOutsideLabelRectangleByPoint
 * otherwise, then records the start and end points of the connecting line. Both rectangle builders
 * rotate the label by the stored _rotateAngle, so _setRotateAngle must run before layout for a
 * rotation to take effect. _renderConnectingLine draws a polyline through linePoints when at least
 * two are set, and otherwise falls back to the base drawing.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using jsns = GrapeCity.DataVisualization.Chart;
using jsnst = GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarRadialCartesianPointDataLabelView : _RadialCartesianPointDataLabelView<IBarRadialCartesianPointView>, IBarRadialCartesianPointDataLabelView, IDataPointLabelView, IDataLabelView, IOverlapLabelView, ILabelView, IView, IQueryInterface, IViewModel, IModel
    {
        /// <summary>
        /// Rotation given to the label rectangles built by _rotateRectangle and
        /// _getOutsideLabelRectangleByPoint. It starts at 0, so those labels stay unrotated until
        /// _setRotateAngle is called.
        /// </summary>
        private double _rotateAngle;

        /// <summary>
        /// Optional polyline for the connecting line. With two or more points it replaces the base
        /// class's connecting line drawing.
        /// </summary>
        public List<IPoint> linePoints { get; set; }

        public _BarRadialCartesianPointDataLabelView(
            IBarRadialCartesianPointView pointView, 
            IDataLabelContent content,
            IPlotConfigTextOption option)
            : base(pointView, content, option)
        {
            linePoints = new List<IPoint>();
            _rotateAngle = 0;
        }

        public double getConnectingLineWidth()
        {
            var style = __option.connectingLineStyle;
            // A missing style and a strokeWidth equal to its type's default both count as a
            // zero-width line.
            if (style == null || style.strokeWidth == default)
            {
                return 0;
            }
            return (double)style.strokeWidth;
        }

        public double _getRotateAngle() => _rotateAngle;

        /// <summary>
        /// The nullable argument is cast directly, so passing null throws
        /// InvalidOperationException.
        /// </summary>
        public void _setRotateAngle(double? value) => _rotateAngle = (double)value;

        /// <summary>
        /// Only Auto is resolved; any other position comes back unchanged. The probe point lies
        /// along angle at the donut shape's radius plus offset, with a null offset counting as 0.
        /// The radius argument is passed through untouched; it is the one the caller computed for
        /// the axis outline.
        /// </summary>
        private TextPosition _calculatePosition(
            TextPosition position, IPoint center, double angle, double radius, ISize size, double? offset)

        {
            if (position != TextPosition.Auto)
            {
                return position;
            }

            if (offset == null)
            {
                offset = 0;
            }

            var pointView = _getPointView() as IBarRadialCartesianPointView;
            var donutShapeInfo = pointView._calculateDonutShapeInfo(pointView._getCenter().x, pointView._getCenter().y, pointView._getRadius(), pointView._getInnerRadius(), pointView._getStartAngle(), pointView._getSweepAngle());
            var donutRadius = donutShapeInfo.radius;
            var x = center.x + Math.cos(angle) * (donutRadius + (double)offset);
            var y = center.y + Math.sin(angle) * (donutRadius + (double)offset);
            return _calculateTextAutoPositionBy(x, y, center, radius, angle, size);
        }

        public _RectangleShape getDefaultLabelRectangle(
            TextPosition textPosition, IPoint center, double angle, double radius, ISize labelSize)
        {
            // Inside and Auto both put the label at half the radius along angle. They rotate it by
            // that same angle and ignore _rotateAngle.
            if (textPosition == TextPosition.Inside || textPosition == TextPosition.Auto)
            {
                double r = radius / 2;
                return new _RectangleShape(
                    center.x + r * Math.cos(angle),
                    center.y + r * Math.sin(angle),
                    labelSize.width,
                    labelSize.height,
                    angle);
            }
            else if (textPosition == TextPosition.Center)
            {
                return _rotateRectangle(center, angle, radius, labelSize);
            }
            else if (textPosition == TextPosition.Outside)
            {
                // The point passed here is built inline, so no caller keeps a reference to the
                // clamped position written back into it.
                return _getOutsideLabelRectangleByPoint(
                        DrawingFactory.buildPoint(
                            center.x + Math.cos(angle) * radius,
                            center.y + Math.sin(angle) * radius),
                        center,
                        labelSize,
                        true);
            }
            else
            {
                // Any position not handled above is rejected with an AssertError.
                throw new AssertError(ErrorCode.UnknowOption, textPosition);
            }
        }

        /// <summary>
        /// Places the label at the point radius away from center along angle. It then shifts the
        /// label back toward the center by half its rotated bounding box on each axis where that
        /// point is off center. Example: center (0,0), angle 0, radius 100 and a 40-wide bounding
        /// box give the point (100,0), an x of 80 and an unchanged y.
        /// </summary>
        private _RectangleShape _rotateRectangle(
           IPoint center, double angle, double radius, ISize labelSize)
        {
            var cosV = Math.cos(angle);
            var rotateAngle = _getRotateAngle();
            var size = labelSize;
            var labelWidth = size.width;
            var labelHeight = size.height;
            var centerX = center.x;
            var centerY = center.y;
            // Built at the origin only to measure the axis-aligned bounding size of the rotated
            // label.
            var labelRect = new _RectangleShape(0, 0, labelWidth, labelHeight, rotateAngle);
            var boundingRect = labelRect.getBoundRectangle().size;
            var boundingWidth = boundingRect.width;
            var boundingHeight = boundingRect.height;
            var halfBoundingWidth = boundingWidth / 2;
            var halfBoundingHeight = boundingHeight / 2;
            var sinV = Math.sin(angle);

            var p = DrawingFactory.buildPoint(
               centerX + cosV * radius,
                centerY + sinV * radius);
            var labelX = p.x;
            var labelY = p.y;

            _RectangleShape resetRect;
            // The comparisons are exact. Only a point exactly level with the center on an axis
            // skips the shift on that axis.
            if (labelX > centerX)
            {
                if (labelY > centerY)
                {
                    resetRect = new _RectangleShape(
                        labelX - halfBoundingWidth,
                        labelY - halfBoundingHeight,
                        labelWidth,
                        labelHeight,
                        rotateAngle
                    );
                }
                else if (labelY < centerY)
                {
                    resetRect = new _RectangleShape(
                        labelX - halfBoundingWidth,
                        labelY + halfBoundingHeight,
                        labelWidth,
                        labelHeight,
                        rotateAngle
                    );
                }
                else
                {
                    resetRect = new _RectangleShape(
                        labelX - halfBoundingWidth,
                        labelY,
                        labelWidth,
                        labelHeight,
                        rotateAngle
                    );
                }
            }
            else if (labelX < centerX)
            {

                if (labelY > centerY)
                {
                    resetRect = new _RectangleShape(
                        labelX + halfBoundingWidth,
                        labelY - halfBoundingHeight,
                        labelWidth,
                        labelHeight,
                        rotateAngle
                    );
                }
                else if (labelY < centerY)
                {
                    resetRect = new _RectangleShape(
                        labelX + halfBoundingWidth,
                        labelY + halfBoundingHeight,
                        labelWidth,
                        labelHeight,
                        rotateAngle
                    );
                }
                else
                {
                    resetRect = new _RectangleShape(
                        labelX + halfBoundingWidth,
                        labelY,
                        labelWidth,
                        labelHeight,
                        rotateAngle
                    );
                }
            }
            else
            {
                if (labelY > centerY)
                {
                    resetRect = new _RectangleShape(
                        labelX,
                        labelY - halfBoundingHeight,
                        labelWidth,
                        labelHeight,
                        rotateAngle
                    );
                }
                else if (labelY < centerY)
                {
                    resetRect = new _RectangleShape(
                        labelX,
                        labelY + halfBoundingHeight,
                        labelWidth,
                        labelHeight,
                        rotateAngle
                    );
                }
                else
                {
                    resetRect = new _RectangleShape(
                        labelX,
                        labelY,
                        labelWidth,
                        labelHeight,
                        rotateAngle
                    );
                }
            }
            return resetRect;
        }

        /// <summary>
        /// Mirror of _rotateRectangle: the label is shifted away from the center by half its
        /// rotated bounding box, so its near edge touches endPosition. With ensureInbound, endX and
        /// endY are first clamped so the far edge of the box stays within the plot's data-label
        /// rectangle. The clamped values are then written back into endPosition.
        /// </summary>
        public _RectangleShape _getOutsideLabelRectangleByPoint(
            IPoint endPosition, IPoint center, ISize labelSize, bool ensureInbound)
        {
            var plotRect = _getPointView()._getPlotView()._getLayoutView()._dataLabelsRectangle();
            var angle = _getRotateAngle();

            var labelWidth = labelSize.width;
            var labelHeight = labelSize.height;
            var centerX = center.x;
            var centerY = center.y;

            _RectangleShape labelRect = new _RectangleShape(0, 0, labelWidth, labelHeight, angle);
            var boundingRect = labelRect.getBoundRectangle().size;
            var boundingWidth = boundingRect.width;
            var boundingHeight = boundingRect.height;
            var halfBoundingWidth = boundingWidth / 2;
            var halfBoundingHeight = boundingHeight / 2;

            var endX = endPosition.x;
            var endY = endPosition.y;
            var offsetRight = plotRect.right;
            var offsetLeft = plotRect.left;
            var offsetTop = plotRect.top;
            var offsetBottom = plotRect.bottom;

            // The horizontal clamp runs before the vertical branch. A point exactly above or below
            // the center gets no horizontal clamp.
            if (endX > centerX)
            {
                // Example: right edge 500, endX 480 and bounding width 40 give endX 460 and a
                // label x of 480, so the far edge lands on 500.
                if (ensureInbound && endX + boundingWidth > offsetRight)
                {
                    endX = offsetRight - boundingWidth;
                }
                if (endY > centerY)
                {
                    if (ensureInbound && endY + boundingHeight > offsetBottom)
                    {
                        endY = offsetBottom - boundingHeight;
                    }
                    labelRect = new _RectangleShape(
                        endX + halfBoundingWidth,
                        endY + halfBoundingHeight,
                        labelWidth,
                        labelHeight,
                        angle
                    );
                }
                else if (endY < centerY)
                {
                    if (ensureInbound && endY - boundingHeight < offsetTop)
                    {
                        endY = offsetTop + boundingHeight;
                    }
                    labelRect = new _RectangleShape(
                        endX + halfBoundingWidth,
                        endY - halfBoundingHeight,
                        labelWidth,
                        labelHeight,
                        angle
                    );
                }
                else
                {
                    labelRect = new _RectangleShape(
                        endX + halfBoundingWidth,
                        endY,
                        labelWidth,
                        labelHeight,
                        angle
                    );
                }
            }
            else if (endX < centerX)
            {
                if (ensureInbound && endX - boundingWidth < offsetLeft)
                {
                    endX = offsetLeft + boundingWidth;
                }
                if (endY > centerY)
                {
                    if (ensureInbound && endY + boundingHeight > offsetBottom)
                    {
                        endY = offsetBottom - boundingHeight;
                    }
                    labelRect = new _RectangleShape(
                        endX - halfBoundingWidth,
                        endY + halfBoundingHeight,
                        labelWidth,
                        labelHeight,
                        angle
                    );
                }
                else if (endY < centerY)
                {
                    if (ensureInbound && endY - boundingHeight < offsetTop)
                    {
                        endY = offsetTop + boundingHeight;
                    }
                    labelRect = new _RectangleShape(
                        endX - halfBoundingWidth,
                        endY - halfBoundingHeight,
                        labelWidth,
                        labelHeight,
                        angle
                    );
                }
                else
                {
                    labelRect = new _RectangleShape(
                        endX - halfBoundingWidth,
                        endY,
                        labelWidth,
                        labelHeight,
                        angle
                    );
                }
            }
            else
            {
                if (endY > centerY)
                {
                    if (ensureInbound && endY + boundingHeight > offsetBottom)
                    {
                        endY = offsetBottom - boundingHeight;
                    }
                    labelRect = new _RectangleShape(
                        endX,
                        endY + halfBoundingHeight,
                        labelWidth,
                        labelHeight,
                        angle
                    );
                }
                else if (endY < centerY)
                {
                    if (ensureInbound && endY - boundingHeight < offsetTop)
                    {
                        endY = offsetTop + boundingHeight;
                    }
                    labelRect = new _RectangleShape(
                        endX,
                        endY - halfBoundingHeight,
                        labelWidth,
                        labelHeight,
                        angle
                    );
                }
                else
                {
                    labelRect = new _RectangleShape(
                        endX,
                        endY,
                        labelWidth,
                        labelHeight,
                        angle
                    );
                }
            }
            // Writing back changes the caller's point. _layoutContent relies on this so that
            // _endPoint, and with it the connecting line, ends where the label was actually
            // placed.
            if (ensureInbound)
            {
                endPosition.x = endX;
                endPosition.y = endY;
            }
            return labelRect;
        }

        protected override void _renderConnectingLine(IRender render, IRenderContext context)
        {
            //没有 connectingLineStyle 属性时，不绘制折线
            if (__option.connectingLineStyle == null)
            {
                return;
            }
            //如果 linePoints 有值 绘制折线
            if (linePoints != null && linePoints.Count > 1)
            {
                render.beginTransform();
                _applyConnectingLineStyle(render);
                // drawLines takes x and y as separate lists, so the points are split with two map
                // calls. The last two arguments are passed as null.
                render.drawLines(
                    linePoints.map<double, IPoint>(a => a.x), 
                    linePoints.map<double, IPoint>(a => a.y), null, null);
                render.restoreTransform();
            }
            else
            {

                //当没有 linePoints 时 按照之前的逻辑绘制左右两侧的折线
                base._renderConnectingLine(render, context);
            }
        }
        /// <summary>
        /// A non-null rectangle means the caller fixes the placement, so the base layout is used as
        /// is. Otherwise the label is measured with maxWidth and unbounded height and placed from
        /// the bar's own geometry.
        /// </summary>
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            if (rectangle != null)
            {
                base._layoutContent(render, rectangle, context);
                return;
            }
            var pointView = _pointView;
            var groupView = pointView._getCartesianSeriesView()._getCartesianGroupView();
            var size = _measure(render, DrawingFactory.buildSize(maxWidth, double.PositiveInfinity))._size;
            double? offset = __option.offset;
            IPoint startPoint = null, endPoint = null;
            var position = _position();

            var center = pointView._getCenter();
            // Labels are aimed at the middle of the bar's angular span.
            var angle = pointView._getStartAngle() + pointView._getSweepAngle() / 2;
            double radius;
            switch (position)
            {
                case TextPosition.Inside:
                    // Inside puts the text at the midpoint of the ring between inner and outer
                    // radius. The start and end points coincide, and the text angle follows the
                    // slice angle.
                    radius = pointView._getInnerRadius() + (pointView._getRadius() - pointView._getInnerRadius()) / 2;
                    startPoint = pointView._getPointCoordOnDonutShape(angle, radius);
                    endPoint = startPoint.clone();

                    _textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - size.width / 2, endPoint.y - size.height / 2, size.width, size.height), context);
                    _setTextAngle(angle);
                    _setTextLocation(DrawingFactory.buildPoint(endPoint.x, endPoint.y));
                    break;
                default:
                    // Every other position starts from the outer edge of the bar.
                    radius = pointView._getRadius();
                    startPoint = pointView._getPointCoordOnDonutShape(angle, radius);
                    if (position == TextPosition.Auto)
                    {
                        // The radius from the vertical axis's _calculateRadius is cast from a
                        // nullable, so it must not be null here. The polygonal override returns
                        // null for a missing radial axis or an angle outside the axis sweep.
                        position = _calculatePosition(
                            position, center, angle, (double)_calculateRadius(groupView._verticalAxisView() as IRadialAxisView, angle), size, offset);
                    }
                    // After Auto is resolved, only Center is handled separately. Every other
                    // result takes the outside path below.
                    switch (position)
                    {
                        case TextPosition.Center:
                            // offset is nullable, so any non-null offset, zero included, is
                            // applied. For Center it moves the end point inward.
                            if (offset != default)
                            {
                                radius -= (double)offset;
                            }
                            endPoint = pointView._getPointCoordOnDonutShape(angle, radius);

                            var _ = _rotateRectangle(center, angle, radius, size);
                            _setTextAngle(_.angle);
                            _setTextLocation(_.center);
                            _textView()._layout(render, DrawingFactory.buildRectangle(
                                _.center.x - size.width / 2, _.center.y - size.height / 2, size.width, size.height), context);
                            break;
                        default:
                            // Here a non-null offset moves the end point outward. For example,
                            // outer radius 120 with offset 10 aims at radius 130.
                            if (offset != default)
                            {
                                radius += (double)offset;
                            }
                            endPoint = pointView._getPointCoordOnDonutShape(angle, radius);
                            // ensureInbound is true, so endPoint may be moved to keep the label
                            // inside the data-label area. The moved point becomes _endPoint.
                            var boundRect = _getOutsideLabelRectangleByPoint(endPoint, center, size, true);

                            _setTextAngle(boundRect.angle);

                            _setTextLocation(boundRect.center);

                            _textView()._layout(render, DrawingFactory.buildRectangle(
                                        boundRect.center.x - size.width / 2,
                                        boundRect.center.y - size.height / 2,
                                        size.width, size.height), context);
                            break;
                    }
                    break;
            }
            // With a Center line position the line starts mid-ring instead of at the point chosen
            // above. The end point is the label's end point in both cases.
            if (_linePosition() == LinePosition.Center)
            {
                radius = pointView._getInnerRadius() + (pointView._getRadius() - pointView._getInnerRadius()) / 2;
                _startPoint = pointView._getPointCoordOnDonutShape(angle, radius);
            }
            else
            {
                _startPoint = startPoint;
            }
            _endPoint = endPoint;
        }
    }
}
