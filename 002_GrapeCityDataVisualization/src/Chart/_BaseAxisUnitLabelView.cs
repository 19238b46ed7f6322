/*
 * Draws the unit label of an axis as a piece of text that is sized, placed and rotated inside a
 * rectangle owned by an axis view. The constructor hides the label when its text is null or empty.
 * Measuring rotates both the suggested size and the measured size by the label angle, so layout
 * works with the rotated bounding box. Layout centres the text in the rectangle and records a
 * location and an angle, which rendering turns into a rotation matrix on the lazily built text
 * view. Hit testing uses the same angle to check points against the rotated text rectangle.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 类_BaseAxisUnitLabelView，完成坐标轴单位标签的绘制
    /// </summary>
    public class _BaseAxisUnitLabelView : _RectangleLayoutView<IAxisView>, IAxisUnitLabelView
    {
        /// <summary>
        /// Portal option for the label; its text, textStyle, style and labelAngle feed measuring,
        /// styling and layout.
        /// </summary>
        private readonly IUnitLabelOption _labelOption;

        /// <summary>
        /// Built on the first call to _textView and reused afterwards, so text, style, overflow and
        /// alignment are fixed from that call on.
        /// </summary>
        private ITextView _labelTextView;

        /// <summary>
        /// 获取元素类型
        /// </summary>
        public ElementType type => ElementType.AxisUnitLabel;

        /// <summary>
        /// 获取父组件
        /// </summary>
        public IViewModel parent
        {
            get
            {
                // The parent is the axis view that owns this label.
                return _axisView();
            }
        }

        /// <summary>
        /// 文字旋转角度
        /// </summary>
        private System.Nullable<double> _textAngle = new System.Nullable<double>();

        /// <summary>
        /// 文字位置
        /// </summary>
        private IPoint _textLocation;

        /// <summary>
        /// Cache for _buildLabelStyle, filled on its first call.
        /// </summary>
        private IStyle _labelStyle;

        /// <summary>
        ///  ctor
        /// </summary>
        public _BaseAxisUnitLabelView(IAxisView axisView, IUnitLabelOption option)
            : base(axisView)
        {
            _labelOption = option;
            // Null or empty text hides the label from construction on; nothing in this class sets
            // _visible back to true.
            if (!(option.text != null) || option.text == "")
            {
                _visible = false;
            }
        }

        /// <summary>
        /// 获取单位标签门户配置项
        /// </summary>
        public IUnitLabelOption _getOption()
        {
            return _labelOption;
        }

        protected ILabelStyleOption _textStyle()
        {
            return _getOption().textStyle;
        }

        protected override IPaddingOption _paddings()
        {
            // Padding comes only from the label's own text style; with no text style the result is
            // null.
            ILabelStyleOption option_ = _textStyle();
            if (option_ != null)
            {
                return option_.padding;
            }

            return null;
        }

        protected HAlign _hAlign()
        {
            return HAlign.Center;
        }

        protected VAlign _vAlign()
        {
            return VAlign.Middle;
        }

        private IStyle _buildLabelStyle()
        {
            IStyle style_ = default;
            IAxisDefinition axisDefinition_ = default;
            ICoordinateSystemDefinition coordinateDefinition_ = default;
            // Built once. Text style options are applied in order from the global config through
            // the plot area and the axis to the label itself, then the default border style, then
            // the plain style options in the same broad-to-narrow order.
            if (_labelStyle == null)
            {
                double? maxSize_ = default(double?);
                style_ = _StyleUtility._buildStyle(maxSize_, null, null, null, null, null, null);
                axisDefinition_ = this._axisView()._getDefinition();
                coordinateDefinition_ = this._axisView()._getCoordinateSystemView()._getCoordinateSystemDefinition();
                _OptionUtility._applyTextStyleOption(style_, coordinateDefinition_._getDvConfigOption().textStyle);
                _OptionUtility._applyTextStyleOption(style_, coordinateDefinition_._getPlotAreaOption().textStyle);
                _OptionUtility._applyTextStyleOption(style_, axisDefinition_._option.textStyle);
                _OptionUtility._applyTextStyleOption(style_, _textStyle());
                _StyleUtility._applyStyle(style_, _ViewUtility._defaultBorderStyle());
                _OptionUtility._applyStyleOption(style_, coordinateDefinition_._getDvConfigOption().style);
                _OptionUtility._applyStyleOption(style_, coordinateDefinition_._getPlotAreaOption().style);
                _OptionUtility._applyStyleOption(style_, axisDefinition_._option.style);
                _OptionUtility._applyStyleOption(style_, _getOption().style);
                this._labelStyle = style_;
            }

            return _labelStyle;
        }

        private TextOverflow _labelOverflow()
        {
            ILabelStyleOption option_ = _textStyle();
            // Lookup order is label text style, axis, plot area, then global config; the first
            // level with a value wins, and Clip is used when none sets one.
            System.Nullable<TextOverflow> labelOverflow_ = option_ != null ? option_.overflow : default(System.Nullable<TextOverflow>);
            if (!labelOverflow_.HasValue)
            {
                if (_axisView()._getDefinition()._option.textStyle != null)
                {
                    labelOverflow_ = _axisView()._getDefinition()._option.textStyle.overflow;
                }
            }

            ICoordinateSystemDefinition coordinateSystemModel_ = this._axisView()._getCoordinateSystemView()._getCoordinateSystemDefinition();
            if (!labelOverflow_.HasValue)
            {
                if (coordinateSystemModel_._getPlotAreaOption().textStyle != null)
                {
                    labelOverflow_ = coordinateSystemModel_._getPlotAreaOption().textStyle.overflow;
                }
            }

            if (!labelOverflow_.HasValue)
            {
                if (coordinateSystemModel_._getDvConfigOption().textStyle != null)
                {
                    labelOverflow_ = coordinateSystemModel_._getDvConfigOption().textStyle.overflow;
                }
            }

            return _EnumExtension._toNonNullEnum<TextOverflow>(labelOverflow_, TextOverflow.Clip);
        }

        private System.Nullable<HAlign> _labelAlignment()
        {
            ILabelStyleOption option_ = _textStyle();
            // Same lookup chain as _labelOverflow, but with no fallback: the result stays null
            // when no level sets an alignment.
            System.Nullable<HAlign> labelAlign_ = option_ != null ? option_.alignment : default(System.Nullable<HAlign>);
            if (!labelAlign_.HasValue)
            {
                if (_axisView()._getDefinition()._option.textStyle != null)
                {
                    labelAlign_ = _axisView()._getDefinition()._option.textStyle.alignment;
                }
            }

            ICoordinateSystemDefinition coordinateSystemModel_ = this._axisView()._getCoordinateSystemView()._getCoordinateSystemDefinition();
            if (!labelAlign_.HasValue)
            {
                if (coordinateSystemModel_._getPlotAreaOption().textStyle != null)
                {
                    labelAlign_ = coordinateSystemModel_._getPlotAreaOption().textStyle.alignment;
                }
            }

            if (!labelAlign_.HasValue)
            {
                if (coordinateSystemModel_._getDvConfigOption().textStyle != null)
                {
                    labelAlign_ = coordinateSystemModel_._getDvConfigOption().textStyle.alignment;
                }
            }

            return labelAlign_;
        }

        public ITextView _textView()
        {
            if (_labelTextView == null)
            {
                // The text itself is always centred horizontally and vertically; overflow and
                // label alignment come from the option chains above.
                _labelTextView = new _TextView(this, _labelOption.text, this._labelOverflow(), null, _hAlign(), _vAlign(), this._buildLabelStyle(), null, this._labelAlignment(), null);
            }

            return _labelTextView;
        }

        public System.Nullable<double> _getTextAngle()
        {
            return _textAngle;
        }

        public void _setTextAngle(System.Nullable<double> value)
        {
            _textAngle = value;
        }

        public IPoint _getTextLocation()
        {
            return _textLocation;
        }

        public void _setTextLocation(IPoint value)
        {
            _textLocation = value;
        }

        protected override string _getClassName()
        {
            return null;
        }

        protected IAxisView _axisView()
        {
            return _owner;
        }

        private double _labelAngle()
        {
            System.Nullable<double> labelAngle_ = _getOption().labelAngle;
            // On a vertical axis a given angle is shifted by -90 (30 becomes -60) and no angle
            // gives 270. On other axes the option value is used, or 0 when unset.
            if (_axisView()._getDefinition()._orientation == Orientation.Vertical)
            {
                if (labelAngle_.HasValue)
                {
                    return labelAngle_.Value - 90;
                }

                return 270;
            }

            return _Utility._toNonNullNumber(labelAngle_, 0);
        }

        private ISize _rotateSize(ISize size, double angle)
        {
            // A zero angle returns the same size instance unchanged.
            if (angle == 0)
            {
                return size;
            }

            // Bounding box of a rotated w×h box: width is w·|cos|+h·|sin| and height is
            // w·|sin|+h·|cos|. For 100×20 at 90 degrees this gives 20×100.
            double r_ = _Utility._degreeToRadian(angle);
            double w_ = (size.width * Math.abs(Math.sin(r_)) + size.height * Math.abs(Math.cos(r_)));
            return DrawingFactory.buildSize((size.width * Math.abs(Math.cos(r_)) + size.height * Math.abs(Math.sin(r_))), w_);
        }

        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            double angle_ = this._labelAngle();
            // The available space is rotated into the text's own frame before measuring, and the
            // measured size is rotated back. At 90 or 270 degrees this just swaps width and
            // height.
            if (suggestedSize != null)
            {
                suggestedSize = this._rotateSize(suggestedSize, angle_);
            }

            ISize size_ = _textView()._measure(render, suggestedSize)._size;
            size_ = this._rotateSize(size_, angle_);
            return new _RectangleViewMetricsResult(size_);
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            double y_ = default, z_ = default;
            // An empty rectangle, an axis positioned None, or axis labels set to None hide the
            // label and skip layout.
            if (rectangle.height <= 0 || rectangle.width <= 0)
            {
                _visible = false;
                return;
            }

            if (!(_axisView().position != AxisPosition.None))
            {
                _visible = false;
                return;
            }

            if (!(_axisView()._getDefinition()._option.labels != AxisPosition.None))
            {
                _visible = false;
                return;
            }

            bool isY_ = _axisView()._getDefinition()._orientation == Orientation.Vertical;
            ISize size_ = _textView()._getMeasureInfo()._size;
            ISize realContentSize_ = size_.clone();
            // The rotated box here uses the raw labelAngle option, not _labelAngle, so the
            // vertical-axis shift and the 270 default are not applied. With no angle set it keeps
            // the unrotated measured size.
            if (_getOption().labelAngle != null)
            {
                double angle_ = (_getOption().labelAngle.Value) * Math.PI / 180;
                double angle1_ = size_.width * Math.abs(Math.sin(angle_)) + size_.height * Math.abs(Math.cos(angle_));
                realContentSize_ = DrawingFactory.buildSize((size_.width * Math.abs(Math.cos(angle_)) + size_.height * Math.abs(Math.sin(angle_))), angle1_);
            }

            if (isY_)
            {
                // Vertical axis: the centre is half the box height in from the left and half its
                // width down from the top. For a 80×16 box in a rectangle at left 10, top 50, the
                // centre is (18, 90).
                y_ = rectangle.left + realContentSize_.height * 0.5;
                z_ = rectangle.top + realContentSize_.width * 0.5;
                _setTextLocation(DrawingFactory.buildPoint(y_, z_));
                _setTextAngle(this._labelAngle());
                // The text is laid out unrotated, centred on the stored point; the rotation is
                // applied only at render time around that same point.
                _textView()._layout(render, DrawingFactory.buildRectangle(y_ - size_.width / 2, z_ - size_.height / 2, size_.width, size_.height), context);
            }
            else
            {
                // Horizontal axis: the label is pushed to the right edge, its centre half the box
                // width in from the right and half its height down from the top.
                y_ = rectangle.right - realContentSize_.width * 0.5;
                z_ = rectangle.top + realContentSize_.height * 0.5;
                _setTextLocation(DrawingFactory.buildPoint(y_, z_));
                _setTextAngle(this._labelAngle());
                _textView()._layout(render, DrawingFactory.buildRectangle(y_ - size_.width / 2, z_ - size_.height / 2, size_.width, size_.height), context);
            }

            return;
        }

        protected override void _renderInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            System.Nullable<double> angle_ = _getTextAngle();
            IPoint point_ = _getTextLocation();
            // A nonzero angle with a known location rotates the text about its centre. Every other
            // case clears the transform, so a rotation from an earlier render does not stay.
            if (angle_ != null)
            {
                System.Nullable<double> c_ = 0;
                if (angle_ != c_ && point_ != null)
                {
                    IMatrix matrix_ = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian((angle_.Value)), point_);
                    _textView()._transform = matrix_;
                }
                else
                {
                    _textView()._transform = null;
                }
            }
            else
            {
                _textView()._transform = null;
            }

            _textView()._render(render, context);
        }

        /// <summary>
        /// 获取单位标签的文本
        /// </summary>
        public string _getText()
        {
            return _labelOption.text;
        }

        /// <summary>
        /// 获取鼠标关联的旋转矩形
        /// </summary>
        public _RectangleShape _getRotatedRectangle()
        {
            IRectangle textRectangle = _textView()._getRectangle();
            // The shape uses the centre and size of the text view's laid-out rectangle, with the
            // stored angle converted to radians, or 0 when no angle is set.
            return new _RectangleShape(textRectangle.center.x, textRectangle.center.y, textRectangle.width, textRectangle.height, _getTextAngle() != null ? _Utility._degreeToRadian((_getTextAngle().Value)) : 0);
        }

        /// <summary>
        /// 实现交互相关的方法_hitTest
        /// </summary>
        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only the label's own z-level is tested; every other level returns null without
            // calling the base class.
            if (_zLevel != currentZLevel)
            {
                return null;
            }

            _RectangleShape rotatedRectangle_ = _getRotatedRectangle();
            if (rotatedRectangle_ != null)
            {
                if (_ShapeUtil._shapeContainsPoint(rotatedRectangle_, point))
                {
                    IHitTestResult hitResult_ = new HitTestResult(point, this, this, ElementType.AxisUnitLabel, null);
                    // If the point is inside the shape but fails the predicate, the result is null
                    // and the base hit test is not tried. The base is reached only when the point
                    // lies outside the shape.
                    if (prediction != null)
                    {
                        if (prediction.predicate(hitResult_))
                        {
                            return hitResult_;
                        }
                    }
                    else
                    {
                        return hitResult_;
                    }

                    return null;
                }
            }

            return base._hitTest(point, currentZLevel, prediction);
        }
    }
}
