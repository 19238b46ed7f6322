/*
 * Places and draws a multi-line data label around the centre of its group. The label's start point
 * lies on a circle of radius _offset at _angle. A connector runs from that point to a fixed end
 * point, and a short horizontal leader joins it to the text box. The constructor sets the angle
 * and then the offset, and the start point exists only once both are valid numbers. _layoutContent
 * must then run before drawing or moving, because it creates the leader and label rectangles.
 * Modify, _offsetx, _offsety and _setPosition shift those rectangles together with the start
 * point, either sliding it around the circle or changing the radius.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <exclude />
    public class _RadialSmartDataLabelView : _BaseView<IPointView> , IRadialSmartDataLabelView {
        /// <exclude />
        public const double _LeftTop = 1;
        /// <exclude />
        public const double _RightTop = 2;
        /// <exclude />
        public const double _LeftBottom = 3;
        /// <exclude />
        public const double _RightBottom = 4;
        /// <exclude />
        public const double _LINESZIE = 20;
        /// <summary>
        /// One entry per newline-separated row of the content text; each row is measured and drawn
        /// separately, stacked top to bottom.
        /// </summary>
        private readonly System.Collections.Generic.List<string> _lines;

        private readonly IPlotView _plotView;
        /// <summary>
        /// Far end of the connector line, fixed at construction from ex and ey; no move or angle
        /// change updates it.
        /// </summary>
        private readonly IPoint _endpoint;
        private readonly GrapeCity.DataVisualization.Options.IPlotConfigTextOption _option;
        /// <summary>
        /// Bounds of text plus leader; holds the shared read-only rectangle until _layoutContent
        /// replaces it.
        /// </summary>
        private IRectangle _previousRectangle = _Rectangle.ReadOnlyRect;
        /// <summary>
        /// Compared with the four position constants: _LeftTop and _LeftBottom draw text from the
        /// rectangle's left edge, while any other value, including the initial 0, draws it after
        /// the leader.
        /// </summary>
        private double _position;
        /// <summary>
        /// Leader box, _LINESZIE wide and as tall as the text; the horizontal leader is drawn
        /// through its vertical middle. It is created in _layoutContent, which must run before any
        /// move.
        /// </summary>
        private IRectangle _line;
        /// <summary>
        /// Radians; the start point is centre + _offset·(cos, sin) of this angle.
        /// </summary>
        private double? _angle;
        private double? _offset;
        /// <summary>
        /// Stays null until both angle and offset hold non-NaN values.
        /// </summary>
        private IPoint _startPoint;
 
        private IColor _defaultStroke = _CssColor._defaultStyleColor();

        /// <exclude />
        public _RadialSmartDataLabelView(GrapeCity.DataVisualization.Options.IPlotConfigTextOption option, IPointView ownerView, double angle, double offset, double ex, double ey, IDataLabelContent content, IPlotView plotView, IColor defaultStroke = null) : base(ownerView) {

 
            _option = option;
            _plotView = plotView;
            // Rows are split only on "\n", so "a\nb" gives two rows and an empty string gives one
            // empty row.
            _lines = System.Linq.Enumerable.ToList(content.text.split("\n"));

            _endpoint = DrawingFactory.buildPoint(ex, ey);
     
            // Reduces the angle by whole turns of _Utility._PI2, e.g. 7 becomes about 0.717; C#
            // remainder keeps the sign, so negative angles stay negative. Modify does nothing yet
            // because the offset is still null.
            _setAngle(angle % _Utility._PI2);
            // With the angle now set, this computes the first start point; no rectangle is shifted
            // because there was no previous start point.
            _setOffset(offset);
            // A null argument keeps the default style colour, through the setter's null check.
            this.defaultStroke = defaultStroke;
 
         }

        /// <exclude />
        protected double _getCenterX(){
            // The owner must be an ICartesianPointView; the centre comes from its series' group
            // view.
            return ((ICartesianPointView)(_owner))._getCartesianSeriesView()._getCartesianGroupView()._cx(); 
        }

        /// <exclude />
        protected double _getCenterY(){
            return ((ICartesianPointView)(_owner))._getCartesianSeriesView()._getCartesianGroupView()._cy();
        }

        /// <exclude />
        public IRectangle _rectangle(){
            return _previousRectangle;
        }

        /// <exclude />
        protected void _updateRectangle(IRectangle value) {
            _previousRectangle = value;
        }
 
        /// <exclude />
        public string text => System.Linq.Enumerable.ToList(_lines).join("");

        /// <exclude />
        public IViewModel parent => _owner;
 
        /// <exclude />
        public GrapeCity.DataVisualization.Options.ElementType type => GrapeCity.DataVisualization.Options.ElementType.DataLabel;

        /// <exclude />
        public IColor defaultStroke {
            set {
                if (value != null) {
                    _defaultStroke = value;
                }
            }
        }

        /// <exclude />
        public _RectangleShape _rectangleShape() {
            // Always null; callers needing a shape use _getRotatedRectangle.
            return null;
        }

        /// <exclude />
        public double _getPosition() {
            return _position;
        }

        /// <exclude />
        public void _setPosition(double value) {
            _position = value;
            var rect = _rectangle(); 

            // Left-side labels must not cross the centre line: with centre x 200 and right edge
            // 230, the label is moved by -30.
            if (value == _RadialSmartDataLabelView._LeftTop || value == _RadialSmartDataLabelView._LeftBottom) {
                if (rect != null && rect.right > _getCenterX()) {
                    _offsetx(_getCenterX() - rect.right);
                }
            } else if (rect!=null && rect.left < _getCenterX()) {
                // Right-side labels whose left edge is left of the centre are pushed right by the
                // gap, e.g. left 180 and centre 200 gives +20.
                var offset = _getCenterX() - rect.left; 
                // The result is ignored; if the radius cannot be kept, _offsetx undoes the move,
                // so the label stays where it was.
                _offsetx(offset);
            }
        }

        /// <exclude />
        public bool _offsetx(double x, bool keepradius = true)
        {
            // The rectangle, start point and leader move by the same x first; depending on the
            // branch below this is kept, corrected in y, or undone.
            var rect = _rectangle();
            rect.left += x;
            _startPoint.x += x;
            _line.left += x;

            if (keepradius) {
                // A point on the same circle with this x exists only while the horizontal distance
                // from the centre is less than the radius.
                if (TypeScript.Math.abs(_startPoint.x - _getCenterX())<_offset) {
                    var tmp = TypeScript.Math.acos((_startPoint.x - _getCenterX())/(double)_offset);
                    // acos returns 0..π, so when the old angle had a negative sine the result is
                    // mirrored to _PI2 - tmp to stay on that half. Example: centre (0,0), radius
                    // 100, start (100,0), x = -40 gives acos(0.6) ≈ 0.927, new start y ≈ 80.
                    _angle = TypeScript.Math.sin(_angle) < 0 ? _Utility._PI2 - tmp : tmp;
                    var previousY = _startPoint.y;
                    _startPoint.y = TypeScript.Math.sin(_angle) * (double)_offset + _getCenterY();

                    var offset = _startPoint.y - previousY;
                    // The y change from putting the point back on the circle is applied to the
                    // rectangle and leader, so all three stay aligned.
                    rect.top += offset;

                    _updateRectangle(rect);
                    _line.top += offset;
                    return true;
                }
            }

            if (keepradius) {
                // The radius cannot be kept, so the horizontal move is undone and false is
                // returned.
                rect.left -= x;
                _startPoint.x -= x;
                _line.left -= x;
                _updateRectangle(rect);
                return false;
            } else {
                // Without keeping the radius the moved point is kept and the radius becomes its
                // distance from the centre; the angle is left unchanged.
                var deltax = _startPoint.x - _getCenterX();
                
                var deltay = _startPoint.y - _getCenterY();
                _offset = TypeScript.Math.sqrt(deltax * deltax + deltay * deltay);
                return true;
            }
        }

        /// <exclude />
        public bool _offsety(double y,bool keepradius) {
            var rect = _rectangle();
            rect.top += y;
            _startPoint.y += y;
            _line.top += y;

            if (keepradius) {
                // Same scheme as _offsetx but solving for the angle from the vertical distance.
                if (TypeScript.Math.abs(_startPoint.y - _getCenterY()) < this._offset) {
                    var rady2 = _startPoint.y - _getCenterY();
                    // asin returns -π/2..π/2, so the old angle's quadrant picks the branch. The
                    // second and third quadrants use π - tmp, and the fourth uses _PI2 + tmp with
                    // tmp negative. An angle exactly at 1.5π matches none of the ranges and keeps
                    // tmp. Example: radius 100, angle π, y = 30 gives asin(0.3) ≈ 0.305, angle ≈
                    // 2.837, start x ≈ -95.4.
                    var tmp = TypeScript.Math.asin(rady2 / (double)this._offset);
                    if (_angle != null && _angle >= TypeScript.Math.PI / 2 && _angle < TypeScript.Math.PI) {
                        tmp = TypeScript.Math.PI - tmp;
                    } else if (_angle != null && _angle >= TypeScript.Math.PI && _angle < 1.5 * TypeScript.Math.PI) {
                        tmp = TypeScript.Math.PI - tmp;
                    } else if (_angle != null && _angle > 1.5 * TypeScript.Math.PI && _angle < _Utility._PI2) {
                        tmp = _Utility._PI2 + tmp;
                    }
                    _angle = tmp;

                    var previousX = _startPoint.x;
                    _startPoint.x = TypeScript.Math.cos(_angle) * (double)this._offset + _getCenterX();
                    var offset = _startPoint.x - previousX;
                    // The x change from staying on the circle moves the rectangle and leader along
                    // with the start point.
                    rect.left += offset;

                    _line.left += offset;
                    _updateRectangle(rect);
                    return true;
                }
            }

            if (keepradius) {
                // Undoes the vertical move when no point on the circle fits and returns false.
                rect.top -= y;
                _startPoint.y -= y;
                _line.top -= y;
                _updateRectangle(rect);
                return false;
            } else {
                var deltax = _startPoint.x - _getCenterX();
                
                var deltay = _startPoint.y - _getCenterY();
                _offset = TypeScript.Math.sqrt(deltax * deltax + deltay * deltay);
                return true;
            }
        }

        /// <exclude />
        public double? _getAngle() {
            return _angle;
        }

        /// <exclude />
        public void _setAngle(double? value) {
            _angle = value;
            Modify();
        }
        /// <summary>
        /// Recomputes the start point from angle and offset; it does nothing while either is null
        /// or NaN.
        /// </summary>
        void Modify() {
            if (_angle!=null) {
                if (!TypeScript.Functions.isNaN(_angle)) {
                    if (_offset != null) {
                        if (!(TypeScript.Functions.isNaN(_offset))) {
                            var angle = (double)_angle ;
                            var startx = TypeScript.Math.cos(angle) * (double)_offset + _getCenterX();
                            var starty = TypeScript.Math.sin((double)(angle)) * (double)(_offset) + _getCenterY();
                            var startpoint = DrawingFactory.buildPoint(startx, starty);
                            // After the first placement, the rectangle and leader are moved by the
                            // start point's delta, so changing the angle carries an already
                            // laid-out label along.
                            if(_startPoint != null){
                                var deltax2 = startpoint.x - _startPoint.x;
                                var deltay2 = startpoint.y - _startPoint.y;

                                var rect2 = _rectangle();
                                rect2.left += deltax2;
                                rect2.top += deltay2;
                                _updateRectangle(rect2);
                                _line.left += deltax2;
                                _line.top += deltay2;
                            }
                            _startPoint = startpoint;
                        }
                    }
                }
            }
        }

        /// <exclude />
        public double? _getOffset() {
            return _offset;
        }

        /// <exclude />
        public void _setOffset(double? value) {
            _offset = value;
            Modify();
        }

        /// <exclude />
        public IPoint _startpoint() {
            return _startPoint;
        }

        /// <exclude />
        public bool visible {
            get {
                return _visible;
            }
            set {
                _visible = value;
            }
        }
 
        /// <exclude />
        public void _layoutLabel(IRender render, IRenderContext context) { 
            _layout(render, null, context);
        }

        /// <exclude />
        public void _layout(IRender render, IRectangle rectangle, IRenderContext context) {
            _layoutContent(render, rectangle, context);
        }

        /// <exclude />
        protected void _layoutContent(IRender render, IRectangle rect, IRenderContext context) {
            // The leader box is rebuilt on each layout; its size is fixed here and its position
            // after the side is chosen.
            _line = DrawingFactory.buildRectangle(0, 0, 0, 0);

            // The label's text style is applied inside a transform so measurement uses the label
            // font, and restoreTransform drops it afterwards.
            render.beginTransform();
            _applyStyle(render, _plotView);

            var size = DrawingFactory.buildSize(0, 0);
            // Width is the widest row and height the sum of rows: rows 40×15 and 30×15 give 40×30.
            foreach (var line in _lines) {
                var tmp = render.measureSingleLineString(line);
                if (tmp.width > size.width) {
                    size.width = tmp.width;
                }
                size.height += tmp.height;
            }

            _line.width = _RadialSmartDataLabelView._LINESZIE;
            // The box starts at the start point, is vertically centred on it, and is wide enough
            // for text plus leader. For start (100,50) and text 40×30 this gives (100,35,60,30).
            var rectangle = DrawingFactory.buildRectangle(_startpoint().x, _startpoint().y - size.height / 2, size.width + _line.width, size.height);
            _line.height = size.height;
            render.restoreTransform();


            // For angles strictly between π/2 and 3π/2 the label extends left of the start point.
            // In the example the box moves to left 40 and the leader spans 80..100; otherwise the
            // leader spans 100..120.
            if (_angle!=null && (double)(_angle) > TypeScript.Math.PI / 2 && (double)(_angle) < TypeScript.Math.PI*3/2) {
                rectangle.left -= rectangle.width;
                _line.left = _startPoint.x - _line.width;
            } else {
                _line.left = _startPoint.x;
            }
            _line.top = rectangle.top;

            _updateRectangle(rectangle);
        }

        /// <exclude />
        protected override void _drawView(IRender render, IRenderContext context) {
            var rect = _rectangle();
            render.beginTransform();

            _applyStyle(render, _plotView);

            // The connector and leader are drawn only when a connecting line style option is set.
            if (_getConnectingLineStyleOption(_plotView)!=null) {
                render.beginTransform();
                _applyConnectingLineStyle(render, _plotView);
                render.drawLine(_startPoint.x, _startPoint.y, _endpoint.x, _endpoint.y);
                // The horizontal leader runs through the middle of the text height.
                render.drawLine(_line.left,_line.top+_line.height/2,_line.right, _line.top + _line.height / 2);
                render.restoreTransform();
            }

            render.beginTransform();
            IRectangle tmpRect;
            // Background box covers only the text part: from the label's left edge for left
            // positions, otherwise from the leader's right end.
            if (this._position==_RadialSmartDataLabelView._LeftBottom) {
                tmpRect = DrawingFactory.buildRectangle(rect.left, rect.top, rect.width - _line.width, rect.height);
            } else if(_position==_RadialSmartDataLabelView._LeftTop) {
                tmpRect = DrawingFactory.buildRectangle(rect.left  , rect.top, rect.width - _line.width, rect.height);
            } else {
                tmpRect = DrawingFactory.buildRectangle(_line.right, rect.top, rect.width - _line.width, rect.height);
            }
            _applyBorderStyle(render);
            _applyBackgroundStyle(render);
            // The background is drawn only when there is a visible fill or a positive stroke
            // width.
            if (!_ColorUtility._isTransparent(render.fill)||(render.strokeWidth!=null&&render.strokeWidth>0)) {
                render.drawRect(tmpRect.left, tmpRect.top, tmpRect.width, tmpRect.height);
            }
            render.restoreTransform();

            // Rows are drawn from the label's top, each advancing by its measured height.
            var StartY = rect.top;
            foreach (var line in _lines) {
                var size = render.measureSingleLineString(line);
                if (this._position == _RadialSmartDataLabelView._LeftBottom) {
                    render.drawSingleLineString(line, rect.left , StartY);
                } else if (_position == _RadialSmartDataLabelView._LeftTop) {
                    render.drawSingleLineString(line, rect.left  , StartY);
                } else {
                    render.drawSingleLineString(line, rect.left + _line.width, StartY);
                }
                StartY += size.height;
            }

            render.restoreTransform();
        }

        /// <exclude />
        protected void _applyStyle(IRender render,IPlotView plotView){
            // Plot-level text style, then data label style, then data label text style are applied
            // in that order to the same render.
            _OptionUtility._applyTextStyleOption(render, plotView._getDefinition()._plotConfigOption.textStyle);
            _OptionUtility._applyStyleOption(render, plotView._getDataLabelOptionForPointView().style);
            _OptionUtility._applyTextStyleOption(render, plotView._getDataLabelOptionForPointView().textStyle);
        }

        /// <exclude />
        protected void _applyBorderStyle(IRender render) {
            // Border stroke is layered in order: default border style, default stroke, then line
            // styles from the dv config, plot area and data label options.
            _StyleUtility._applyStyle(render, _ViewUtility._defaultBorderStyle());
            _StyleUtility._applyStroke(render, _defaultStroke);
            _OptionUtility._applyLineStyleFromStyleOption(render, _plotView._getDefinition()._getDvConfigOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(render, _plotView._getDefinition()._getPlotAreaOption().style);
            _OptionUtility._applyLineStyleFromStyleOption(render, _plotView._getDataLabelOptionForPointView().style);
        }

        /// <exclude />
        protected void _applyBackgroundStyle(IRender render) {
            // The fill starts as none, so without a fill in any of the three options the
            // background box is skipped.
            _StyleUtility._applyFill(render, _CssColor._none());
            _OptionUtility._applyFillStyleFromStyleOption(render, _plotView._getDefinition()._getDvConfigOption().style);
            _OptionUtility._applyFillStyleFromStyleOption(render, _plotView._getDefinition()._getPlotAreaOption().style);
            _OptionUtility._applyFillStyleFromStyleOption(render, _plotView._getDataLabelOptionForPointView().style);
        }

        private GrapeCity.DataVisualization.Options.IStyleOption _getConnectingLineStyleOption(IPlotView plotView) {
            return _option.connectingLineStyle;
        }

        /// <exclude />
        protected void _applyConnectingLineStyle(IRender render,IPlotView plotView) {
            GrapeCity.DataVisualization.Options.IStyleOption option = _getConnectingLineStyleOption(plotView);
            if (option != null) {
                // An empty style receives only the connector's line settings; if they give no
                // stroke, the default stroke colour is used.
                IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _OptionUtility._applyLineStyleFromStyleOption(style, option);
                if(style.stroke==null)
                {
                    style.stroke = _defaultStroke;
                }
          
                _StyleUtility._applyStyle(render, style);
            }
        }

        /// <exclude />
        public bool? _getOverlap() {
            // Always reports no overlap, and _setOverlap ignores its value.
            return false;
        }

        /// <exclude />
        public void _setOverlap(bool? value) {
            
        }

        /// <exclude />
        public IRectangleShape _getRotatedRectangle(){
            var rect = _rectangle();
            var cx = rect.center.x;
            var cy = rect.center.y;
            var w = rect.width;
            var h = rect.height;
            // The shape has the label's centre and size, rotated by the label's angle, or 0 when
            // no angle is set.
            var r = _angle == null ? 0 : (double)(_angle);
            return new _RectangleShape(cx, cy, w, h, r);
        }

        /// <exclude />
        public string _getText() {
            return text;
        }

        /// <exclude />
        public override IQueryInterface queryInterface(string name){
            // Answers the export data label interface name with this view; all other names go to
            // the base class.
            bool b2 = name == ("_IExportDataLabelView<IPointView>");
            if (b2) return this;
            return base.queryInterface(name);
        }
    }
}
