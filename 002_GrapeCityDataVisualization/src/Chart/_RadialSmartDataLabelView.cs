/*
 * Lays out and draws a multi-line data label for a radial chart point. The label is anchored at a
 * start point on a circle of radius _offset around the group centre, at angle _angle, and joined
 * back to the data point by a leader line. The constructor fixes the origin and computes the start
 * point. _layoutContent then measures the text and builds two rectangles: the whole label box and
 * a 20-unit horizontal leader segment beside the start point. _offsetx and _offsety shift the
 * start point and both rectangles together, sliding along the circle when the radius is kept, and
 * _drawView renders the leader lines, box and text from that shared state.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _RadialSmartDataLabelView : _BaseView<IPointView>, IRadialSmartDataLabelView, IDataLabelView, IView, IQueryInterface, IOverlapLabelView, ILabelView, IViewWithHitTest, IDataLabelModel, IViewModel, IModel
    {
        public const double _LeftTop = 1;
        public const double _RightTop = 2;
        public const double _LeftBottom = 3;
        public const double _RightBottom = 4;
        public const double _LINESZIE = 20;
        public _RadialSmartDataLabelView(IPlotConfigTextOption option, IPointView ownerView,
            double angle, double offset, double ex, double ey, IDataLabelContent content, IPlotView plotView, IColor defaultStroke = null) : base(ownerView)
        {
            _option = option;
            _plotview = plotView;

            // The text is split on newlines; each piece is measured and drawn as its own line.
            _lines = StringExtension.split(content.text, "\n");
            // The origin is the data point that the connecting line runs back to.
            _originlocate = DrawingFactory.buildPoint(ex, ey);


            // The angle is reduced modulo 2π before the offset is set. _determinestartpoi needs
            // both values, so the start point is first computed by the _setOffset call. No start
            // point exists yet, so no rectangle is shifted. In C# the remainder keeps its sign, so
            // a negative angle stays negative.
            _setAngle(angle % _Utility._PI2);
            _setOffset(offset);

            this.defaultStroke = defaultStroke;
        }

        /// <summary>
        /// Centre of the radial group; the owner must be an ICartesianPointView or the cast throws.
        /// </summary>
        protected double _getCenterX()
        {
            return (((ICartesianPointView)_owner)._getCartesianSeriesView()._getCartesianGroupView()._cx());
        }

        protected double _getCenterY()
        {
            return (((ICartesianPointView)_owner)._getCartesianSeriesView()._getCartesianGroupView()._cy());
        }

        private readonly List<string> _lines;
        private readonly IPlotView _plotview;
        private readonly IPoint _originlocate;
        private readonly IPlotConfigTextOption _option;
        /// <summary>
        /// Covers the whole label, text plus leader segment; it is replaced by _layoutContent.
        /// </summary>
        private IRectangle _rect = _Rectangle.ReadOnlyRect;
        private double _position;
        /// <summary>
        /// The horizontal leader segment beside _start: 20 wide and as tall as the text. It stays
        /// null until _layoutContent runs.
        /// </summary>
        private IRectangle lastlabelrect;
        /// <summary>
        /// Angle in radians and radius of _start around the group centre; both are null until set.
        /// </summary>
        private double? _angle;
        private double? _offset;
        private IPoint _start;
        private IColor _defaultStroke = _CssColor._defaultStyleColor();
        public IRectangle _rectangle()
        {
            return _rect;
        }

        protected void _updateRectangle(IRectangle value)
        {
            _rect = value;
        }

        public string text
        {
            // Joins the lines with no separator, so the split newlines are not restored; "a\nb"
            // yields "ab".
            get { return string.Join("", _lines); }
        }

        public IViewModel parent
        {
            get { return _owner; }
        }

        public ElementType type
        {
            get { return ElementType.DataPointLabel; }
        }

        public IColor defaultStroke
        {
            // A null value is ignored, so the default style colour stays in place.
            set
            {
                if (value != null)
                {
                    _defaultStroke = value;
                }
            }
        }

        public _RectangleShape _rectangleShape()
        {
            return null;
        }

        public double _getPosition()
        {
            return _position;
        }

        /// <summary>
        /// Pushes the box onto one side of the centre. For Left, a right edge past the centre x is
        /// moved left onto the centre; for any other value, a left edge before the centre is moved
        /// right onto it. E.g. centre x 100, Right, box left 90 gives _offsetx(10). The move keeps
        /// the radius, so _offsetx may refuse it and leave the box unchanged.
        /// </summary>
        public void _setPosition(double value)
        {
            _position = value;
            var rect = _rectangle();
            if (value == (double)Position.Left)
            {
                if (rect != null && rect.right > _getCenterX())
                {
                    var offx = _getCenterX() - rect.right;
                    _offsetx(offx);
                    return;
                }
            }
            else if (rect != null && rect.left < _getCenterX())
            {
                var offx = _getCenterX() - rect.left;
                _offsetx(offx);
            }
        }

        /// <summary>
        /// Moves the box, start point and leader segment horizontally by x. With keepradius the
        /// move stands only if the new start x lies strictly within _offset of the centre; the
        /// start then slides along the circle and the box and segment follow its vertical change.
        /// Otherwise everything is reverted and false is returned. Without keepradius the move
        /// stands and _offset becomes the new distance from the centre.
        /// </summary>
        public bool _offsetx(double x, bool keepradius = true)
        {
            var rect = _rectangle();

            rect.left += x;
            _start.x += x;

            lastlabelrect.left += x;
            if (keepradius)
            {
                if (_offset != null)
                {
                    if (Math.abs(_start.x - _getCenterX()) < _offset)
                    {
                        var offsetx = _start.x - _getCenterX();
                        // acos gives 0..π, so a start in the negative-sine half is mapped to 2π −
                        // acos to keep it there. E.g. centre (100,100), radius 50, start (150,100)
                        // at angle 0, x = -30: dx = 20, acos(0.4) ≈ 1.159, new start y ≈ 100 +
                        // 0.917·50 ≈ 145.8, and the tops grow by about 45.8.
                        var calax = Math.acos(offsetx / _offset);
                        _angle = Math.sin(_angle) < 0 ? _Utility._PI2 - calax : calax;
                        var lasty = _start.y;
                        _start.y = Math.sin(_angle) * (double)_offset + _getCenterY();
                        lastlabelrect.top += _start.y - lasty;
                        rect.top += _start.y - lasty;
                        _updateRectangle(rect);
                        return true;
                    }
                }
            }
            // Reached when the radius cannot be kept; all three shifts are undone so the label is
            // unchanged.
            if (keepradius)
            {
                rect.left -= x;
                lastlabelrect.left -= x;
                _updateRectangle(rect);
                _start.x -= x;
                return false;
            }
            else
            {
                // The start is left off the old circle, and the radius is recomputed from it so
                // later radius-keeping moves use the new circle.
                var offsetx = _start.x - _getCenterX();
                var offsety = _start.y - _getCenterY();
                _offset = Math.sqrt(offsetx * offsetx + offsety * offsety);
                return true;
            }
        }
        /// <summary>
        /// Vertical counterpart of _offsetx. It shifts by y; with keepradius it slides the start
        /// along the circle and recomputes only x, or reverts and returns false when the new y is
        /// not strictly within _offset of the centre.
        /// </summary>
        public bool _offsety(double y, bool keepradius)
        {
            var rect = _rectangle();

            rect.top += y;
            _start.y += y;

            lastlabelrect.top += y;

            if (keepradius)
            {
                if (_offset != null)
                {
                    if (Math.abs(_start.y - _getCenterY()) < _offset)
                    {
                        var offsety = _start.y - _getCenterY();
                        // asin gives -π/2..π/2, and the current angle's range decides the mapping
                        // back. Angles in [π/2, 1.5π) use π − asin to stay on the left half, and
                        // angles above 1.5π add 2π. E.g. centre (100,100), radius 50, angle π, y =
                        // 30: asin(0.6) ≈ 0.644, the angle becomes ≈ 2.498, and start x = 100 −
                        // 0.8·50 = 60.
                        var calay = Math.asin(offsety / _offset);
                        if (_angle != null)
                        {
                            if (_angle >= Math.PI / 2 && _angle < Math.PI)
                            {
                                calay = Math.PI - calay;
                            }

                            if (_angle >= Math.PI && _angle < Math.PI * 1.5)
                            {
                                calay = Math.PI - calay;
                            }
                            if (_angle > Math.PI * 1.5 && _angle < _Utility._PI2)
                            {
                                calay = _Utility._PI2 + calay;
                            }
                        }
                        _angle = calay;
                        var lastx = _start.x;
                        _start.x = Math.cos(_angle) * (double)_offset + _getCenterX();

                        lastlabelrect.left += _start.x - lastx;
                        rect.left += _start.x - lastx;
                        _updateRectangle(rect);
                        return true;
                    }
                }
            }
            if (keepradius)
            {
                rect.top -= y;
                lastlabelrect.top -= y;
                _updateRectangle(rect);
                _start.y -= y;
                return false;
            }
            // Without keepradius the radius is recomputed from the moved start.
            var offsetx = _start.x - _getCenterX();
            var offy = _start.y - _getCenterY();
            _offset = Math.sqrt(offsetx * offsetx + offy * offy);
            return true;
        }

        public double? _getAngle()
        {
            return _angle;
        }

        /// <summary>
        /// Setting the angle or offset moves the start point on the circle and drags an already
        /// laid-out box and leader segment with it.
        /// </summary>
        public void _setAngle(double? value)
        {
            _angle = value;
            _determinestartpoi();
        }

        /// <summary>
        /// Does nothing until both angle and offset are set and not NaN. When a previous start
        /// exists, the box and lastlabelrect are shifted by the start's movement, so lastlabelrect
        /// must already have been built by _layoutContent.
        /// </summary>
        private void _determinestartpoi()
        {
            if (_angle != null)
            {
                if (!Functions.isNaN(_angle))
                {
                    if (_offset != null)
                    {
                        if (!Functions.isNaN(_offset))
                        {
                            var offang = (double)_angle;
                            var radius = (double)_offset;
                            // Point on the circle: centre + (cos θ, sin θ)·radius.
                            var startpoint = DrawingFactory.buildPoint(Math.cos(offang) * radius + _getCenterX(), Math.sin(offang) * radius + _getCenterY());
                            if (_start != null)
                            {
                                var offsetx = startpoint.x - _start.x;
                                var rect = _rectangle();
                                lastlabelrect.left += offsetx;
                                rect.left += offsetx;
                                var offsety = startpoint.y - _start.y;
                                rect.top += offsety;
                                _updateRectangle(rect);
                                lastlabelrect.top += offsety;
                            }
                            _start = startpoint;
                        }
                    }
                }
            }
        }

        public double? _getOffset()
        {
            return _offset;
        }

        public void _setOffset(double? value)
        {
            _offset = value;
            _determinestartpoi();
        }

        public IPoint _startpoint()
        {
            return _start;
        }

        public bool visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// Lays out with no bounding rectangle; _layoutContent does not use the one passed through.
        /// </summary>
        public void _layoutLabel(IRender render, IRenderContext context)
        {
            _layout(render, null, context);
        }

        public void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            _layoutContent(render, rectangle, context);
        }

        /// <summary>
        /// Measures the lines with the same style used for drawing. It then builds a box whose
        /// vertical centre is the start point and whose width is the widest line plus the 20-unit
        /// segment. E.g. start (200,80) with two 40×12 lines at angle 0 gives box (200,68,60,24)
        /// and segment (200,68,20,24).
        /// </summary>
        protected void _layoutContent(IRender render, IRectangle rect, IRenderContext context)
        {
            ISize size;
            IRectangle linerect;

            // Rebuilt from scratch, so earlier shifts to the segment are discarded.
            lastlabelrect = DrawingFactory.buildRectangle(0, 0, 0, 0);

            render.beginTransform();
            _applyStyle(render, _plotview);

            size = DrawingFactory.buildSize(0, 0);

            foreach (var line in _lines)
            {
                var linesize = render.measureSingleLineString(line);
                if (linesize.width > size.width)
                {
                    size.width = linesize.width;
                }

                size.height += linesize.height;
            }

            lastlabelrect.width = 20;
            this.lastlabelrect.height = size.height;

            render.restoreTransform();

            linerect = DrawingFactory.buildRectangle(_startpoint().x, _startpoint().y - size.height / 2,
                size.width + this.lastlabelrect.width, size.height);

            // Start points in the left half of the circle (cos θ < 0) grow the box leftwards, and
            // the segment then ends on the start point. With the example above at angle π, the box
            // is (140,68,60,24) and the segment (180,68,20,24).
            if (_angle > Math.PI / 2 && _angle < Math.PI * 1.5)
            {
                linerect.left -= linerect.width;
                this.lastlabelrect.left = this._start.x - this.lastlabelrect.width;
            }
            else
            {
                this.lastlabelrect.left = this._start.x;
            }
            this.lastlabelrect.top = linerect.top;
            _updateRectangle(linerect);
        }

        /// <summary>
        /// Draws, in order, the connecting lines, the box background and border, and the text, each
        /// under its own style transform.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            IRectangle rect = null;
            ISize linesize;
            IRectangle labelrect = _rectangle();

            render.beginTransform();
            _applyStyle(render, _plotview);
            // Both leader lines are drawn only when a connecting line style is configured: one
            // from the start point back to the data point, then a horizontal one through the
            // middle of the segment.
            if (_applyConnectingLineStyleOption(_plotview) != null)
            {
                render.beginTransform();
                _applyConnectingLineStyle(render, _plotview);
                render.drawLine(this._start.x, this._start.y,
                    this._originlocate.x, this._originlocate.y, null, null);
                render.drawLine(this.lastlabelrect.left, this.lastlabelrect.top + this.lastlabelrect.height / 2,
                    this.lastlabelrect.right, this.lastlabelrect.top + this.lastlabelrect.height / 2, null, null);
                render.restoreTransform();
            }
            render.beginTransform();
            _applyBorderStyle(render);
            _applyBackgroundStyle(render);
            // The framed box leaves out the leader segment: for Right it starts at the segment's
            // right edge, for Left at the label's left edge. Both are 20 narrower than the label.
            if (_position == (double)Position.Right)
            {
                rect = DrawingFactory.buildRectangle(lastlabelrect.right, labelrect.top, labelrect.width - lastlabelrect.width,
                    labelrect.height);
            }
            else if (_position == (double)Position.Left)
            {
                rect = DrawingFactory.buildRectangle(labelrect.left, labelrect.top, labelrect.width - lastlabelrect.width,
                    labelrect.height);
            }
            // The box is drawn only when the fill is not transparent or a stroke width is set.
            if (!_ColorUtility._isTransparent(render.fill) || render.strokeWidth > 0)
            {
                render.drawRect(rect.left, rect.top, rect.width, rect.height, null, null);
            }


            render.restoreTransform();

            double offsety = labelrect.top;
            // Lines are stacked from the label top, each advanced by its measured height. Except
            // for Left, the text starts after the 20-unit segment.
            foreach (var item in _lines)
            {
                linesize = render.measureSingleLineString(item);
                if (_position == (double)Position.Left)
                {
                    render.drawSingleLineString(item, labelrect.left, offsety, null, null);
                }
                else
                {
                    render.drawSingleLineString(item, labelrect.left + this.lastlabelrect.width, offsety, null, null);
                }
                offsety += linesize.height;
            }
            render.restoreTransform();
        }

        /// <summary>
        /// Applies the plot-wide text style, then the data-label style and text style, so the
        /// data-label settings are applied last.
        /// </summary>
        protected void _applyStyle(IRender render, IPlotView plotView)
        {
            _OptionUtility._applyTextStyleOption(render, plotView._getPlotDefinition()._plotConfigOption.textStyle);
            _OptionUtility._applyStyleOption(render, plotView._getDataLabelOptionForPointView().style);
            _OptionUtility._applyTextStyleOption(render, plotView._getDataLabelOptionForPointView().textStyle);
        }

        /// <summary>
        /// The border starts from the default border style and stroke. Line styles from the
        /// configuration, the plot area and the data label are then applied in that order.
        /// </summary>
        protected void _applyBorderStyle(IRender render)
        {
            _StyleUtility._applyStyle(render, _ViewUtility._defaultBorderStyle());
            _StyleUtility._applyStroke(render, _defaultStroke);
            _OptionUtility._applyLineStyleFromStyleOption(render, _plotview._getPlotDefinition()._getDvConfigOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(render, _plotview._getPlotDefinition()._getPlotAreaOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(render, _plotview._getDataLabelOptionForPointView().style);
        }

        /// <summary>
        /// The fill starts as none, so the box gets a background only if one of the three style
        /// options sets a fill.
        /// </summary>
        protected void _applyBackgroundStyle(IRender render)
        {
            _StyleUtility._applyFill(render, _CssColor._none());
            _OptionUtility._applyFillStyleFromStyleOption(render, _plotview._getPlotDefinition()._getDvConfigOption().style);
            _OptionUtility._applyFillStyleFromStyleOption(render, _plotview._getPlotDefinition()._getPlotAreaOption().style);
            _OptionUtility._applyFillStyleFromStyleOption(render, _plotview._getDataLabelOptionForPointView().style);
        }

        private IStyleOption _applyConnectingLineStyleOption(IPlotView plotView)
        {
            return _option.connectingLineStyle;
        }

        /// <summary>
        /// Builds a fresh style from the connecting line option; when the option gives no stroke,
        /// _defaultStroke is used instead.
        /// </summary>
        protected void _applyConnectingLineStyle(IRender render, IPlotView plotView)
        {
            IStyle style;
            var allowstrockstyle = _applyConnectingLineStyleOption(plotView);
            if (allowstrockstyle != null)
            {
                double? stroke;
                stroke = null;
                style = _StyleUtility._buildStyle(stroke, null, null, null, null, null);
                _OptionUtility._applyLineStyleFromStyleOption(style, allowstrockstyle);
                if (style.stroke == null)
                {
                    style.stroke = _defaultStroke;
                }
                _StyleUtility._applyStyle(render, style);
            }
        }

        /// <summary>
        /// Always reports no overlap, and _setOverlap ignores its value.
        /// </summary>
        public bool? _getOverlap()
        {
            return false;
        }

        public void _setOverlap(bool? value)
        {
        }

        /// <summary>
        /// Rotated shape centred on the label box, using the current angle, or 0 when it is unset.
        /// </summary>
        public IRectangleShape _getRotatedRectangle()
        {
            var rect = this._rectangle();
            return new _RectangleShape(rect.center.x, rect.center.y, rect.width, rect.height, _Utility._toNonNullNumber(_angle, 0));
        }

        public string _getText()
        {
            return text;
        }

        /// <summary>
        /// Returns null for every point, so the label itself yields no hit.
        /// </summary>
        public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            return null;
        }

        /// <summary>
        /// Answers to its own interface name; other names are handled by the base view.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IRadialSmartDataLabelView")
            {
                return this;
            }
            else
            {
                return base.queryInterface(name);
            }
        }
    }
}
