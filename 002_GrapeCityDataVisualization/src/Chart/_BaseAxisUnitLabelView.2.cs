/*
 * Draws an axis's unit label: one text string beside the axis, measured and placed as a rectangle
 * that can be rotated. The text comes from the unit label option, and the view starts hidden when
 * that text is null or empty. Style, overflow and alignment are resolved through a chain that runs
 * through the label option, the axis option, the plot area option and the config option. The text
 * view and the style are built once and then cached. Measurement must come before layout, because
 * layout reads the text view's measure info; layout stores the angle and centre point that
 * rendering turns into a rotation matrix and hit testing turns into a rotated rectangle.
 */
using GrapeCity.DataVisualization.Options;
using TsMath = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart {
    public class _BaseAxisUnitLabelView : _RectangleLayoutView<IAxisView>, IAxisUnitLabelView {
        private readonly IUnitLabelOption _option;

        /// <summary>
        /// Built on first use. The overflow, style and alignment it was given are kept from that
        /// moment on, so option changes made later do not reach it.
        /// </summary>
        private ITextView _textViewCache;
        /// <summary>
        /// Both set only by layout, and read by render and hit testing; until layout runs they are
        /// null.
        /// </summary>
        private double? _textAngle;
        private IPoint _textLocation;
        private IStyle _labelStyleCache;

        public ElementType type {
            get {
                return ElementType.unit;
            }
        }

        public IViewModel parent {
            get {
                return _axisView();
            }
        }

        public _BaseAxisUnitLabelView(IAxisView axisView, IUnitLabelOption option) : base(axisView) {
            _option = option;
            // Hides the label before any measuring, so an empty text never takes up room.
            if (option.text == null || option.text == "") {
                _visible = false;
            }
        }

        public IUnitLabelOption _getOption() {
            return _option;
        }

        protected ILabelStyleOption _textStyle() {
            return _getOption().textStyle;
        }

        /// <summary>
        /// Padding comes only from the label's own text style. When it has none, the result is null
        /// and is not taken from the axis or the plot area.
        /// </summary>
        protected override IPaddingOption _paddings() {
            ILabelStyleOption style = _textStyle();
            if (style != null) {
                return style.padding;
            }
            return null;
        }

        protected HAlign _hAlign() {
            return HAlign.center;
        }

        protected VAlign _vAlign() {
            return VAlign.center;
        }

        /// <summary>
        /// Text style options are applied from the broadest (config) to the narrowest (the label
        /// itself). The default border style comes next, and then the general style options in the
        /// same order, so the label's own settings are applied last.
        /// </summary>
        private IStyle _labelStyle() {
            if (_labelStyleCache == null) {
                IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                IAxisDefinition axisDefinition = _axisView()._getDefinition();
                ICoordinateSystemDefinition coordinateSystemDefinition = _axisView()._getCoordinateSystemView()._getDefinition();

                _OptionUtility._applyTextStyleOption(style, coordinateSystemDefinition._getDvConfigOption().textStyle);
                _OptionUtility._applyTextStyleOption(style, coordinateSystemDefinition._getPlotAreaOption().textStyle);
                _OptionUtility._applyTextStyleOption(style, axisDefinition._option.textStyle);
                _OptionUtility._applyTextStyleOption(style, _textStyle());

                _StyleUtility._applyStyle(style, _ViewUtility._defaultBorderStyle());

                _OptionUtility._applyStyleOption(style, coordinateSystemDefinition._getDvConfigOption().style);
                _OptionUtility._applyStyleOption(style, coordinateSystemDefinition._getPlotAreaOption().style);
                _OptionUtility._applyStyleOption(style, axisDefinition._option.style);
                _OptionUtility._applyStyleOption(style, _getOption().style);

                _labelStyleCache = style;
            }
            return _labelStyleCache;
        }

        /// <summary>
        /// Searches the opposite way to the style: the label's setting first, then the axis, plot
        /// area and config. The first non-null value wins, and if none is set the result is
        /// fitFontSize.
        /// </summary>
        private TextOverflow _overflow() {
            ILabelStyleOption style = _textStyle();
            TextOverflow? overflow = style != null ? style.overflow : null;

            if (overflow == null && _axisView()._getDefinition()._option.textStyle != null) {
                overflow = _axisView()._getDefinition()._option.textStyle.overflow;
            }
            ICoordinateSystemDefinition coordinateSystemDefinition = _axisView()._getCoordinateSystemView()._getDefinition();
            if (overflow == null && coordinateSystemDefinition._getPlotAreaOption().textStyle != null) {
                overflow = coordinateSystemDefinition._getPlotAreaOption().textStyle.overflow;
            }

            if (overflow == null && coordinateSystemDefinition._getDvConfigOption().textStyle != null) {
                overflow = coordinateSystemDefinition._getDvConfigOption().textStyle.overflow;
            }
            return _EnumExtension._toNonNullEnum<TextOverflow>(overflow, TextOverflow.fitFontSize);
        }

        /// <summary>
        /// Same lookup order as the overflow, but with no default. The result stays null when
        /// nothing in the chain sets an alignment.
        /// </summary>
        private HAlign? _alignment() {
            ILabelStyleOption style = _textStyle();
            HAlign? alignment = style != null ? style.alignment : null;

            if (alignment == null && _axisView()._getDefinition()._option.textStyle != null) {
                alignment = _axisView()._getDefinition()._option.textStyle.alignment;
            }
            ICoordinateSystemDefinition coordinateSystemDefinition = _axisView()._getCoordinateSystemView()._getDefinition();
            if (alignment == null && coordinateSystemDefinition._getPlotAreaOption().textStyle != null) {
                alignment = coordinateSystemDefinition._getPlotAreaOption().textStyle.alignment;
            }

            if (alignment == null && coordinateSystemDefinition._getDvConfigOption().textStyle != null) {
                alignment = coordinateSystemDefinition._getDvConfigOption().textStyle.alignment;
            }

            return alignment;
        }

        public ITextView _textView() {
            if (_textViewCache == null) {
                // Horizontal and vertical alignment are always centred here, while the option
                // alignment found above is passed separately.
                _textViewCache = new _TextView(
                    this,
                    _option.text,
                    _overflow(),
                    null,
                    _hAlign(),
                    _vAlign(),
                    _labelStyle(),
                    null,
                    _alignment(),
                    null
                );
            }

            return _textViewCache;
        }

        public double? _getTextAngle() {
            return _textAngle;
        }

        public void _setTextAngle(double? value) {
            _textAngle = value;
        }

        public IPoint _getTextLocation() {
            return _textLocation;
        }

        public void _setTextLocation(IPoint value) {
            _textLocation = value;
        }

        protected override string _getClassName() {
            return null;
        }

        protected IAxisView _axisView() {
            return _owner;
        }

        /// <summary>
        /// A vertical axis turns the label a quarter turn. For example, no angle gives -90 and an
        /// option angle of 30 gives -60; a horizontal axis uses the option angle as it is, or 0.
        /// </summary>
        private double _labelAngle() {
            double? angle = _getOption().labelAngle;
            if (_axisView()._getDefinition()._orientation == Orientation.vertical) {
                if (angle.HasValue) {
                    return angle.Value - 90;
                }
                return -90;
            }
            if (angle.HasValue) {
                return angle.Value;
            }
            return 0;
        }

        /// <summary>
        /// Returns the bounding box of a size rotated by the angle in degrees. For example, 40×10
        /// at 90° becomes width 40·0+10·1=10 and height 40·1+10·0=40. An angle of 0 returns the
        /// same object unchanged.
        /// </summary>
        private ISize _rotatedSize(ISize size, double angle) {
            if (angle == 0) {
                return size;
            }
            double radian = _Utility._degreeToRadian(angle);
            double height = size.width * TsMath.abs(TsMath.sin(radian)) + size.height * TsMath.abs(TsMath.cos(radian));
            double width = size.width * TsMath.abs(TsMath.cos(radian)) + size.height * TsMath.abs(TsMath.sin(radian));
            return DrawingFactory.buildSize(width, height);
        }

        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize) {
            double angle = _labelAngle();
            // At ±90 this swaps the suggested width and height, so text running along a vertical
            // axis is measured against the axis's long side.
            if (suggestedSize != null) {
                suggestedSize = _rotatedSize(suggestedSize, angle);
            }
            ISize size = _textView()._measure(render, suggestedSize)._size;
            // Turns the measured size back into the space the label fills on screen.
            size = _rotatedSize(size, angle);
            return new _RectangleViewMetricsResult(size);
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context) {
            // An empty rectangle, an axis with no position, or labels switched off each hide the
            // label and skip placing the text.
            if (rectangle.height <= 0 || rectangle.width <= 0) {
                _visible = false;
                return;
            }
            if (_axisView().position == AxisPosition.none) {
                _visible = false;
                return;
            }
            AxisPosition? labels = _axisView()._getDefinition()._option.labels;
            if (labels == AxisPosition.none) {
                _visible = false;
                return;
            }

            bool vertical = _axisView()._getDefinition()._orientation == Orientation.vertical;
            ISize size = _textView()._getMeasureInfo()._size;
            ISize rotated = size.clone();
            // Uses the option's angle without the vertical -90 adjustment. On a vertical axis with
            // no angle set, rotated is therefore equal to size.
            if (_getOption().labelAngle.HasValue) {
                double radian = _getOption().labelAngle.Value * TsMath.PI / 180;
                double rotatedHeight = size.width * TsMath.abs(TsMath.sin(radian)) + size.height * TsMath.abs(TsMath.cos(radian));
                double rotatedWidth = size.width * TsMath.abs(TsMath.cos(radian)) + size.height * TsMath.abs(TsMath.sin(radian));
                rotated = DrawingFactory.buildSize(rotatedWidth, rotatedHeight);
            }

            double x, y;
            // A vertical axis places the centre using rotated height for x and rotated width for
            // y, as for text turned a quarter turn. A horizontal axis puts the label against the
            // right edge. For example, with right=200, top=50 and text of 40×10, the centre is
            // (180,55).
            if (vertical) {
                x = rectangle.left + rotated.height * 0.5;
                y = rectangle.top + rotated.width * 0.5;
            } else {
                x = rectangle.right - rotated.width * 0.5;
                y = rectangle.top + rotated.height * 0.5;
            }

            // Stores the adjusted angle and the centre point; rendering later rotates about that
            // point.
            _setTextAngle(_labelAngle());
            _setTextLocation(DrawingFactory.buildPoint(x, y));
            // The text is laid out unrotated and centred on (x,y), and the rotation is added only
            // at render time.
            _textView()._layout(render, DrawingFactory.buildRectangle(x - size.width / 2, y - size.height / 2, size.width, size.height), context);
        }

        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context) {
            double? angle = _getTextAngle();
            IPoint location = _getTextLocation();
            // The transform is set on every render, so a zero angle or a missing location clears
            // any rotation left over from an earlier layout.
            if (angle.HasValue && angle.Value != 0 && location != null) {
                _textView()._transform = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian(angle.Value), location);
            } else {
                _textView()._transform = null;
            }
            _textView()._render(render, context);
        }

        public string _getText() {
            return _option.text;
        }

        /// <summary>
        /// Builds the text's rectangle around its centre with the stored angle in radians, or 0
        /// when no angle has been stored yet.
        /// </summary>
        public _RectangleShape _getRotatedRectangle() {
            IRectangle rect = _textView()._getRectangle();
            double angle = _getTextAngle().HasValue ? _Utility._degreeToRadian(_getTextAngle().Value) : 0;
            return new _RectangleShape(rect.center.x, rect.center.y, rect.width, rect.height, angle);
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction) {
            // Only the label's own z-level can report a hit.
            if (_zLevel != currentZLevel) {
                return null;
            }
            _RectangleShape shape = _getRotatedRectangle();
            if (shape != null && _ShapeUtil._shapeContainsPoint(shape, point)) {
                IHitTestResult result = new HitTestResult(point, this, this, ElementType.unit, null);
                // When the prediction rejects a hit on the label, the result is null and base hit
                // testing is not tried.
                if (prediction != null && !prediction.predicate(result)) {
                    return null;
                }
                return result;
            }
            // Points outside the rotated rectangle are passed on to the base class.
            return base._hitTest(point, currentZLevel, prediction);
        }
    }
}
