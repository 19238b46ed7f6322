/*
 * Lays out, draws and hit-tests an axis title as text. The title string comes from the owning axis
 * view. Its style, overflow, alignment and padding are resolved from the title style, then the
 * axis text style, then the plot-area and config-wide text styles, and are passed once into a
 * cached text view. Callers measure the title with _measure, place it with _layout, and may set a
 * rotation angle and a pivot location. Drawing rotates the text around that location, and hit
 * testing and the reported shapes use a rotated rectangle built from the laid-out text rectangle.
 */
using System;
using System.Collections.Generic;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BaseAxisTitleView : _BaseView<IAxisView>, IAxisTitleView
    {
        bool _hover;
        Options.IPaddingOption _textPadding;

        public _BaseAxisTitleView(IAxisView axisView) : base(axisView)
        {
            // Cleared here and filled by each _measure call.
            _cachedMetricsResultWithSuggestedSize = null;

            // _initTextPadding is virtual and runs from this base constructor, so an override runs
            // before the derived class's constructor body. Padding must be set before _textView
            // first builds the text view.
            _initTextPadding();
        }

        public bool hover
        {
            get
            {
                return _isHover();
            }
            set
            {
                _updateHover(value);
            }
        }

        protected virtual Options.HAlign _hAlign()
        {
            return Options.HAlign.center;
        }

        protected virtual Options.VAlign _vAlign()
        {
            return Options.VAlign.middle;
        }

        private IStyle _cachedStyle;
        /// <summary>
        /// Built once and cached, so later changes to any of the four option sources are not picked
        /// up. Text style options are applied from the most specific source (title style) to the
        /// config-wide one. Which value wins when several sources set the same property depends on
        /// _applyTextStyleOption.
        /// </summary>
        private IStyle _style()
        {
            if (this._cachedStyle == null)
            {
                double? fontSize = null;

                var style = _StyleUtility._buildStyle(fontSize: fontSize, color: null, fontFamily: null, fontWeight: null, fontStyle: null, shapeOption: null);
                _OptionUtility._applyTextStyleOption(style, this._titleStyle());
                _OptionUtility._applyTextStyleOption(style, this._axisView()._getDefinition()._option.textStyle);
                _OptionUtility._applyTextStyleOption(style, this._axisView()._getCoordinateSystemView()._getCoordinateSystemDefinition()._getPlotAreaOption().textStyle);
                _OptionUtility._applyTextStyleOption(style, this._axisView()._getCoordinateSystemView()._getCoordinateSystemDefinition()._getDvConfigOption().textStyle);
                this._cachedStyle = style;
            }
            return this._cachedStyle;
        }

        protected Options.ILabelStyleOption _titleStyle()
        {
            return this._axisView()._getDefinition()._option.titleStyle;
        }

        /// <summary>
        /// Takes the first overflow value that is set, looking in the title style, the axis text
        /// style, the plot-area text style and the config-wide text style, in that order. A source
        /// whose textStyle is null is skipped. If no source sets a value, the virtual default is
        /// used, which is none here.
        /// </summary>
        private Options.TextOverflow _overflow()
        {
            var titleStyle = this._titleStyle();
            var overflow = (titleStyle != null) ? titleStyle.overflow : null;
            if (!overflow.HasValue)
            {
                if (this._axisView()._getDefinition()._option.textStyle != null)
                {
                    overflow = this._axisView()._getDefinition()._option.textStyle.overflow;
                }
            }
            var axisView = this._axisView();
            var coordinateSystemView = axisView._getCoordinateSystemView();
            var coordinateSystemDefinition = coordinateSystemView._getCoordinateSystemDefinition();
            if (!overflow.HasValue)
            {
                if (coordinateSystemDefinition._getPlotAreaOption().textStyle != null)
                {
                    overflow = coordinateSystemDefinition._getPlotAreaOption().textStyle.overflow;
                }
            }
            if (!overflow.HasValue)
            {
                if (coordinateSystemDefinition._getDvConfigOption().textStyle != null)
                {
                    overflow = coordinateSystemDefinition._getDvConfigOption().textStyle.overflow;
                }
            }
            return _EnumExtension._toNonNullEnum(overflow, this._getDefaultTextOverflow());
        }

        protected virtual Options.TextOverflow _getDefaultTextOverflow()
        {
            return Options.TextOverflow.none;
        }

        /// <summary>
        /// Uses the same lookup chain as _overflow but has no default, so it returns null when no
        /// level sets an alignment.
        /// </summary>
        private Options.HAlign? _textAlign()
        {
            var titleStyle = this._titleStyle();
            var textAlign = (titleStyle != null) ? titleStyle.alignment : null;
            if (!textAlign.HasValue)
            {
                if (this._axisView()._getDefinition()._option.textStyle != null)
                {
                    textAlign = this._axisView()._getDefinition()._option.textStyle.alignment;
                }
            }
            var axisView = this._axisView();
            var coordinateSystemView = axisView._getCoordinateSystemView();
            var coordinateSystemDefinition = coordinateSystemView._getCoordinateSystemDefinition();
            if (!textAlign.HasValue)
            {
                if (coordinateSystemDefinition._getPlotAreaOption().textStyle != null)
                {
                    textAlign = coordinateSystemDefinition._getPlotAreaOption().textStyle.alignment;
                }
            }
            if (!textAlign.HasValue)
            {
                if (coordinateSystemDefinition._getDvConfigOption().textStyle != null)
                {
                    textAlign = coordinateSystemDefinition._getDvConfigOption().textStyle.alignment;
                }
            }
            return textAlign;
        }

        private ITextView _cachedTextView;
        /// <summary>
        /// Created on first use and then reused, so the title text, overflow, padding, alignments
        /// and style are fixed at that moment.
        /// </summary>
        public ITextView _textView()
        {
            if (this._cachedTextView == null)
            {
                this._cachedTextView = new _TextView(
                 this,
                 this._axisView()._title(),
                 this._overflow(),
                 this._getTextPadding(),
                 this._hAlign(),
                 this._vAlign(),
                 this._style(),
                 null,
                 this._textAlign());
            }
            return this._cachedTextView;
        }

        private double? _textAngle;
        public double? _getTextAngle()
        {
            return this._textAngle;
        }
        public void _setTextAngle(double? value)
        {
            this._textAngle = value;
        }

        private IPoint _textLocation;
        public IPoint _getTextLocation()
        {
            return this._textLocation;
        }
        public void _setTextLocation(IPoint value)
        {
            this._textLocation = value;
        }

        /// <summary>
        /// Returns the axis-aligned bounding box of the rotated title rectangle, taking the min and
        /// max x and y over its four corners. For example, a 100 by 20 rectangle centred at (50,50)
        /// and rotated 90 degrees spans about x 40..60 and y 0..100, which gives the rectangle (40,
        /// 0, 20, 100).
        /// </summary>
        public virtual IRectangle _rectangle()
        {
            var rectangle = this._rotatedRectangle();
            var x = -1.0;
            var y = -1.0;
            var right = -1.0;
            var bottom = -1.0;
            var shapeRectangle = rectangle;
            if (shapeRectangle == null)
            {
                return null;
            }
            x = Math.min(shapeRectangle.leftTop.x, shapeRectangle.rightTop.x, shapeRectangle.rightBottom.x, shapeRectangle.leftBottom.x);
            right = Math.max(shapeRectangle.leftTop.x, shapeRectangle.rightTop.x, shapeRectangle.rightBottom.x, shapeRectangle.leftBottom.x);
            y = Math.min(shapeRectangle.leftTop.y, shapeRectangle.rightTop.y, shapeRectangle.rightBottom.y, shapeRectangle.leftBottom.y);
            bottom = Math.max(shapeRectangle.leftTop.y, shapeRectangle.rightTop.y, shapeRectangle.rightBottom.y, shapeRectangle.leftBottom.y);
            return DrawingFactory.buildRectangle(x, y, right - x, bottom - y);
        }

        /// <summary>
        /// Reads the text view's current rectangle, so the result is meaningful only after layout.
        /// The stored angle is in degrees, defaults to 0 when unset, and is converted to radians.
        /// The shape is centred on the text rectangle's centre and keeps its unrotated width and
        /// height.
        /// </summary>
        public _RectangleShape _rotatedRectangle()
        {
            var textRectangle = _textView()._getRectangle();
            var angle = _Utility._toNonNullNumber(this._getTextAngle(), 0);
            return new _RectangleShape(
                textRectangle.center.x,
                textRectangle.center.y,
                textRectangle.width,
                textRectangle.height,
                _Utility._degreeToRadian(angle)
            );
        }

        protected Options.IPaddingOption _getTextPadding()
        {
            return this._textPadding;
        }
        protected void _setTextPadding(Options.IPaddingOption value)
        {
            this._textPadding = value;
        }
        /// <summary>
        /// When the title style gives no padding, builds one with zero left and right and the axis
        /// definition's default title padding at top and bottom. Otherwise it uses the title
        /// style's padding object as it is.
        /// </summary>
        protected virtual void _initTextPadding()
        {
            var textPadding = _titlePadding();
            if (textPadding == null)
            {
                var optionPadding = new Options._PaddingOption(null);
                optionPadding.left = new Options._ValueOption(null) { type = Options.ValueOptionType.number, value = 0 };
                optionPadding.right = new Options._ValueOption(null) { type = Options.ValueOptionType.number, value = 0 };
                optionPadding.top = new Options._ValueOption(null) { type = Options.ValueOptionType.number, value = _axisView()._getDefinition()._getDefaultTitlePadding() };
                optionPadding.bottom = new Options._ValueOption(null) { type = Options.ValueOptionType.number, value = _axisView()._getDefinition()._getDefaultTitlePadding() };
                _setTextPadding(optionPadding);
            }
            else
            {
                _setTextPadding(textPadding);
            }
        }

        protected Options.IPaddingOption _titlePadding()
        {
            var titleStyle = _titleStyle();
            return (titleStyle != null) ? titleStyle.padding : null;
        }

        #region size
        protected IAxisView _axisView()
        {
            return this._owner;
        }
        /// <summary>
        /// Gives the bounding size of a box rotated by angle degrees; a null or zero angle returns
        /// the same object. h holds width·|cos|+height·|sin| and is passed first, and w holds
        /// width·|sin|+height·|cos|. For a 100 by 20 size at 90 degrees, sin is 1 and cos is about
        /// 0, so the call is buildSize(about 20, 100).
        /// </summary>
        private ISize _convertSizeWithAngle(ISize size, double? angle)
        {
            if (!angle.HasValue || angle == 0)
            {
                return size;
            }
            else
            {
                var radians = _Utility._degreeToRadian(angle.Value);
                double w = size.width * Math.abs(new Nullable<double>(Math.sin(radians))) + size.height * Math.abs(Math.cos(radians));
                double h = size.width * Math.abs(new Nullable<double>(Math.cos(radians))) + size.height * Math.abs(new Nullable<double>(Math.sin(radians)));
                return DrawingFactory.buildSize(h, w);
            }
        }
        #endregion
        #region IView
        public override bool _isVisible()
        {
            // An axis at position none hides its title, whatever the base visibility rules say.
            if (this._owner.position == Options.AxisPosition.none)
            {
                return false;
            }
            return base._isVisible();
        }

        /// <summary>
        /// The suggested size is converted by the angle before the text is measured, and the
        /// measured size is converted again, so the result is the space the rotated title needs.
        /// </summary>
        public IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            var angle = this._getTextAngle();
            if (suggestedSize != null)
            {
                suggestedSize = _convertSizeWithAngle(suggestedSize, angle);
            }
            var size = _textView()._measure(render, suggestedSize)._size;
            size = _convertSizeWithAngle(size, angle);
            this._cachedMetricsResultWithSuggestedSize = new _RectangleViewMetricsResult(size);
            return this._cachedMetricsResultWithSuggestedSize;
        }
        public virtual void _layout(IRender render, IRectangle rectangle, IRenderContext context)
        {
            this._textView()._layout(render, rectangle, context);
        }
        #endregion
        #region BaseView
        protected override void _drawView(IRender render, IRenderContext context)
        {
            var angle = this._getTextAngle();
            var point = this._getTextLocation();
            // Rotation needs both a nonzero angle and a pivot point. Otherwise the transform is
            // reset to null, so a rotation from an earlier draw does not carry over.
            if (angle != null && angle != 0 && point != null)
            {
                var t = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian(angle.Value), point);
                this._textView()._transform = t;
            }
            else
            {
                this._textView()._transform = null;
            }
            this._textView()._render(render, context);
        }
        #endregion
        #region IHitTest
        public IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            // Only views at the z-level being tested can be hit.
            if (this._zLevel != currentZLevel)
            {
                return null;
            }
            var rectangle = this._rotatedRectangle();
            if (rectangle == null)
            {
                return null;
            }
            // Containment is tested against the rotated rectangle, not the axis-aligned box from
            // _rectangle, so points in the corners around a tilted title do not count.
            if (!_ShapeUtil._shapeContainsPoint(rectangle, point))
            {
                return null;
            }
            var result = new HitTestResult(point, this, this, Options.ElementType.axisTitle, null);
            // A supplied prediction can veto the hit; with no prediction, every contained point is
            // a hit.
            if (prediction != null)
            {
                if (prediction != null && !prediction.predicate(result))
                {
                    return null;
                }
            }
            return result;
        }
        #endregion

        #region tooltip
        public string _getText()
        {
            return _axisView()._title();
        }
        public bool _isHover()
        {
            return this._hover;
        }

        public void _updateHover(bool value)
        {
            // Only records the flag; a hover change triggers no redraw or other work here.
            if (this._hover != value)
            {
                this._hover = value;
            }
        }
        #endregion

        #region HitTestResult
        public Options.ElementType type
        {
            get
            {
                return Options.ElementType.axisTitle;
            }
        }

        public IViewModel parent
        {
            get
            {
                return this._axisView();
            }
        }

        /// <summary>
        /// Builds a new list holding the rotated rectangle on every read, so it reflects the latest
        /// layout and angle.
        /// </summary>
        public List<IShape> shapes
        {
            get
            {
                var rectangle = this._rotatedRectangle();
                return new List<IShape>() { rectangle };
            }
        }

        #endregion

        public override IQueryInterface queryInterface(string name)
        {
            // The same object answers for both the title view and title model interfaces; other
            // names fall through to the base class.
            if (name == nameof(IAxisTitleView) || name == nameof(IAxisTitleModel))
            {
                return this;
            }
            return base.queryInterface(name);
        }

        #region cache
        /// <summary>
        /// Holds the last _measure result and stays null until _measure runs.
        /// </summary>
        protected IRectangleViewMetricsResult _cachedMetricsResultWithSuggestedSize;
        #endregion
    }
}
