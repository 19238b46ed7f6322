/*
 * Measures and lays out a chart axis drawn in polar form around a center point. With Horizontal
 * orientation it runs along one spoke and maps values to distances from the center; other
 * orientations map values to angles around the circle. Center, radius, inner-radius fraction,
 * sweep, start angle and the optional origin angle and radius are set through properties and
 * accessors, then read by measuring and layout. _measure finds the band height needed for labels,
 * ticks, line width, title and padding, and stores the largest label size in _annoSize for _shape
 * and _getAxisHeight. _layoutContent clears the tick and grid lists, refreshes the scale, then
 * lays out line, title, ticks, grid lines and labels in that order, and hides overlapping labels
 * unless overlap handling is Show.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using Math = System.Math;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Keeps its polar geometry in private fields behind properties and accessors. The same tick,
	/// grid and label methods branch on orientation: Horizontal places things along the start
	/// spoke, any other orientation places them around the circle.
	/// </summary>
	public class _RadialAxisView : _BaseAxisView<IAxisDefinition, ICoordinateSystemView>, IRadialAxisView, IAxisView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView, IAxisDimensionListModel, IAxisModel, ITickValueModelBuilder, IWithLabelViewTraversal
	{
		/// <summary>
		/// Set by _measure to the rotated label extent, or zero when labels are None, plus the
		/// larger tick height below the axis, plus label padding when labels are shown and that
		/// running total is non-zero. The axis line width is not included.
		/// </summary>
		public double _axisLabelHeight
		{
			get
			{
				return this.__axisLabelHeight;
			}
			set
			{
				this.__axisLabelHeight = value;
			}
		}

		/// <summary>
		/// Starts with no radius offset, no inner hole, a start angle of zero and a sweep of
		/// _Utility._PI2. Center and radius stay zero until the owner assigns them, so layout
		/// before that puts everything at the origin.
		/// </summary>
		public _RadialAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition definition) : base(coordinateSystemView, definition)
		{
			this._radiusOffset = 0.0;
			this._axisLabelHeight = 0.0;
			this._axisSize = 0.0;
			this.__startAngle = 0.0;
			this._sweep = _Utility._PI2;
			this._innerRadius = 0.0;
			this._axisLineView = new _RadialAxisLineView(this);
		}

		/// <summary>
		/// __startAngle is kept in radians, so this converts back to degrees; for example, a stored
		/// π/2 reads as 90.
		/// </summary>
		public double _getStartAngleDegree()
		{
			return this.__startAngle * 180.0 / Math.PI;
		}

		/// <summary>
		/// Takes degrees and stores radians; 180 becomes π. The quarter turn that _startAngle adds
		/// is not applied here.
		/// </summary>
		public void _setStartAngleDegree(double value)
		{
			this.__startAngle = value * Math.PI / 180.0;
		}

		/// <summary>
		/// Adds a quarter turn (π/2) to the stored angle, so the default stored 0 gives π/2, a
		/// spoke pointing along +y from the center. Layout code uses this unless an origin angle
		/// overrides it.
		/// </summary>
		public double _startAngle()
		{
			return this.__startAngle + Math.PI * 90.0 / 180.0;
		}

		/// <summary>
		/// A non-null origin angle replaces _startAngle() in label, tick and grid layout. It is
		/// used in radians as given, with no quarter turn added.
		/// </summary>
		public double? _getOriginAngle()
		{
			return this._originAngle;
		}

		public void _setOriginAngle(double? value)
		{
			this._originAngle = value;
		}

		/// <summary>
		/// A non-null origin radius replaces the outer or inner base radius when labels and ticks
		/// on the circle are placed.
		/// </summary>
		public double? _getOriginRadius()
		{
			return this._originRadius;
		}

		public void _setOriginRadius(double? value)
		{
			this._originRadius = value;
		}

		/// <summary>
		/// A missing reversed option means the scale is not reversed.
		/// </summary>
		protected override bool _getScaleReversed()
		{
			if (this._definition._option.reversed != null)
			{
				return this._definition._option.reversed.Value;
			}
			return false;
		}

		/// <summary>
		/// Builds a rotated rectangle that covers the spoke between inner and outer radius. Its
		/// center sits at the midpoint of that span and is moved sideways by half the band height.
		/// For example, radius 100 and inner fraction 0.2 give width 80, centered 60 from the
		/// center along the start angle. It always uses _startAngle() and ignores any origin angle.
		/// </summary>
		public override IShape _shape()
		{
			double startAngle = this._startAngle();
			double height = this._getAxisHeight();
			double width = (1.0 - this._innerRadius) * this._radius;
			double x = this._cx + Math.Cos(startAngle) * (this._radius - width / 2.0) + Math.Sin(startAngle) * height / 2.0;
			double y = this._cy + Math.Sin(startAngle) * (this._radius - width / 2.0) - Math.Cos(startAngle) * height / 2.0;
			return new _RectangleShape(x, y, width, height, startAngle);
		}

		/// <summary>
		/// Reads _annoSize, which only _measure assigns, so _measure has to run first. The result
		/// is the projected label extent plus the larger of the major and minor tick heights plus
		/// the top padding.
		/// </summary>
		protected double _getAxisHeight()
		{
			double correctAngle = this._getCorrectAngle().Value;
			// A NaN text angle counts as zero, giving π: |sin| is 0 and |cos| is 1, so the extent
			// is the label height. A 90° text angle gives 3π/2, and the extent becomes the label
			// width.
			double angle = Math.PI + (Functions.isNaN(correctAngle) ? 0.0 : correctAngle * Math.PI / 180.0);
			double majorTickHeight = this._getTickHeightBelowAxis(this._majorTicks(), this._majorTickSize());
			double minorTickHeight = this._getTickHeightBelowAxis(this._minorTicks(), this._minorTickSize());
			Options.IPaddingOption padding = this._labelPadding();
			double pad;
			if (padding == null)
			{
				pad = this._definition._getDefaultLabelPadding();
			}
			else
			{
				// Only the top padding counts here; a missing top value adds nothing. Without any
				// padding option, the definition's default padding is used once.
				pad = (padding.top != null) ? padding.top.value : 0.0;
			}
			double labelExtent = this._annoSize.width * Math.Abs(Math.Sin(angle)) + this._annoSize.height * Math.Abs(Math.Cos(angle));
			double tickAndPadding = Math.Max(majorTickHeight, minorTickHeight) + pad;
			return labelExtent + tickAndPadding;
		}

		public double _axisSize
		{
			get
			{
				return this.__axisSize;
			}
			set
			{
				this.__axisSize = value;
			}
		}

		public double _cx
		{
			get
			{
				return this.__cx;
			}
			set
			{
				this.__cx = value;
			}
		}

		public double _cy
		{
			get
			{
				return this.__cy;
			}
			set
			{
				this.__cy = value;
			}
		}

		/// <summary>
		/// A fraction of _radius rather than a length; layout multiplies the two to get the inner
		/// edge, so 0.25 with radius 80 puts the inner edge 20 from the center.
		/// </summary>
		public double _innerRadius
		{
			get
			{
				return this.__innerRadius;
			}
			set
			{
				this.__innerRadius = value;
			}
		}

		public double _radius
		{
			get
			{
				return this.__radius;
			}
			set
			{
				this.__radius = value;
			}
		}

		/// <summary>
		/// Angular extent in radians passed to circular grid lines; if it is NaN, grid layout falls
		/// back to a full turn (2π).
		/// </summary>
		public double _sweep
		{
			get
			{
				return this.__sweep;
			}
			set
			{
				this.__sweep = value;
			}
		}

		protected override IAxisTitleView _createTitleView()
		{
			return new _RadialAxisTitleView(this);
		}

		protected override IAxisTickLabelView _createAxisTickLabelView(string label, double tick, DataValueType value, List<DataValueType> keys)
		{
			// The Horizontal axis gets radial label views; other orientations get line label views.
			if (this._orientation() == Orientation.Horizontal)
			{
				return new _RadialAxisLabelView(this, label, tick, value, keys);
			}
			return new _LineAxisLabelView(this, label, tick, value, keys, null);
		}

		/// <summary>
		/// Added to each tick value before scaling, but only for the Horizontal orientation, in
		/// tick, grid and label layout alike.
		/// </summary>
		public double _getRadiusOffset()
		{
			return this._radiusOffset;
		}

		public void _setRadiusOffset(double value)
		{
			this._radiusOffset = value;
		}

		/// <summary>
		/// Runs a greedy pass: each label that is still visible hides the labels after it while
		/// they keep intersecting its rotated rectangle, and it stops at the first one that does
		/// not. For example, if A overlaps B but not C, B is hidden and C then gets its own turn.
		/// Labels hidden this way are skipped as anchors later.
		/// </summary>
		protected void _overlapAxis(IRenderContext context)
		{
			List<IAxisLabelView> list = this._labelViews();
			int count = list.Count;
			for (int i = 0; i < count; i++)
			{
				IAxisLabelView labelView = (i < 0 || i >= list.Count) ? null : list[i];
				if (labelView != null && labelView._isVisible())
				{
					for (int j = i + 1; j < count; j++)
					{
						IAxisLabelView nextLabelView = (j < 0 || j >= list.Count) ? null : list[j];
						if (nextLabelView == null || !_ShapeUtil._whetherIntersect(labelView._getRotatedRectangle(), nextLabelView._getRotatedRectangle()))
						{
							break;
						}
						nextLabelView._visible = false;
					}
				}
			}
			// On a circle the last label can run into the first, so the last is hidden when their
			// rectangles meet. This check does not look at whether the first label is still
			// visible.
			if (count >= 2 && _ShapeUtil._whetherIntersect(list[0]._getRotatedRectangle(), list[count - 1]._getRotatedRectangle()))
			{
				list[count - 1]._visible = false;
			}
			// The configured overlap policy runs only when the render context asks for overlap
			// checking, after the pairwise hiding above.
			if (context._checkOverlap)
			{
				this._axisLabelViewOverlapPolicy._applyOverlap(this);
			}
		}

		/// <summary>
		/// Returns the configured stroke width only when the axis line is shown and the width is
		/// above 1. A width of 1 or less, NaN, or no line style gives 0; for example, 2 returns 2
		/// and 1 returns 0.
		/// </summary>
		public double _getAxisLineWidth()
		{
			if (this._axisLine())
			{
				double? strokeWidth;
				if (this._definition._option.lineStyle == null)
				{
					strokeWidth = default(double?);
				}
				else
				{
					strokeWidth = this._definition._option.lineStyle.strokeWidth;
				}
				if (strokeWidth != null && !Functions.isNaN(strokeWidth) && strokeWidth.Value > 1.0)
				{
					return strokeWidth.Value;
				}
			}
			return 0.0;
		}

		/// <summary>
		/// Measures only height; the returned width stays 0. The outer transform holds the axis
		/// style and text style for the whole measure. The inner transform adds the label style
		/// only while labels and ticks are measured and is restored before the title gets its own
		/// title style. If the position is None it returns a zero size, but it still updates
		/// _axisLabelHeight and _annoSize.
		/// </summary>
		public override IAxisViewMetricsResult _measure(IRender render, ISize suggestedSize)
		{
			this._scaleModel._scale._refresh();
			render.beginTransform();
			_OptionUtility._applyStyleOption(render, this._style());
			_OptionUtility._applyTextStyleOption(render, this._textStyle());
			render.beginTransform();
			_OptionUtility._applyTextStyleOption(render, this._labelStyle());
			double? angle = this._getCorrectAngle();
			ISize size = DrawingFactory.buildSize(0.0, 0.0);
			ISize maxLabelSize = this._calculateMaxLabelSize(render);
			AxisPosition? labels = this._labels();
			if (labels != AxisPosition.None)
			{
				double height = maxLabelSize.height;
				// Projects a rotated label onto the band's height. For example, a 40×12 label at
				// 30° gives 40·0.5 + 12·0.866 ≈ 30.4. A null or zero angle keeps the plain height.
				if (angle != null && angle.Value != 0.0)
				{
					double radian = angle.Value * Math.PI / 180.0;
					height = maxLabelSize.width * Math.Abs(Math.Sin(radian)) + maxLabelSize.height * Math.Abs(Math.Cos(radian));
				}
				size.height += height;
				this._axisLabelHeight = height;
			}
			else
			{
				this._axisLabelHeight = 0.0;
			}
			// The line width adds to the band size but not to _axisLabelHeight.
			size.height += this._getAxisLineWidth();
			double tickHeight = Math.Max(this._getTickHeightBelowAxis(this._majorTicks(), this._majorTickSize()), this._getTickHeightBelowAxis(this._minorTicks(), this._minorTickSize()));
			this._axisLabelHeight += tickHeight;
			size.height += tickHeight;
			render.restoreTransform();
			IAxisTitleView titleView = this._titleView();
			if (titleView != null)
			{
				render.beginTransform();
				_OptionUtility._applyTextStyleOption(render, this._titleStyle());
				ISize titleSize = titleView._measure(render, suggestedSize)._size;
				size.height += titleSize.height;
				render.restoreTransform();
			}
			Options.IPaddingOption labelPadding = this._labelPadding();
			double pad;
			if (labelPadding == null)
			{
				// Without a padding option, the default padding is counted twice, once for the top
				// and once for the bottom. With an option, the top and bottom values are summed
				// and a missing side counts as 0.
				pad = this._definition._getDefaultLabelPadding() * 2.0;
			}
			else
			{
				double paddingTop = (labelPadding.top != null) ? labelPadding.top.value : 0.0;
				double paddingBottom = (labelPadding.bottom != null) ? labelPadding.bottom.value : 0.0;
				pad = paddingTop + paddingBottom;
			}
			AxisPosition? axisPosition = this._labels();
			// Padding is added only when labels are shown and take up some height, so an axis with
			// no label height gets no padding.
			if (axisPosition != AxisPosition.None && this._axisLabelHeight != 0.0)
			{
				size.height += pad;
				this._axisLabelHeight += pad;
			}
			render.restoreTransform();
			// Kept for _shape and _getAxisHeight, which run after measuring.
			this._annoSize = maxLabelSize;
			return new _AxisViewMetricsResult((this._position() == AxisPosition.None) ? DrawingFactory.buildSize(0.0, 0.0) : size, null, null, null, null);
		}

		/// <summary>
		/// Applies the definition's style, the text style and the label style inside its own
		/// transform, then delegates to _calculateMaxLabelSize and restores the render state.
		/// </summary>
		public ISize _measureMaxLabelSize(IRender render)
		{
			render.beginTransform();
			_OptionUtility._applyStyleOption(render, this._definition._option.style);
			_OptionUtility._applyTextStyleOption(render, this._textStyle());
			_OptionUtility._applyTextStyleOption(render, this._labelStyle());
			ISize size = this._calculateMaxLabelSize(render);
			render.restoreTransform();
			return size;
		}

		/// <summary>
		/// Estimates how many labels fit along an axis of the given size. It uses the label's
		/// height for vertical axes and its width otherwise, and projects through the text angle
		/// when that is non-zero.
		/// </summary>
		public double _getAnnoNumber(bool isVert, double axisSize, ISize annoSize)
		{
			double? angle = this._getCorrectAngle();
			double annoLength = isVert ? annoSize.height : annoSize.width;
			if (angle != null && angle.Value != 0.0)
			{
				double radian = angle.Value * Math.PI / 180.0;
				annoLength = (isVert ? (annoSize.width * Math.Abs(Math.Sin(radian)) + annoSize.height * Math.Abs(Math.Cos(radian))) : (annoSize.width * Math.Abs(Math.Cos(radian)) + annoSize.height * Math.Abs(Math.Sin(radian))));
			}
			// Each label takes its length plus 47. For example, size 300 with length 53 gives
			// floor(300 / 100) = 3. A result below 1 is raised to 1, and a non-positive length or
			// size returns 29.
			if (annoLength > 0.0 && axisSize > 0.0)
			{
				double number = Math.Floor(axisSize / (annoLength + 47.0));
				if (number <= 0.0)
				{
					number = 1.0;
				}
				return number;
			}
			return 29.0;
		}

		/// <summary>
		/// Collects the rotated rectangles of the visible labels and, for the Horizontal
		/// orientation, the title rectangle.
		/// </summary>
		public override List<_RectangleShape> _getLayoutShapes(bool containTitle)
		{
			List<_RectangleShape> list = new List<_RectangleShape>();
			if (this._position() != AxisPosition.None)
			{
				foreach (IAxisLabelView labelView in this._labelViews())
				{
					if (labelView._isVisible())
					{
						list.push(new _RectangleShape[]
						{
							labelView._getRotatedRectangle() as _RectangleShape
						});
					}
				}
				IAxisTitleView titleView = this._titleView();
				// Only the Horizontal axis contributes its title rectangle. Position None yields an
				// empty list.
				if (this._orientation() == Orientation.Horizontal && titleView != null)
				{
					list.push(new _RectangleShape[]
					{
						titleView._rotatedRectangle()
					});
				}
			}
			return list;
		}

		/// <summary>
		/// Finds where the perpendicular from point a meets the line through (c, d) with slope b.
		/// It intersects y − d = b(x − c) with y − a.y = −(1/b)(x − a.x). A zero slope returns a's
		/// coordinates as they are. Both coordinates go through _Utility._toFixed with 2 digits.
		/// </summary>
		private IPoint _calculatePlotAreaCoordinatesOfHorizontalAxis(IPoint a, double b, double c, double d)
		{
			IPoint result = DrawingFactory.buildPoint(0.0, 0.0);
			if (b == 0.0)
			{
				result.x = a.x;
				result.y = a.y;
			}
			else
			{
				result.x = (b * c + a.x / b + a.y - d) / (1.0 / b + b);
				result.y = -1.0 / b * (result.x - a.x) + a.y;
			}
			result.x = _Utility._toFixed(result.x, 2.0, false);
			result.y = _Utility._toFixed(result.y, 2.0, false);
			return result;
		}

		/// <summary>
		/// Euclidean distance from the point to (cx, cy), passed through _Utility._toFixed with 2
		/// digits so that near-equal corner distances compare as ties.
		/// </summary>
		private double _calDist(IPoint a, double cx, double cy)
		{
			return _Utility._toFixed(Math.Sqrt((a.x - cx) * (a.x - cx) + (a.y - cy) * (a.y - cy)), 2.0, false);
		}

		/// <summary>
		/// Draws grid lines first and the axis line last, so ticks, labels and title sit above the
		/// grid and the line is drawn over all of them.
		/// </summary>
		protected override void _renderContentGroup(IRender groupRender, IRenderContext context)
		{
			this._renderGridLineViews(groupRender, context);
			this._renderTickViews(groupRender, context);
			this._renderLabelViews(groupRender, context);
			this._renderTitleView(groupRender, context);
			this._renderAxisLine(groupRender, context);
		}

		protected override void _renderAxisLine(IRender render, IRenderContext context)
		{
			// Skipped during a label-only render pass, when the axis line is turned off, or when
			// the position is None.
			if (context._renderLabel || !this._axisLine() || this._position() == AxisPosition.None)
			{
				return;
			}
			this._axisLineView._render(render, context);
		}

		/// <summary>
		/// The tick and grid lists are cleared because the layout methods only push into them;
		/// repeated layouts would otherwise pile up duplicates. The scale is refreshed before ticks
		/// are read, and labels come last so the overlap pass sees their final rectangles.
		/// </summary>
		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			this._updateRectangle(rectangle);
			IAxisTitleView titleView = this._titleView();
			if (titleView != null)
			{
				// Made visible again on every layout so an earlier overlap pass cannot keep the
				// title hidden.
				titleView._visible = true;
			}
			this._majorGridLineViews().setLength(0.0);
			this._majorTickViews().setLength(0.0);
			this._minorTickViews().setLength(0.0);
			this._minorGridLineViews().setLength(0.0);
			this._scaleModel._scale._refresh();
			this._layoutLineView(render, rectangle, context);
			this._layoutTitleView(render, rectangle, context);
			this._layoutTickViews(render, rectangle, context);
			this._layoutGridLineViews(render, rectangle, context);
			this._layoutLabelViews(render, rectangle, context);
			if (this._overlappingLabels() != OverlappingLabels.Show)
			{
				this._overlapAxis(context);
			}
		}

		protected void _layoutLineView(IRender render, IRectangle rectangle, IRenderContext context)
		{
			this._axisLineView._layout(render, rectangle, context);
		}

		/// <summary>
		/// Places each major tick label. On the Horizontal orientation it goes beside the start
		/// spoke at the tick's scaled distance; otherwise it goes around the circle at the tick's
		/// scaled angle. Each label gets a rotated rectangle, text angle, text location and layout
		/// rectangle centered on the same point. Labels whose scaled value is null or NaN are
		/// hidden and skipped.
		/// </summary>
		protected void _layoutLabelViews(IRender render, IRectangle rectangle, IRenderContext context)
		{
			render.beginTransform();
			_OptionUtility._applyTextStyleOption(render, this._textStyle());
			_OptionUtility._applyTextStyleOption(render, this._labelStyle());
			List<IAxisTickLabelView> labelViews = this._majorTickLabelViews();
			double startAngle = this._startAngle();
			double? originAngle = this._getOriginAngle();
			if (originAngle != null)
			{
				startAngle = originAngle.Value;
			}
			double textAngle = this._getCorrectAngle().Value;
			bool isOuter = this._position() == AxisPosition.Near;
			double majorTickHeight = this._getTickHeightBelowAxis(this._majorTicks(), this._majorTickSize());
			double minorTickHeight = this._getTickHeightBelowAxis(this._minorTicks(), this._minorTickSize());
			double tickHeight = Math.Max(majorTickHeight, minorTickHeight);
			Options.IPaddingOption padding = this._labelPadding();
			double axisLineWidth = this._getAxisLineWidth();
			bool isRadiusAxis = this._orientation() == Orientation.Horizontal;
			// Near places labels outside the outer radius; any other position uses the inner edge
			// (fraction × radius). An origin radius overrides either one.
			double baseRadius = isOuter ? this._radius : (this._innerRadius * this._radius);
			double? originRadius = this._getOriginRadius();
			if (originRadius != null)
			{
				baseRadius = originRadius.Value;
			}
			double labelRadius = isOuter ? (baseRadius + axisLineWidth) : (baseRadius - axisLineWidth);
			// The inner edge minus the line width can drop below zero; it is clamped so labels are
			// not placed through the center.
			if (labelRadius < 0.0)
			{
				labelRadius = 0.0;
			}
			foreach (IAxisTickLabelView labelView in labelViews)
			{
				ISize size = labelView._measure(render, null)._size;
				AxisPosition? labels = this._labels();
				if (labels == AxisPosition.None)
				{
					// With labels set to None, each label is still laid out, but with zero size.
					size.width = 0.0;
					size.height = 0.0;
				}
				double? tick = new double?(labelView.tick);
				if (isRadiusAxis)
				{
					// Only the Horizontal axis adds the radius offset before scaling. Angle ticks
					// are scaled as they are.
					double? value = (tick != null) ? this._scaleModel._value(new double?(tick.Value + this._getRadiusOffset())) : null;
					if (value == null || Functions.isNaN(value))
					{
						labelView._visible = false;
						continue;
					}
					// The tick point on the spoke: with the default start angle π/2 and a scaled
					// value of 50, it is (cx, cy + 50).
					double tickX = Math.Cos(startAngle) * value.Value + this._cx;
					double tickY = Math.Sin(startAngle) * value.Value + this._cy;
					double pad;
					if (padding == null)
					{
						pad = this._definition._getDefaultLabelPadding();
					}
					else
					{
						pad = (padding.top != null) ? padding.top.value : 0.0;
					}
					double rotation = Math.PI + (Functions.isNaN(textAngle) ? 0.0 : _Utility._degreeToRadian(textAngle));
					double halfExtent = size.width / 2.0 * Math.Abs(Math.Sin(rotation)) + size.height / 2.0 * Math.Abs(Math.Cos(rotation));
					// Offsets the label sideways from the start spoke by the tick length, padding,
					// half the label's projected extent and the line width. It goes to one side
					// for Near and to the opposite side otherwise.
					double x = tickX + Math.Sin(startAngle) * (tickHeight + pad + halfExtent + axisLineWidth) * (isOuter ? 1.0 : -1.0);
					double y = tickY - Math.Cos(startAngle) * (tickHeight + pad + halfExtent + axisLineWidth) * (isOuter ? 1.0 : -1.0);
					// A NaN text angle turns the label 90° from the spoke direction; otherwise the
					// text angle is added to the spoke angle in degrees.
					double labelAngle = _Utility._radianToDegree(startAngle) + (Functions.isNaN(textAngle) ? 90.0 : textAngle);
					labelView._setRotatedRectangle(new _RectangleShape(x, y, size.width, size.height, _Utility._degreeToRadian(labelAngle)));
					IPoint location = DrawingFactory.buildPoint(x, y);
					labelView._setTextAngle(new double?(labelAngle));
					labelView._setTextLocation(location);
					labelView._layout(render, DrawingFactory.buildRectangle(x - size.width / 2.0, y - size.height / 2.0, size.width, size.height), context);
				}
				else
				{
					double? radian = this._scaleModel._value(tick);
					if (radian == null || Functions.isNaN(radian))
					{
						labelView._visible = false;
						continue;
					}
					double pad;
					if (padding == null)
					{
						pad = this._definition._getDefaultLabelPadding();
					}
					else
					{
						// The angle branch uses bottom padding, whereas the spoke branch above
						// uses top padding.
						pad = (padding.bottom != null) ? padding.bottom.value : 0.0;
					}
					// The anchor lies along the tick's angle at the label radius plus tick height
					// and padding for Near, or minus them otherwise.
					double x = this._cx + Math.Cos(radian.Value) * (labelRadius + tickHeight + pad);
					double y = this._cy + Math.Sin(radian.Value) * (labelRadius + tickHeight + pad);
					if (!isOuter)
					{
						x = this._cx + Math.Cos(radian.Value) * (labelRadius - tickHeight - pad);
						y = this._cy + Math.Sin(radian.Value) * (labelRadius - tickHeight - pad);
					}
					_RectangleShape bounds = new _RectangleShape(x, y, size.width, size.height, textAngle * Math.PI / 180.0);
					List<IPoint> corners = new List<IPoint>
					{
						bounds.leftTop,
						bounds.rightTop,
						bounds.rightBottom,
						bounds.leftBottom
					};
					// Projects each rotated corner onto the tick's radial line (slope tan of the
					// angle) and measures how far that foot is from the center. The corner with
					// the smallest distance is the one facing the center.
					List<double> distances = corners
						.map(new Func<IPoint, IPoint>(p => this._calculatePlotAreaCoordinatesOfHorizontalAxis(p, _Utility._toFixed(Math.Tan(radian.Value % _Utility._PI2), 2.0, false), this._cx, this._cy)))
						.map(new Func<IPoint, double>(p => this._calDist(p, this._cx, this._cy)));
					double minDistance = GrapeCity.DataVisualization.TypeScript.Math.min(distances.toArray());
					var firstIndex = distances.indexOf(minDistance);
					var lastIndex = distances.lastIndexOf(minDistance);
					if (isOuter)
					{
						// Moves the center by the vector from the nearest corner to the center, so
						// that corner lands on the anchor. Tied corners use their midpoint. For
						// example, at angle 0 an unrotated 40-wide label centered 110 right of the
						// center has its near edge at 90, so it shifts 20 and the near edge sits
						// on the anchor at 110.
						x += x - ((firstIndex == lastIndex) ? corners.get(firstIndex).x : ((corners.get(firstIndex).x + corners.get(lastIndex).x) / 2.0));
						y += y - ((firstIndex == lastIndex) ? corners.get(firstIndex).y : ((corners.get(firstIndex).y + corners.get(lastIndex).y) / 2.0));
					}
					else
					{
						// For non-Near positions the center moves onto the nearest corner's old
						// position (or the midpoint of tied corners) instead.
						x -= x - ((firstIndex == lastIndex) ? corners.get(firstIndex).x : ((corners.get(firstIndex).x + corners.get(lastIndex).x) / 2.0));
						y -= y - ((firstIndex == lastIndex) ? corners.get(firstIndex).y : ((corners.get(firstIndex).y + corners.get(lastIndex).y) / 2.0));
					}
					labelView._setRotatedRectangle(new _RectangleShape(x, y, size.width, size.height, textAngle * Math.PI / 180.0));
					IPoint location = DrawingFactory.buildPoint(x, y);
					labelView._setTextAngle(new double?(textAngle));
					labelView._setTextLocation(location);
					labelView._layout(render, DrawingFactory.buildRectangle(x - size.width / 2.0, y - size.height / 2.0, size.width, size.height), context);
				}
			}
			render.restoreTransform();
		}

		/// <summary>
		/// Major ticks are laid out before minor ones; both push into lists that _layoutContent
		/// cleared.
		/// </summary>
		protected void _layoutTickViews(IRender render, IRectangle rectangle, IRenderContext context)
		{
			this._layoutMajorTickViews();
			this._layoutMinorTickViews();
		}

		/// <summary>
		/// For each major tick, it adds the radius offset when on the Horizontal orientation,
		/// scales the value, and builds a tick line through _layoutTick. Values that scale to null
		/// or NaN, and lines that _layoutTick rejects, produce no view.
		/// </summary>
		protected void _layoutMajorTickViews()
		{
			bool isOuter = this._position() == AxisPosition.Near;
			double tickSize = this._majorTickSize();
			double tickHeight = this._getTickHeightBelowAxis(this._majorTicks(), this._majorTickSize());
			double axisLineWidth = this._calAxisLineWidth(this._majorTicks());
			double tickAxisRadius = this._calTickAxisRadius(axisLineWidth);
			double startAngle = this._calStartAngle();
			bool isRadiusAxis = this._orientation() == Orientation.Horizontal;
			List<double> ticks = this._scaleModel._scale._getMajorTicks();
			double offset = this._getRadiusOffset();
			double radius = this._radius;
			double centerX = this._cx;
			double centerY = this._cy;
			IStyle tickStyle = this._buildTickStyle(true);
			foreach (double tick in ticks)
			{
				double? value = this._scaleModel._value(new double?(tick + (isRadiusAxis ? offset : 0.0)));
				if (value != null && !Functions.isNaN(value))
				{
					_RotatedLine rotatedLine = this._layoutTick(isRadiusAxis, value.Value, centerX, centerY, radius, startAngle, tickSize, tickHeight, axisLineWidth, tickAxisRadius, isOuter);
					if (rotatedLine != null)
					{
						IAxisTickView tickView = this._createTickView(tick, rotatedLine, tickStyle);
						if (tickView != null)
						{
							this._majorTickViews().push(new IAxisTickView[]
							{
								tickView
							});
						}
					}
				}
			}
		}

		/// <summary>
		/// Works like the major version, but skips minor ticks whose value exactly equals a major
		/// tick, so no position gets two tick marks.
		/// </summary>
		protected virtual void _layoutMinorTickViews()
		{
			bool isOuter = this._position() == AxisPosition.Near;
			double tickSize = this._minorTickSize();
			double tickHeight = this._getTickHeightBelowAxis(this._minorTicks(), this._minorTickSize());
			double axisLineWidth = this._calAxisLineWidth(this._minorTicks());
			double tickAxisRadius = this._calTickAxisRadius(axisLineWidth);
			double startAngle = this._calStartAngle();
			List<double> majorTicks = this._scaleModel._scale._getMajorTicks();
			bool isRadiusAxis = this._orientation() == Orientation.Horizontal;
			List<double> minorTicks = this._scaleModel._scale._getMinorTicks();
			double offset = this._getRadiusOffset();
			double radius = this._radius;
			double centerX = this._cx;
			double centerY = this._cy;
			IStyle tickStyle = this._buildTickStyle(false);
			foreach (double tick in minorTicks)
			{
				if (majorTicks.indexOf(tick) < 0)
				{
					double? value = this._scaleModel._value(new double?(tick + (isRadiusAxis ? offset : 0.0)));
					if (value != null && !Functions.isNaN(value))
					{
						_RotatedLine rotatedLine = this._layoutTick(isRadiusAxis, value.Value, centerX, centerY, radius, startAngle, tickSize, tickHeight, axisLineWidth, tickAxisRadius, isOuter);
						if (rotatedLine != null)
						{
							IAxisTickView tickView = this._createTickView(tick, rotatedLine, tickStyle);
							if (tickView != null)
							{
								this._minorTickViews().push(new IAxisTickView[]
								{
									tickView
								});
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// On the spoke, values more than 0.003 below zero or more than 0.003 past the radius
		/// return null, so rounding noise at the ends is kept; for example, with radius 100 a value
		/// of 100.002 stays and 100.01 is dropped. The point is pushed sideways by the line width,
		/// and the two length arguments swap between Near and other positions. Around the circle,
		/// the tick sits at tickAxisRadius along the angle and is rotated a quarter turn back.
		/// </summary>
		private _RotatedLine _layoutTick(bool isRadiusAxis, double value, double centerX, double centerY, double radius, double startAngle, double tickSize, double tickHeight, double axisLineWidth, double tickAxisRadius, bool isOuter)
		{
			if (isRadiusAxis)
			{
				if (value < 0.0 && Math.Abs(value) > 0.003)
				{
					return null;
				}
				if (value - radius > 0.003)
				{
					return null;
				}
				double x = Math.Cos(startAngle) * value + centerX + Math.Sin(startAngle) * axisLineWidth * (isOuter ? 1.0 : -1.0);
				double y = Math.Sin(startAngle) * value + centerY - Math.Cos(startAngle) * axisLineWidth * (isOuter ? 1.0 : -1.0);
				if (isOuter)
				{
					return new _RotatedLine(x, y, tickSize - tickHeight, tickHeight, startAngle);
				}
				return new _RotatedLine(x, y, tickHeight, tickSize - tickHeight, startAngle);
			}
			double angle = value;
			double cx = centerX + Math.Cos(angle) * tickAxisRadius;
			double cy = centerY + Math.Sin(angle) * tickAxisRadius;
			if (isOuter)
			{
				return new _RotatedLine(cx, cy, tickHeight, tickSize - tickHeight, angle - Math.PI / 2.0);
			}
			return new _RotatedLine(cx, cy, tickSize - tickHeight, tickHeight, angle - Math.PI / 2.0);
		}

		/// <summary>
		/// Near starts from the outer radius and moves out by the line width; any other position
		/// starts from the inner edge and moves in. For example, radius 100, inner fraction 0.3 and
		/// width 2 give 102 or 28. An origin radius replaces the starting radius.
		/// </summary>
		protected double _calTickAxisRadius(double axisLineWidth)
		{
			bool isOuter = this._position() == AxisPosition.Near;
			double radius = isOuter ? this._radius : (this._innerRadius * this._radius);
			if (this._getOriginRadius() != null)
			{
				radius = this._getOriginRadius().Value;
			}
			if (isOuter)
			{
				return radius + axisLineWidth;
			}
			return radius - axisLineWidth;
		}

		/// <summary>
		/// Cross ticks straddle the line, so only half its width applies; Inside ticks ignore it.
		/// For example, a width of 4 gives 2 for Cross and 0 for Inside.
		/// </summary>
		protected double _calAxisLineWidth(TickMark tickType)
		{
			double width = this._getAxisLineWidth();
			if (tickType == TickMark.Cross)
			{
				width /= 2.0;
			}
			else if (tickType == TickMark.Inside)
			{
				width = 0.0;
			}
			return width;
		}

		protected double _calStartAngle()
		{
			double startAngle = this._startAngle();
			if (this._getOriginAngle() != null)
			{
				startAngle = this._getOriginAngle().Value;
			}
			return startAngle;
		}

		protected void _layoutGridLineViews(IRender render, IRectangle rectangle, IRenderContext context)
		{
			this._layoutMajorGridLineViews();
			this._layoutMinorGridLineViews();
		}

		/// <summary>
		/// On the spoke, each kept major tick becomes a circular arc around the center with radius
		/// equal to its scaled distance and the axis sweep. Around the circle, each tick becomes a
		/// straight line along its angle from the inner edge to the outer radius; for example,
		/// angle 0 runs from (cx + inner·radius, cy) to (cx + radius, cy). Nothing is added unless
		/// major grid lines are turned on.
		/// </summary>
		protected virtual void _layoutMajorGridLineViews()
		{
			double startAngle = this._startAngle();
			if (this._getOriginAngle() != null)
			{
				startAngle = this._getOriginAngle().Value;
			}
			bool isRadiusAxis = this._orientation() == Orientation.Horizontal;
			if (this._majorGrid())
			{
				List<double> ticks = this._scaleModel._scale._getMajorTicks();
				double offset = this._getRadiusOffset();
				double radius = this._radius;
				double innerRadius = this._innerRadius;
				double cx = this._cx;
				double cy = this._cy;
				double sweep = this._sweep;
				foreach (double tick in ticks)
				{
					double? value = this._scaleModel._value(new double?(tick + (isRadiusAxis ? offset : 0.0)));
					if (value == null || Functions.isNaN(value))
					{
						continue;
					}
					if (isRadiusAxis)
					{
						double distance = value.Value;
						// The same 0.003 tolerance as _layoutTick, so grid circles match the ticks
						// that were kept.
						if ((distance < 0.0 && Math.Abs(distance) > 0.003) || distance - radius > 0.003)
						{
							continue;
						}
						double pointX = Math.Cos(startAngle) * distance + cx;
						double pointY = Math.Sin(startAngle) * distance + cy;
						double circleRadius = Math.Sqrt(Math.Pow(pointX - cx, 2.0) + Math.Pow(pointY - cy, 2.0));
						double circleSweep = (!Functions.isNaN(sweep)) ? sweep : (2.0 * Math.PI);
						IGridLineView gridLineView = new _CircleGridLineView(this, tick, true, DrawingFactory.buildPoint(cx, cy), circleRadius, startAngle, circleSweep);
						this._majorGridLineViews().push(new IGridLineView[]
						{
							gridLineView
						});
					}
					else
					{
						double angle = value.Value;
						// −sin(a − π/2) equals cos a and cos(a − π/2) equals sin a, so these are
						// the usual polar coordinates at the tick angle.
						double endX = cx - Math.Sin(angle - Math.PI / 2.0) * radius;
						double endY = cy + Math.Cos(angle - Math.PI / 2.0) * radius;
						double startX = cx - Math.Sin(angle - Math.PI / 2.0) * innerRadius * radius;
						double startY = cy + Math.Cos(angle - Math.PI / 2.0) * innerRadius * radius;
						IGridLineView gridLineView = new _LineGridLineView(this, tick, true, DrawingFactory.buildPoint(startX, startY), DrawingFactory.buildPoint(endX, endY));
						this._majorGridLineViews().push(new IGridLineView[]
						{
							gridLineView
						});
					}
				}
			}
		}

		/// <summary>
		/// Same as the major version, but limited to minor ticks that do not equal a major tick
		/// value, with views flagged as minor.
		/// </summary>
		protected virtual void _layoutMinorGridLineViews()
		{
			double startAngle = this._startAngle();
			if (this._getOriginAngle() != null)
			{
				startAngle = this._getOriginAngle().Value;
			}
			bool isRadiusAxis = this._orientation() == Orientation.Horizontal;
			if (this._minorGrid())
			{
				List<double> majorTicks = this._scaleModel._scale._getMajorTicks();
				List<double> minorTicks = this._scaleModel._scale._getMinorTicks();
				double offset = this._getRadiusOffset();
				double radius = this._radius;
				double innerRadius = this._innerRadius;
				double cx = this._cx;
				double cy = this._cy;
				double sweep = this._sweep;
				foreach (double tick in minorTicks)
				{
					if (majorTicks.indexOf(tick) >= 0)
					{
						continue;
					}
					double? value = this._scaleModel._value(new double?(tick + (isRadiusAxis ? offset : 0.0)));
					if (value == null || Functions.isNaN(value))
					{
						continue;
					}
					if (isRadiusAxis)
					{
						double distance = value.Value;
						if ((distance < 0.0 && Math.Abs(distance) > 0.003) || distance - radius > 0.003)
						{
							continue;
						}
						double pointX = Math.Cos(startAngle) * distance + cx;
						double pointY = Math.Sin(startAngle) * distance + cy;
						double circleRadius = Math.Sqrt(Math.Pow(pointX - cx, 2.0) + Math.Pow(pointY - cy, 2.0));
						double circleSweep = (!Functions.isNaN(sweep)) ? sweep : (2.0 * Math.PI);
						IGridLineView gridLineView = new _CircleGridLineView(this, tick, false, DrawingFactory.buildPoint(cx, cy), circleRadius, startAngle, circleSweep);
						this._minorGridLineViews().push(new IGridLineView[]
						{
							gridLineView
						});
					}
					else
					{
						double angle = value.Value;
						double endX = cx - Math.Sin(angle - Math.PI / 2.0) * radius;
						double endY = cy + Math.Cos(angle - Math.PI / 2.0) * radius;
						double startX = cx - Math.Sin(angle - Math.PI / 2.0) * innerRadius * radius;
						double startY = cy + Math.Cos(angle - Math.PI / 2.0) * innerRadius * radius;
						IGridLineView gridLineView = new _LineGridLineView(this, tick, false, DrawingFactory.buildPoint(startX, startY), DrawingFactory.buildPoint(endX, endY));
						this._minorGridLineViews().push(new IGridLineView[]
						{
							gridLineView
						});
					}
				}
			}
		}

		protected void _layoutTitleView(IRender render, IRectangle rectangle, IRenderContext context)
		{
			IAxisTitleView titleView = this._titleView();
			if (titleView != null)
			{
				// The title is laid out in the axis's own stored rectangle rather than the
				// rectangle passed in.
				titleView._layout(render, this._rectangle(), context);
			}
		}

		/// <summary>
		/// Finds the largest width and the largest height separately over all tick labels, so the
		/// result may match no single label; for example, 30×12 and 18×14 give 30×14. Null labels
		/// are skipped, and no ticks give 0×0.
		/// </summary>
		protected ISize _calculateMaxLabelSize(IRender render)
		{
			render.beginTransform();
			ISize size = DrawingFactory.buildSize(0.0, 0.0);
			_OptionUtility._applyTextStyleOption(render, this._textStyle());
			_OptionUtility._applyTextStyleOption(render, this._labelStyle());
			List<double> ticks = this._scaleModel._scale.ticks();
			foreach (double tick in ticks)
			{
				DataValueType value = this._itemValue(tick);
				string text = _AxisLabelBuilder.defaultAxisLabelBuilder().buildLabel(this, this._stringFormatting, value, this._axisDataModel._getLabelKeys(tick));
				if (text != null)
				{
					ISize textSize = render.measureSingleLineString(text);
					if (size.width < textSize.width)
					{
						size.width = textSize.width;
					}
					if (size.height < textSize.height)
					{
						size.height = textSize.height;
					}
				}
			}
			render.restoreTransform();
			return size;
		}

		/// <summary>
		/// Radians without the quarter turn that _startAngle adds.
		/// </summary>
		private double __startAngle;

		/// <summary>
		/// Null means no override; see _setOriginAngle and _setOriginRadius.
		/// </summary>
		private double? _originAngle;

		private double? _originRadius;

		/// <summary>
		/// Null until _measure runs.
		/// </summary>
		protected ISize _annoSize;

		private double __axisLabelHeight;

		private readonly IAxisLineView _axisLineView;

		private double __axisSize;

		private double __cx;

		private double __cy;

		private double __radius;

		private double __innerRadius;

		private double __sweep;

		private double _radiusOffset;
	}
}
