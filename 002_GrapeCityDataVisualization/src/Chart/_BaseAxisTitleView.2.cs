/*
 * Lays out, draws and hit-tests an axis title as one text view built from the axis title string.
 * The view is created lazily and cached, together with a style layered from the global config,
 * plot area, axis text style and title style, in that order. Overflow and alignment go the other
 * way: the title style is checked first, and the first value that is set wins. Callers set the
 * text angle (in degrees) and the text location before measuring and drawing. Measuring, drawing,
 * hit testing and the exposed shape all use the rotated rectangle around the text.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _BaseAxisTitleView : _BaseView<IAxisView>, IAxisTitleView, IView, IQueryInterface, ILabelView, IHoverView, IViewModel, IModel, IAxisTitleModel, IShapeModel {
		private bool _hover;
		private IPaddingOption _textPadding;
		/// <summary>
		/// Built on first use and never reset here, so later changes to the title or options are
		/// not picked up.
		/// </summary>
		private ITextView _cachedTextView;
		private double? _textAngle;
		private IPoint _textLocation;
		private IStyle _cachedStyle;
		protected IRectangleViewMetricsResult _cachedMetricsResultWithSuggestedSize;

		public _BaseAxisTitleView(IAxisView axisView) : base(axisView) {
			_cachedMetricsResultWithSuggestedSize = null;
			// This runs inside the base constructor, so an override of _initTextPadding executes
			// before the derived class's constructor body.
			_initTextPadding();
		}

		public bool hover {
			get {
				return _isHover();
			}
			set {
				_updateHover(value);
			}
		}

		protected virtual HAlign _hAlign() {
			return HAlign.Center;
		}

		protected virtual VAlign _vAlign() {
			return VAlign.Middle;
		}

		protected ILabelStyleOption _titleStyle() {
			// May return null; the callers below check for it before reading padding, overflow or
			// alignment.
			return _axisView()._getDefinition()._option.titleStyle;
		}

		protected IPaddingOption _titlePadding() {
			var titleStyle = _titleStyle();
			return titleStyle != null ? titleStyle.padding : null;
		}

		private IStyle _style() {
			if (_cachedStyle == null) {
				// Starts from an empty style and applies the text style options from the broadest
				// source to the most specific, then caches the result.
				IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
				_OptionUtility._applyTextStyleOption(style, _axisView()._getCoordinateSystemView()._getCoordinateSystemDefinition()._getDvConfigOption().textStyle);
				_OptionUtility._applyTextStyleOption(style, _axisView()._getCoordinateSystemView()._getCoordinateSystemDefinition()._getPlotAreaOption().textStyle);
				_OptionUtility._applyTextStyleOption(style, _axisView()._getDefinition()._option.textStyle);
				_OptionUtility._applyTextStyleOption(style, _titleStyle());
				_cachedStyle = style;
			}
			return _cachedStyle;
		}

		private TextOverflow _overflow() {
			var titleStyle = _titleStyle();
			// Resolves the first overflow value that is set, checked from the most specific source
			// to the broadest. If none is set, _getDefaultTextOverflow supplies Ellipsis unless a
			// subclass overrides it.
			TextOverflow? ov = titleStyle != null ? titleStyle.overflow : null;
			if (ov == null) {
				if (_axisView()._getDefinition()._option.textStyle != null) {
					ov = _axisView()._getDefinition()._option.textStyle.overflow;
				}
			}
			var cs = _axisView()._getCoordinateSystemView()._getCoordinateSystemDefinition();
			if (ov == null) {
				if (cs._getPlotAreaOption().textStyle != null) {
					ov = cs._getPlotAreaOption().textStyle.overflow;
				}
			}
			if (ov == null) {
				if (cs._getDvConfigOption().textStyle != null) {
					ov = cs._getDvConfigOption().textStyle.overflow;
				}
			}
			return _EnumExtension._toNonNullEnum<TextOverflow>(ov, _getDefaultTextOverflow());
		}

		protected virtual TextOverflow _getDefaultTextOverflow() {
			return TextOverflow.Ellipsis;
		}

		private HAlign? _alignment() {
			var titleStyle = _titleStyle();
			// Uses the same priority chain as _overflow. Unlike _overflow it has no default, so it
			// returns null when no source sets an alignment.
			HAlign? al = titleStyle != null ? titleStyle.alignment : null;
			if (al == null) {
				if (_axisView()._getDefinition()._option.textStyle != null) {
					al = _axisView()._getDefinition()._option.textStyle.alignment;
				}
			}
			var cs = _axisView()._getCoordinateSystemView()._getCoordinateSystemDefinition();
			if (al == null) {
				if (cs._getPlotAreaOption().textStyle != null) {
					al = cs._getPlotAreaOption().textStyle.alignment;
				}
			}
			if (al == null) {
				if (cs._getDvConfigOption().textStyle != null) {
					al = cs._getDvConfigOption().textStyle.alignment;
				}
			}
			return al;
		}

		public ITextView _textView() {
			if (_cachedTextView == null) {
				// Every argument is read once at creation, so title text, padding, style, overflow
				// and alignment are frozen into the cached view.
				_cachedTextView = new _TextView(this, _axisView()._title(), _overflow(), _getTextPadding(), _hAlign(), _vAlign(), _style(), null, _alignment(), null);
			}
			return _cachedTextView;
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

		public virtual IRectangle _rectangle() {
			var rect = _rotatedRectangle();
			// Takes the axis-aligned bounding box of the four rotated corners. For example, a
			// 40×10 text rotated 90° gives a box about 10 wide and 40 tall around the same center.
			var minX = System.Math.Min(System.Math.Min(rect.leftTop.x, rect.rightTop.x), System.Math.Min(rect.rightBottom.x, rect.leftBottom.x));
			var maxX = System.Math.Max(System.Math.Max(rect.leftTop.x, rect.rightTop.x), System.Math.Max(rect.rightBottom.x, rect.leftBottom.x));
			var minY = System.Math.Min(System.Math.Min(rect.leftTop.y, rect.rightTop.y), System.Math.Min(rect.rightBottom.y, rect.leftBottom.y));
			var maxY = System.Math.Max(System.Math.Max(rect.leftTop.y, rect.rightTop.y), System.Math.Max(rect.rightBottom.y, rect.leftBottom.y));
			return DrawingFactory.buildRectangle(minX, minY, maxX - minX, maxY - minY);
		}

		public _RectangleShape _rotatedRectangle() {
			var rect = _textView()._getRectangle();
			// The stored angle is in degrees and is converted on the next line; a null angle means
			// no rotation.
			double radian = _getTextAngle() == null ? 0 : _getTextAngle().Value;
			return new _RectangleShape(rect.center.x, rect.center.y, rect.width, rect.height, _Utility._degreeToRadian(radian));
		}

		protected IPaddingOption _getTextPadding() {
			return _textPadding;
		}

		protected void _setTextPadding(IPaddingOption value) {
			_textPadding = value;
		}

		protected virtual void _initTextPadding() {
			var padding = _titlePadding();
			if (padding == null) {
				// With no title padding configured, left and right get 0 percent, and top and
				// bottom get the axis definition's default title padding as a percentage.
				var defaultPadding = new _PaddingOption(null, null);
				defaultPadding.left = new _ValueOption(null, null) { type = ValueOptionType.Percentage, value = 0 };
				defaultPadding.right = new _ValueOption(null, null) { type = ValueOptionType.Percentage, value = 0 };
				defaultPadding.top = new _ValueOption(null, null) { type = ValueOptionType.Percentage, value = _axisView()._getDefinition()._getDefaultTitlePadding() };
				defaultPadding.bottom = new _ValueOption(null, null) { type = ValueOptionType.Percentage, value = _axisView()._getDefinition()._getDefaultTitlePadding() };
				_setTextPadding(defaultPadding);
			} else {
				_setTextPadding(padding);
			}
		}

		protected IAxisView _axisView() {
			return _owner;
		}

		private ISize _updateSizeWithAngle(ISize size, double? angle) {
			if (angle == null || angle == 0) {
				return size;
			}

			var radian = _Utility._degreeToRadian(angle.Value);
			// Gives the bounding size of a W×H box rotated by the angle: width is W|cos|+H|sin|
			// and height is W|sin|+H|cos|. At 90°, a 40×10 size becomes about 10×40.
			var l = size.width * System.Math.Abs(System.Math.Sin(radian)) + size.height * System.Math.Abs(System.Math.Cos(radian));
			var w = size.width * System.Math.Abs(System.Math.Cos(radian)) + size.height * System.Math.Abs(System.Math.Sin(radian));
			return DrawingFactory.buildSize(w, l);
		}

		public override bool _isVisible() {
			// A title on an axis with position None is hidden whatever the base visibility says.
			if (_owner.position == AxisPosition.None) {
				return false;
			}

			return base._isVisible();
		}

		public IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize) {
			var angle = _getTextAngle();
			// The suggested space is rotated into the text's own frame before the text is
			// measured. The measured text size is then rotated back, so the result is the space
			// the rotated title takes.
			if (suggestedSize != null) {
				suggestedSize = _updateSizeWithAngle(suggestedSize, angle);
			}

			var textSize = _textView()._measure(render, suggestedSize)._size;
			// Kept on a protected field so derived classes can reuse the last measurement.
			_cachedMetricsResultWithSuggestedSize = new _RectangleViewMetricsResult(_updateSizeWithAngle(textSize, angle));

			return _cachedMetricsResultWithSuggestedSize;
		}

		public virtual void _layout(IRender render, IRectangle rectangle, IRenderContext context) {
			_textView()._layout(render, rectangle, context);
		}

		protected override void _drawView(IRender render, IRenderContext context) {
			var angle = _getTextAngle();
			var location = _getTextLocation();
			// Rotates only when the angle is nonzero and a location is set. Otherwise the
			// transform is cleared, so a rotation from an earlier draw does not carry over.
			if (angle != null && angle != 0 && location != null) {
				var transform = _MatrixUtility._buildRotateMatrix(_Utility._degreeToRadian(angle.Value), location);
				_textView()._transform = transform;
			} else {
				_textView()._transform = null;
			}
			_textView()._render(render, context);
		}

		public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction) {
			// Titles only answer at their own z-level; any other level returns no hit without
			// checking children.
			if (_zLevel != currentZLevel) {
				return null;
			}

			var shape = _rotatedRectangle();
			if (shape != null) {
				if (_ShapeUtil._shapeContainsPoint(shape, point)) {
					IHitTestResult result = new HitTestResult(point, this, this, ElementType.AxisTitle, null);
					// If a prediction is given and rejects the hit, the result is null rather than
					// falling through to the base hit test.
					if (prediction != null) {
						if (prediction == null || !prediction.predicate(result)) {
							return null;
						}
					}
					return result;
				}
			}

			// Points outside the rotated rectangle fall back to the base hit test.
			return base._hitTest(point, currentZLevel, prediction);
		}

		public string _getText() {
			return _axisView()._title();
		}

		public bool _isHover() {
			return _hover;
		}

		public void _updateHover(bool value) {
			if (_hover != value) {
				_hover = value;
			}
		}

		public ElementType type {
			get {
				return ElementType.AxisTitle;
			}
		}

		public IViewModel parent {
			get {
				return _axisView();
			}
		}

		public List<IShape> shapes {
			get {
				// Builds a new list with a freshly computed rotated rectangle on each access.
				return new List<IShape>() { _rotatedRectangle() };
			}
		}

		public override IQueryInterface queryInterface(string name) {
			// The three model interface names return this view itself; every other name is
			// delegated to the base.
			if (name != "IViewModel" && name != "IShapeModel" && name != "IAxisTitleModel") {
				return base.queryInterface(name);
			}
			return this;
		}
	}
}
