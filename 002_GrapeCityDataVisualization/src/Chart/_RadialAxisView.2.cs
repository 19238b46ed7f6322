/*
 * Lays out, measures and renders one axis of a polar coordinate system. The axis is either a
 * radial axis along a ray from the centre or an angular axis around the circle, and
 * `_orientation()` picks which. `_measure` adds up the band height the axis needs from labels,
 * ticks, line width, title and padding, and it stores the largest label size in `_annoSize`, which
 * `_getAxisHeight` and `_shape` read later. `_layoutContent` refreshes the scale, empties the tick
 * and grid view lists, and places the line, labels, ticks, grid lines and title using the centre,
 * radii, start angle and radius offset held in this view; it then resolves label overlaps.
 * `_renderContentGroup` draws the views that layout prepared, so layout has to run before
 * rendering.
 */
using ds = dp;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 极坐标系的坐标轴，位于极坐标系的角度轴和半径轴上。
    /// </summary>
    public class _RadialAxisView : _BaseAxisView<IAxisDefinition, ICoordinateSystemView>, IRadialAxisView, IAxisView, IView, IQueryInterface, IIdentityView, IAxisDimensionListModel, IAxisModel, IViewModel, IModel, ITickValueModelBuilder, IWithLabelViewTraversal
    {
        /// <summary>
        /// Start angle kept in radians. The degree accessors scale it, and `_startAngle` adds a
        /// fixed offset of π·`ds.d(26)`/`ds.d(24)` before any geometry uses it.
        /// </summary>
        private double _startAngleRadian;

        /// <summary>
        /// When set, replaces the computed start angle in label, tick and grid layout. `_shape` and
        /// `_getAxisHeight` use `_startAngle` and ignore it.
        /// </summary>
        private System.Nullable<double> _originAngle;

        /// <summary>
        /// When set, replaces the base circle radius in label layout and in `_calTickAxisRadius`.
        /// That base is the outer radius when outside and `_innerRadius` × `_radius` otherwise.
        /// </summary>
        private System.Nullable<double> _originRadius;

        /// <summary>
        /// Largest label size from `_calculateMaxLabelSize`, assigned at the end of `_measure`. The
        /// constructor leaves it unset, and `_getAxisHeight` dereferences it, so `_measure` must
        /// run before `_shape`.
        /// </summary>
        protected ISize _annoSize;

        /// <summary>
        /// Built once in the constructor from this axis and reused by `_layoutLineView` and
        /// `_renderAxisLine` on every pass.
        /// </summary>
        private readonly IAxisLineView _axisLineView;

        /// <summary>
        /// Written by `_measure` as label height plus tick height plus padding, without the axis
        /// line width or the title height.
        /// </summary>
        double __axisLabelHeight;

        /// <summary>
        /// 坐标轴标签区域的高度。
        /// </summary>
        public double _axisLabelHeight
        {
            get
            {
                return __axisLabelHeight;
            }
            set
            {
                __axisLabelHeight = value;
            }
        }

        /// <summary>
        /// 初始化<see cref="_RadialAxisView"/>类的新实例。
        /// </summary>
        /// <param name="coordinateSystemView">坐标轴所属的坐标系的视图</param>
        /// <param name="definition">坐标轴的定义。</param>
        public _RadialAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition definition) : 
                base(coordinateSystemView, definition)
        {
            // Geometry defaults come from `ds.d` values, and the sweep starts at `_Utility._PI2`.
            // `_cx`, `_cy` and `_radius` are not set here and keep the default double value until
            // their setters are called.
            _radiusOffset = ds.d(0);
            _axisLabelHeight = ds.d(0);
            _axisSize = ds.d(0);
            _startAngleRadian = ds.d(0);
            __sweep = _Utility._PI2;
            __innerRadius = ds.d(0);
            // The line view receives this axis; it is laid out in `_layoutLineView` and drawn in
            // `_renderAxisLine`.
            _axisLineView = new _RadialAxisLineView(this);
        }

        /// <summary>
        /// 用度为单位获取表示坐标轴起始坐标的开始角度。
        /// </summary>
        public double _getStartAngleDegree()
        {
            // Multiplies the stored radians by `ds.d(19)`/π. This inverts `_setStartAngleDegree`,
            // so a value set there reads back unchanged apart from floating-point rounding.
            return _startAngleRadian * ds.d(19) / System.Math.PI;
        }

        /// <summary>
        /// 用度为单位设置表示坐标轴起始坐标的开始角度。
        /// </summary>
        public void _setStartAngleDegree(
                double value)
        {
            // Stores value × π / `ds.d(19)`. The fixed offset that `_startAngle` applies is not
            // added here.
            _startAngleRadian = value * System.Math.PI / ds.d(19);
        }

        /// <summary>
        /// 用弧度为单位获取表示坐标轴起始坐标的开始角度。
        /// </summary>
        public double _startAngle()
        {
            // Effective angle used by `_shape`, `_getAxisHeight` and as the default in layout: the
            // stored radians plus π·`ds.d(26)`/`ds.d(24)`. Layout code swaps in `_originAngle`
            // when that is set.
            return _startAngleRadian + System.Math.PI * ds.d(26) / ds.d(24);
        }

        /// <summary>
        /// 获取表示坐标轴起始坐标的原角度。
        /// </summary>
        public System.Nullable<double> _getOriginAngle()
        {
            return _originAngle;
        }

        /// <summary>
        /// 设置表示坐标轴起始坐标的原角度。
        /// </summary>
        public void _setOriginAngle(
                System.Nullable<double> value)
        {
            _originAngle = value;
        }

        /// <summary>
        /// 获取表示坐标轴原点的原半径.
        /// </summary>
        public System.Nullable<double> _getOriginRadius()
        {
            return _originRadius;
        }

        /// <summary>
        /// 设置表示坐标轴原点的原半径.
        /// </summary>
        public void _setOriginRadius(
                System.Nullable<double> value)
        {
            _originRadius = value;
        }

        protected override bool _getScaleReversed()
        {
            // A `reversed` value in the definition options takes precedence over the fallback
            // comparison below.
            if (_definition._option.reversed != null)
            {
                return _definition._option.reversed.Value;
            }
            return ds.a(0) != ds.a(0);
        }

        /// <summary>
        /// 根据轴的类型、位置、长宽比和角度创建轴路径图形。
        /// </summary>
        public override IShape _shape()
        {
            // Builds a rectangle rotated to `_startAngle()`, not `_originAngle`. Its length comes
            // from `_innerRadius` and `_radius`, and its thickness from `_getAxisHeight`, which
            // needs `_annoSize` from `_measure`.
            double angle = _startAngle();
            double width = (ds.d(1) - _innerRadius) * _radius;
            double height = _getAxisHeight();
            // The centre is moved along the angle direction by `_radius` − width/`ds.d(24)`, and
            // across it by height/`ds.d(24)` along (sin, −cos) of the angle.
            double x = _cx + System.Math.Cos(angle) * (_radius - width / ds.d(24)) + System.Math.Sin(angle) * height / ds.d(24);
            double y = _cy + System.Math.Sin(angle) * (_radius - width / ds.d(24)) - System.Math.Cos(angle) * height / ds.d(24);
            return new _RectangleShape(x, y, width, height, angle);
        }

        /// <summary>
        /// 获取轴的高度
        /// </summary>
        protected double _getAxisHeight()
        {
            // Reads `.Value` directly, so a null correction angle throws
            // `InvalidOperationException`. A NaN correction adds nothing beyond π to the angle.
            double correctAngle = _getCorrectAngle().Value;
            double angle = System.Math.PI + ((double.IsNaN(correctAngle)) ? (ds.d(0)) : correctAngle * System.Math.PI / ds.d(19));
            double majorTickHeight = _getTickHeightBelowAxis(_majorTicks(), _majorTickSize());
            double minorTickHeight = _getTickHeightBelowAxis(_minorTicks(), _minorTickSize());
            GrapeCity.DataVisualization.Options.IPaddingOption labelPadding = _labelPadding();
            // Padding is the definition default when no padding option exists; otherwise it is the
            // top value, or `ds.d(0)` when top is missing.
            double padding = (labelPadding == null) ? (_definition._getDefaultLabelPadding()) : ((labelPadding.top != null) ? (labelPadding.top.value) : (ds.d(0)));
            // Height of the largest label after rotation: w·|sin| + h·|cos|. For example, a 40×10
            // label contributes 40 at an angle whose sine is ±1 and 10 at an angle whose sine is
            // 0.
            double labelHeight = _annoSize.width * System.Math.Abs(System.Math.Sin(angle)) + _annoSize.height * System.Math.Abs(System.Math.Cos(angle));
            // Major and minor ticks share the same band, so only the taller of the two counts, and
            // padding is added on top.
            double tickAndPadding = System.Math.Max(majorTickHeight, minorTickHeight) + padding;
            return labelHeight + tickAndPadding;
        }

        double __axisSize;

        /// <summary>
        /// 坐标轴的大小。
        /// </summary>
        public double _axisSize
        {
            get
            {
                return __axisSize;
            }
            set
            {
                __axisSize = value;
            }
        }

        double __cx;

        /// <summary>
        /// 中心点X坐标。
        /// </summary>
        public double _cx
        {
            get
            {
                return __cx;
            }
            set
            {
                __cx = value;
            }
        }

        double __cy;

        /// <summary>
        /// 中心点Y坐标。
        /// </summary>
        public double _cy
        {
            get
            {
                return __cy;
            }
            set
            {
                __cy = value;
            }
        }

        /// <summary>
        /// Used as a multiplier of `_radius`; the inner circle everywhere in this class is
        /// `_innerRadius` × `_radius`, not an absolute length.
        /// </summary>
        double __innerRadius;

        /// <summary>
        /// 内圆半径。
        /// </summary>
        public double _innerRadius
        {
            get
            {
                return __innerRadius;
            }
            set
            {
                __innerRadius = value;
            }
        }

        /// <summary>
        /// Outer radius in drawing units. Radial ticks and grid circles that map more than
        /// `ds.d(48)` beyond it are skipped.
        /// </summary>
        double __radius;

        /// <summary>
        /// 外圆半径。
        /// </summary>
        public double _radius
        {
            get
            {
                return __radius;
            }
            set
            {
                __radius = value;
            }
        }

        /// <summary>
        /// Angular extent handed to circular grid lines. A NaN sweep is replaced by `ds.d(24)`·π
        /// where it is used.
        /// </summary>
        double __sweep;

        /// <summary>
        /// 坐标轴扫过的角度。
        /// </summary>
        public double _sweep
        {
            get
            {
                return __sweep;
            }
            set
            {
                __sweep = value;
            }
        }

        /// <summary>
        /// 创建轴标题的视图。
        /// </summary>
        protected override IAxisTitleView _createTitleView()
        {
            return new _RadialAxisTitleView(this);
        }

        /// <summary>
        /// 创建坐标轴标签视图。
        /// </summary>
        protected override IAxisTickLabelView _createAxisTickLabelView(
                string label,
                double tick,
                GrapeCity.DataVisualization.Options.DataValueType value,
                System.Collections.Generic.List<GrapeCity.DataVisualization.Options.DataValueType> keys)
        {
            // The same orientation test that sets `isRadial` elsewhere chooses a radial label
            // view. Any other orientation gets a line-axis label view with null as its last
            // argument.
            if ((int)_orientation() == ds.a(0))
            {
                return new _RadialAxisLabelView(this, label, tick, value, keys);
            }
            return new _LineAxisLabelView(this, label, tick, value, keys, null);
        }

        /// <summary>
        /// Added to each tick value before the scale maps it, in radial-orientation label, tick and
        /// grid layout. The angular branches map the bare tick, or add `ds.d(0)` instead.
        /// </summary>
        double _radiusOffset;

        /// <summary>
        /// 径向轴的偏移量。
        /// </summary>
        public double _getRadiusOffset()
        {
            return _radiusOffset;
        }

        /// <summary>
        /// 径向轴的偏移量.
        /// </summary>
        public void _setRadiusOffset(
                double value)
        {
            _radiusOffset = value;
        }

        /// <summary>
        /// Greedy pass over the label list. Each visible label sets the visibility of the following
        /// labels whose rotated rectangles intersect its own, using the `ds.a(0)` flag. The run
        /// ends at the first null label or the first label that does not intersect. Example: if
        /// labels 1 and 2 intersect label 0 but label 3 does not, labels 1 and 2 are set and the
        /// run stops at 3.
        /// </summary>
        protected void _overlapAxis(
                IRenderContext context)
        {
            System.Collections.Generic.List<IAxisLabelView> labelViews = _labelViews();
            int count = labelViews.Count;
            for (int index = ds.a(0); index < count; index += ds.a(1))
            {
                IAxisLabelView current = labelViews[index];
                // Null entries and labels whose `_isVisible()` is false start no run of their own.
                if (current != null)
                {
                    if (current._isVisible())
                    {
                        // The inner scan starts right after `current`; the outer loop still visits
                        // those later labels as run starters.
                        for (int nextIndex = index + ds.a(1); nextIndex < count; nextIndex += ds.a(1))
                        {
                            IAxisLabelView next = labelViews[nextIndex];
                            if (next == null)
                            {
                                // A null entry ends the run even when labels after it would still
                                // intersect.
                                break;
                            }
                            if (!_ShapeUtil._whetherIntersect(current._getRotatedRectangle(), next._getRotatedRectangle()))
                            {
                                break;
                            }
                            next._visible = ds.a(0) != 0;
                        }
                    }
                }
            }
            // With at least `ds.a(2)` labels, the first and last are also compared as neighbours
            // around the circle, and the last label's visibility is set from the same flag when
            // they intersect.
            if (count >= ds.a(2))
            {
                if (_ShapeUtil._whetherIntersect(labelViews[ds.a(0)]._getRotatedRectangle(), labelViews[count - ds.a(1)]._getRotatedRectangle()))
                {
                    labelViews[count - ds.a(1)]._visible = ds.a(0) != 0;
                }
            }
            // After this, the shared overlap policy runs whenever the render context asks for
            // overlap checking.
            if (context._checkOverlap)
            {
                _axisLabelViewOverlapPolicy._applyOverlap(this);
            }
        }

        /// <summary>
        /// 获取坐标轴线条的宽度。
        /// </summary>
        public double _getAxisLineWidth()
        {
            // Returns the configured stroke width only when the axis line is enabled and the width
            // is a number greater than `ds.a(1)`. A missing style, a null or NaN width, or a
            // smaller width all fall back to `ds.d(0)`.
            if (_axisLine())
            {
                GrapeCity.DataVisualization.Options.IStyleOption lineStyle = _definition._option.lineStyle;
                System.Nullable<double> strokeWidth = lineStyle != null ? lineStyle.strokeWidth : default(System.Nullable<double>);
                if (strokeWidth != null)
                {
                    if (!double.IsNaN(strokeWidth.Value))
                    {
                        if (strokeWidth.Value > ds.a(1))
                        {
                            return strokeWidth.Value;
                        }
                    }
                }
            }
            return ds.d(0);
        }

        /// <summary>
        /// Adds up the band height in `size.height`: label extent, axis line width, tick height,
        /// title height and padding. `size.width` stays at its initial `ds.d(0)`. Side effects: the
        /// scale is refreshed, and `_axisLabelHeight` and `_annoSize` are rewritten.
        /// </summary>
        public override IAxisViewMetricsResult _measure(
                IRender render,
                ISize suggestedSize)
        {
            _scaleModel._scale._refresh();
            // The outer transform carries the axis style and text style. The nested transform
            // opened next adds the label style for measuring labels and is closed once tick height
            // has been added.
            render.beginTransform();
            _OptionUtility._applyStyleOption(render, _style());
            _OptionUtility._applyTextStyleOption(render, _textStyle());
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, _labelStyle());
            System.Nullable<double> correctAngle = _getCorrectAngle();
            ISize size = DrawingFactory.buildSize(ds.d(0), ds.d(0));
            ISize maxLabelSize = _calculateMaxLabelSize(render);
            System.Nullable<GrapeCity.DataVisualization.Options.AxisPosition> labels = _labels();
            // When the labels setting differs from `AxisPosition` `ds.a(0)`, the label extent is
            // added; otherwise `_axisLabelHeight` restarts from `ds.d(0)`.
            if (labels != (GrapeCity.DataVisualization.Options.AxisPosition)ds.a(0))
            {
                double labelHeight = maxLabelSize.height;
                // A null correction angle, or one equal to `ds.d(0)`, keeps the plain label
                // height. Any other value uses the rotated extent; for example, a 60×12 box at an
                // angle with sine ±1 adds 60.
                if (correctAngle != null)
                {
                    if (correctAngle != ds.d(0))
                    {
                        double angle = correctAngle.Value * System.Math.PI / ds.d(19);
                        labelHeight = maxLabelSize.width * System.Math.Abs(System.Math.Sin(angle)) + maxLabelSize.height * System.Math.Abs(System.Math.Cos(angle));
                    }
                }
                size.height += labelHeight;
                _axisLabelHeight = labelHeight;
            }
            else
            {
                _axisLabelHeight = ds.d(0);
            }
            // The line width adds nothing unless `_getAxisLineWidth` finds an enabled line wider
            // than `ds.a(1)`.
            size.height += _getAxisLineWidth();
            double tickHeight = System.Math.Max(_getTickHeightBelowAxis(_majorTicks(), _majorTickSize()), _getTickHeightBelowAxis(_minorTicks(), _minorTickSize()));
            size.height += tickHeight;
            // Tick height counts toward both the band height and `_axisLabelHeight`.
            _axisLabelHeight += tickHeight;
            render.restoreTransform();
            // The title is measured under its own style transform, and only its height enters the
            // total.
            IAxisTitleView titleView = _titleView();
            if (titleView != null)
            {
                render.beginTransform();
                _OptionUtility._applyTextStyleOption(render, _titleStyle());
                ISize titleSize = titleView._measure(render, suggestedSize)._size;
                size.height += titleSize.height;
                render.restoreTransform();
            }
            GrapeCity.DataVisualization.Options.IPaddingOption labelPadding = _labelPadding();
            double padding;
            // Without a padding option, the default padding is multiplied by `ds.d(24)`. With one,
            // top and bottom are summed, and a missing side counts as `ds.d(0)`.
            if (labelPadding == null)
            {
                padding = _definition._getDefaultLabelPadding() * ds.d(24);
            }
            else
            {
                double top = (labelPadding.top != null) ? (labelPadding.top.value) : (ds.d(0));
                double bottom = (labelPadding.bottom != null) ? (labelPadding.bottom.value) : (ds.d(0));
                padding = top + bottom;
            }
            labels = _labels();
            // Padding is added only when labels are enabled and the label-plus-tick height is not
            // `ds.d(0)`.
            if (labels != (GrapeCity.DataVisualization.Options.AxisPosition)ds.a(0) && _axisLabelHeight != ds.d(0))
            {
                size.height += padding;
                _axisLabelHeight += padding;
            }
            render.restoreTransform();
            // Kept for `_getAxisHeight` and therefore `_shape`, which run after measuring.
            _annoSize = maxLabelSize;
            // When `_position()` is 0, a size built from `ds.d(0)` values is returned instead of
            // the accumulated size, although the fields above are still updated.
            return new _AxisViewMetricsResult((_position() == 0) ? DrawingFactory.buildSize(ds.d(0), ds.d(0)) : size, null, null, null, null);
        }

        /// <summary>
        /// 计算最大标签长度
        /// </summary>
        public ISize _measureMaxLabelSize(
                IRender render)
        {
            render.beginTransform();
            _OptionUtility._applyStyleOption(render, _definition._option.style);
            _OptionUtility._applyTextStyleOption(render, _textStyle());
            _OptionUtility._applyTextStyleOption(render, _labelStyle());
            ISize maxLabelSize = _calculateMaxLabelSize(render);
            render.restoreTransform();
            return maxLabelSize;
        }

        protected override void _layoutContent(
                IRender render,
                IRectangle rectangle,
                IRenderContext context)
        {
            // Rebuilds every child view for the given rectangle. The title is made visible first,
            // and overlap handling runs last because it needs every label's rotated rectangle.
            _updateRectangle(rectangle);
            IAxisTitleView titleView = _titleView();
            if (titleView != null)
            {
                titleView._visible = ds.a(1) != 0;
            }
            // The four view lists are resized with `setLength` to `ds.d(0)` before the tick and
            // grid layout below push newly built views into them.
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.setLength<IGridLineView>(_majorGridLineViews(), ds.d(0));
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.setLength<IGridLineView>(_minorGridLineViews(), ds.d(0));
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.setLength<IAxisTickView>(_majorTickViews(), ds.d(0));
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.setLength<IAxisTickView>(_minorTickViews(), ds.d(0));
            // Tick lists are read after this refresh, so label, tick and grid layout all see the
            // same current scale.
            _scaleModel._scale._refresh();
            _layoutLineView(render, rectangle, context);
            _layoutLabelViews(render, rectangle, context);
            _layoutTickViews(render, rectangle, context);
            _layoutGridLineViews(render, rectangle, context);
            _layoutTitleView(render, rectangle, context);
            // When the overlapping-labels option equals `ds.a(1)`, overlap handling is skipped and
            // every laid-out label keeps its visibility.
            if ((int)_overlappingLabels() == ds.a(1))
            {
                return;
            }
            _overlapAxis(context);
        }

        /// <summary>
        /// 创建轴线的视图。
        /// </summary>
        protected void _layoutLineView(
                IRender render,
                IRectangle rectangle,
                IRenderContext context)
        {
            _axisLineView._layout(render, rectangle, context);
        }

        /// <summary>
        /// 创建轴标签视图.
        /// </summary>
        protected void _layoutLabelViews(
                IRender render,
                IRectangle rectangle,
                IRenderContext context)
        {
            // Places each major tick label and sets its text angle, text location and rotated
            // rectangle, which `_overlapAxis` and `_getLayoutShapes` use later. The label style is
            // applied inside a transform that is restored at the end.
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, _textStyle());
            _OptionUtility._applyTextStyleOption(render, _labelStyle());
            System.Collections.Generic.List<IAxisTickLabelView> labelViews = _majorTickLabelViews();
            double startAngle = _startAngle();
            if (_getOriginAngle() != null)
            {
                startAngle = _getOriginAngle().Value;
            }
            // Needs a non-null correction angle because `.Value` is read. A NaN value is treated
            // later as "use the default rotation".
            double correctAngle = _getCorrectAngle().Value;
            bool outside = (int)_position() == ds.a(1);
            double majorTickHeight = _getTickHeightBelowAxis(_majorTicks(), _majorTickSize());
            double minorTickHeight = _getTickHeightBelowAxis(_minorTicks(), _minorTickSize());
            double tickHeight = System.Math.Max(majorTickHeight, minorTickHeight);
            GrapeCity.DataVisualization.Options.IPaddingOption labelPadding = _labelPadding();
            double axisLineWidth = _getAxisLineWidth();
            bool isRadial = (int)_orientation() == ds.a(0);
            // Base circle: the outer radius for outside labels and `_innerRadius` × `_radius` for
            // inside labels, unless `_originRadius` overrides it.
            double axisRadius = outside ? _radius : _innerRadius * _radius;
            if (_getOriginRadius() != null)
            {
                axisRadius = _getOriginRadius().Value;
            }
            // Labels clear the axis line by its width, outward or inward. An inward radius below
            // `ds.d(0)` is clamped to `ds.d(0)`.
            double labelRadius = outside ? axisRadius + axisLineWidth : axisRadius - axisLineWidth;
            if (labelRadius < ds.d(0))
            {
                labelRadius = ds.d(0);
            }
            foreach (IAxisTickLabelView labelView in labelViews)
            {
                ISize labelSize = labelView._measure(render, null)._size;
                // With labels turned off, the view is still placed, but both sides of its size are
                // set to `ds.d(0)`.
                if (_labels() == (GrapeCity.DataVisualization.Options.AxisPosition)ds.a(0))
                {
                    labelSize.width = ds.d(0);
                    labelSize.height = ds.d(0);
                }
                if (isRadial)
                {
                    // A null or NaN scale value sets the label's visibility from the `ds.a(0)`
                    // flag and skips its placement.
                    System.Nullable<double> value = _scaleModel._value(labelView.tick + _getRadiusOffset());
                    if (value == null || double.IsNaN(value.Value))
                    {
                        labelView._visible = ds.a(0) != 0;
                        continue;
                    }
                    // Point on the start-angle ray at the mapped distance from the centre.
                    double pointX = System.Math.Cos(startAngle) * value.Value + _cx;
                    double pointY = System.Math.Sin(startAngle) * value.Value + _cy;
                    double padding = (labelPadding == null) ? (_definition._getDefaultLabelPadding()) : ((labelPadding.top != null) ? (labelPadding.top.value) : (ds.d(0)));
                    double angle = System.Math.PI + ((double.IsNaN(correctAngle)) ? (ds.d(0)) : _Utility._degreeToRadian(correctAngle));
                    // The label's rotated extent across the ray, with each side divided by
                    // `ds.d(24)`. It uses the same w·|sin| + h·|cos| form as `_getAxisHeight`.
                    double halfExtent = labelSize.width / ds.d(24) * System.Math.Abs(System.Math.Sin(angle)) + labelSize.height / ds.d(24) * System.Math.Abs(System.Math.Cos(angle));
                    // The label centre moves across the ray along (sin, −cos) of the start angle
                    // by ticks, padding, that extent and the line width. The sign flips between
                    // outside and inside labels.
                    double x = pointX + System.Math.Sin(startAngle) * (tickHeight + padding + halfExtent + axisLineWidth) * (outside ? ds.a(1) : -1);
                    double y = pointY - System.Math.Cos(startAngle) * (tickHeight + padding + halfExtent + axisLineWidth) * (outside ? ds.a(1) : -1);
                    // Text angle in degrees follows the ray. It adds the correction angle, or
                    // `ds.d(88)` when the correction is NaN.
                    double textAngle = _Utility._radianToDegree(startAngle) + ((double.IsNaN(correctAngle)) ? (ds.d(88)) : (correctAngle));
                    labelView._setRotatedRectangle(new _RectangleShape(x, y, labelSize.width, labelSize.height, _Utility._degreeToRadian(textAngle)));
                    IPoint textLocation = DrawingFactory.buildPoint(x, y);
                    labelView._setTextAngle(textAngle);
                    labelView._setTextLocation(textLocation);
                    // The layout rectangle is the unrotated box around the centre, offset by width
                    // and height over `ds.d(24)`.
                    labelView._layout(render, DrawingFactory.buildRectangle(x - labelSize.width / ds.d(24), y - labelSize.height / ds.d(24), labelSize.width, labelSize.height), context);
                }
                else
                {
                    System.Nullable<double> labelAngle = _scaleModel._value(labelView.tick);
                    if (labelAngle == null || double.IsNaN(labelAngle.Value))
                    {
                        labelView._visible = ds.a(0) != 0;
                        continue;
                    }
                    // Angular labels take the bottom padding; radial labels above take the top.
                    double padding = (labelPadding == null) ? (_definition._getDefaultLabelPadding()) : ((labelPadding.bottom != null) ? (labelPadding.bottom.value) : (ds.d(0)));
                    // Provisional centre on the label circle, beyond ticks and padding. For inside
                    // labels, the same amounts are subtracted instead.
                    double x = _cx + System.Math.Cos(labelAngle.Value) * (labelRadius + tickHeight + padding);
                    double y = _cy + System.Math.Sin(labelAngle.Value) * (labelRadius + tickHeight + padding);
                    if (!outside)
                    {
                        x = _cx + System.Math.Cos(labelAngle.Value) * (labelRadius - tickHeight - padding);
                        y = _cy + System.Math.Sin(labelAngle.Value) * (labelRadius - tickHeight - padding);
                    }
                    // Rotated box around the provisional centre. Its four corners are tested below
                    // to find the one nearest the centre.
                    _RectangleShape labelRectangle = new _RectangleShape(x, y, labelSize.width, labelSize.height, correctAngle * System.Math.PI / ds.d(19));
                    System.Collections.Generic.List<IPoint> corners = new System.Collections.Generic.List<IPoint>
                    {
                        labelRectangle.leftTop, labelRectangle.rightTop, labelRectangle.rightBottom, labelRectangle.leftBottom
                    };
                    // Slope of the direction at the label angle, rounded by `_toFixed`. Each
                    // corner goes through `_getProjectionPoint`, then its rounded distance to the
                    // centre is measured.
                    double slope = _Utility._toFixed(System.Math.Tan(labelAngle.Value % _Utility._PI2), ds.d(24), ds.a(0) != 0);
                    System.Collections.Generic.List<double> distances = GrapeCity.DataVisualization.TypeScript.ArrayExtension.map<double, IPoint>(
                        GrapeCity.DataVisualization.TypeScript.ArrayExtension.map<IPoint, IPoint>(corners, point => _getProjectionPoint(point, slope, _cx, _cy)),
                        _getDistanceToCenter);
                    double minDistance = GrapeCity.DataVisualization.TypeScript.Math.min(GrapeCity.DataVisualization.TypeScript.ArrayExtension.toArray<double>(distances));
                    // When the first and last corners with the minimum distance differ, the anchor
                    // coordinates are their sum over `ds.d(24)`; otherwise the anchor is the
                    // single nearest corner.
                    double nearestIndex = GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf<double>(distances, minDistance);
                    double lastNearestIndex = GrapeCity.DataVisualization.TypeScript.ArrayExtension.lastIndexOf<double>(distances, minDistance);
                    IPoint nearest = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<IPoint>(corners, nearestIndex);
                    IPoint lastNearest = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get<IPoint>(corners, lastNearestIndex);
                    double anchorX = (nearestIndex == lastNearestIndex) ? (nearest.x) : ((nearest.x + lastNearest.x) / ds.d(24));
                    double anchorY = (nearestIndex == lastNearestIndex) ? (nearest.y) : ((nearest.y + lastNearest.y) / ds.d(24));
                    // Inside labels take the anchor as their centre, since x − (x − anchorX) =
                    // anchorX. Outside labels move away from the anchor by the same offset; for
                    // example, centre 100 with anchor 96 becomes 104.
                    if (!outside)
                    {
                        x -= x - anchorX;
                        y -= y - anchorY;
                    }
                    else
                    {
                        x += x - anchorX;
                        y += y - anchorY;
                    }
                    labelView._setRotatedRectangle(new _RectangleShape(x, y, labelSize.width, labelSize.height, correctAngle * System.Math.PI / ds.d(19)));
                    IPoint textLocation = DrawingFactory.buildPoint(x, y);
                    // Unlike radial labels, the text angle here is the correction angle itself,
                    // with no ray angle and no NaN default added.
                    labelView._setTextAngle(correctAngle);
                    labelView._setTextLocation(textLocation);
                    labelView._layout(render, DrawingFactory.buildRectangle(x - labelSize.width / ds.d(24), y - labelSize.height / ds.d(24), labelSize.width, labelSize.height), context);
                }
            }
            render.restoreTransform();
        }

        /// <summary>
        /// 创建轴刻度的视图。
        /// </summary>
        protected void _layoutTickViews(
                IRender render,
                IRectangle rectangle,
                IRenderContext context)
        {
            // Major ticks are built before minor ones. Both append to lists that `_layoutContent`
            // resized beforehand.
            _layoutMajorTickViews();
            _layoutMinorTickViews();
        }

        /// <summary>
        /// 创建展示轴线主要刻度视图。
        /// </summary>
        protected void _layoutMajorTickViews()
        {
            // Builds one tick view per major tick whose mapped value is neither null nor NaN, and
            // appends it to `_majorTickViews()`.
            bool outside = (int)_position() == ds.a(1);
            double startAngle = _calStartAngle();
            bool isRadial = (int)_orientation() == ds.a(0);
            double tickSize = _majorTickSize();
            double tickHeight = _getTickHeightBelowAxis(_majorTicks(), _majorTickSize());
            // How much of the axis line width offsets the tick depends on the major tick mark
            // type, through `_calAxisLineWidth`.
            double axisLineWidth = _calAxisLineWidth(_majorTicks());
            double tickRadius = _calTickAxisRadius(axisLineWidth);
            System.Collections.Generic.List<double> majorTicks = _scaleModel._scale._getMajorTicks();
            double radiusOffset = _getRadiusOffset();
            double radius = _radius;
            double cx = _cx;
            double cy = _cy;
            // The style flag passed here differs from the one used for minor ticks.
            IStyle tickStyle = _buildTickStyle(ds.a(1) != 0);
            foreach (double tick in majorTicks)
            {
                System.Nullable<double> value = _scaleModel._value(tick + (isRadial ? radiusOffset : ds.d(0)));
                if (value != null && !double.IsNaN(value.Value))
                {
                    _RotatedLine line = _buildTickLine(isRadial, value.Value, cx, cy, radius, startAngle, tickSize, tickHeight, axisLineWidth, tickRadius, outside);
                    // A null line (a radial value outside the tolerance) or a null view adds
                    // nothing.
                    if (line != null)
                    {
                        IAxisTickView tickView = _createTickView(tick, line, tickStyle);
                        if (tickView != null)
                        {
                            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IAxisTickView>(_majorTickViews(), tickView);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 创建展示轴线小刻度视图。
        /// </summary>
        protected virtual void _layoutMinorTickViews()
        {
            // Works like major tick layout, but over the minor ticks, using the minor tick size,
            // tick mark type and style flag.
            bool outside = (int)_position() == ds.a(1);
            double startAngle = _calStartAngle();
            double tickSize = _minorTickSize();
            double tickHeight = _getTickHeightBelowAxis(_minorTicks(), _minorTickSize());
            double axisLineWidth = _calAxisLineWidth(_minorTicks());
            double tickRadius = _calTickAxisRadius(axisLineWidth);
            System.Collections.Generic.List<double> majorTicks = _scaleModel._scale._getMajorTicks();
            bool isRadial = (int)_orientation() == ds.a(0);
            System.Collections.Generic.List<double> minorTicks = _scaleModel._scale._getMinorTicks();
            double radiusOffset = _getRadiusOffset();
            double radius = _radius;
            double cx = _cx;
            double cy = _cy;
            IStyle tickStyle = _buildTickStyle(ds.a(0) != 0);
            foreach (double tick in minorTicks)
            {
                // Each minor tick is checked by its `indexOf` result in the major tick list before
                // it is drawn.
                if (GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf<double>(majorTicks, tick) < ds.a(0))
                {
                    System.Nullable<double> value = _scaleModel._value(tick + (isRadial ? radiusOffset : ds.d(0)));
                    if (value != null && !double.IsNaN(value.Value))
                    {
                        _RotatedLine line = _buildTickLine(isRadial, value.Value, cx, cy, radius, startAngle, tickSize, tickHeight, axisLineWidth, tickRadius, outside);
                        if (line != null)
                        {
                            IAxisTickView tickView = _createTickView(tick, line, tickStyle);
                            if (tickView != null)
                            {
                                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IAxisTickView>(_minorTickViews(), tickView);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Radial case: value is a distance along the start-angle ray. Values below `ds.d(0)` whose
        /// magnitude exceeds `ds.d(48)`, or values more than `ds.d(48)` beyond radius, yield null.
        /// </summary>
        private _RotatedLine _buildTickLine(bool isRadial, double value, double cx, double cy, double radius, double startAngle, double tickSize, double tickHeight, double axisLineWidth, double tickRadius, bool outside)
        {
            if (isRadial)
            {
                if (value < ds.d(0) && System.Math.Abs(value) > ds.d(48))
                {
                    return null;
                }
                if (value - radius > ds.d(48))
                {
                    return null;
                }
                // Base point on the ray, shifted across it by `axisLineWidth`. The shift is
                // outward or inward depending on `outside`.
                double lineX = System.Math.Cos(startAngle) * value + cx + System.Math.Sin(startAngle) * axisLineWidth * (outside ? ds.a(1) : -1);
                double lineY = System.Math.Sin(startAngle) * value + cy - System.Math.Cos(startAngle) * axisLineWidth * (outside ? ds.a(1) : -1);
                // The two segment lengths, tickSize − tickHeight and tickHeight, swap order
                // between outside and inside.
                if (outside)
                {
                    return new _RotatedLine(lineX, lineY, tickSize - tickHeight, tickHeight, startAngle);
                }
                return new _RotatedLine(lineX, lineY, tickHeight, tickSize - tickHeight, startAngle);
            }
            // Angular case: value is an angle. The base point lies on `tickRadius`, and the line
            // is rotated by angle − π/`ds.d(24)`.
            double angle = value;
            double x = cx + System.Math.Cos(angle) * tickRadius;
            double y = cy + System.Math.Sin(angle) * tickRadius;
            if (outside)
            {
                return new _RotatedLine(x, y, tickHeight, tickSize - tickHeight, angle - System.Math.PI / ds.d(24));
            }
            return new _RotatedLine(x, y, tickSize - tickHeight, tickHeight, angle - System.Math.PI / ds.d(24));
        }

        /// <summary>
        /// 计算坐标轴刻度的半径.
        /// </summary>
        protected double _calTickAxisRadius(
                double axisLineWidth)
        {
            // Uses the same base circle as label layout, with `_originRadius` overriding it, then
            // moves outward or inward by `axisLineWidth`.
            bool outside = (int)_position() == ds.a(1);
            double tickRadius = outside ? _radius : (_innerRadius * _radius);
            if (_getOriginRadius() != null)
            {
                tickRadius = _getOriginRadius().Value;
            }
            if (outside)
            {
                return tickRadius + axisLineWidth;
            }
            return tickRadius - axisLineWidth;
        }

        /// <summary>
        /// 计算坐标轴轴线的宽度.
        /// </summary>
        protected double _calAxisLineWidth(
                GrapeCity.DataVisualization.Options.TickMark tickType)
        {
            // Tick mark type `ds.a(14)` divides the line width by `ds.d(24)`, type `ds.a(2)` sets
            // it to `ds.d(0)`, and any other type keeps the full width.
            double lineWidth = _getAxisLineWidth();
            if ((int)tickType == ds.a(14))
            {
                lineWidth /= ds.d(24);
            }
            else if ((int)tickType == ds.a(2))
            {
                lineWidth = ds.d(0);
            }
            return lineWidth;
        }

        /// <summary>
        /// 计算绘制刻度起始角度.
        /// </summary>
        protected double _calStartAngle()
        {
            // `_originAngle`, when set, takes priority over `_startAngle()`.
            double startAngle = _startAngle();
            if (_getOriginAngle() != null)
            {
                startAngle = _getOriginAngle().Value;
            }
            return startAngle;
        }

        /// <summary>
        /// 创建轴网格线的视图。
        /// </summary>
        protected void _layoutGridLineViews(
                IRender render,
                IRectangle rectangle,
                IRenderContext context)
        {
            _layoutMajorGridLineViews();
            _layoutMinorGridLineViews();
        }

        /// <summary>
        /// 创建展示主要网格线的视图。
        /// </summary>
        protected virtual void _layoutMajorGridLineViews()
        {
            // Radial ticks become circular arcs from the start angle over `_sweep`. Angular ticks
            // become straight lines between the inner and outer circles. Nothing is added when the
            // major grid is off.
            double startAngle = _startAngle();
            if (_getOriginAngle() != null)
            {
                startAngle = _getOriginAngle().Value;
            }
            bool isRadial = (int)_orientation() == ds.a(0);
            if (_majorGrid())
            {
                System.Collections.Generic.List<double> majorTicks = _scaleModel._scale._getMajorTicks();
                double radiusOffset = _getRadiusOffset();
                double radius = _radius;
                double innerRadius = _innerRadius;
                double cx = _cx;
                double cy = _cy;
                double sweep = _sweep;
                foreach (double tick in majorTicks)
                {
                    System.Nullable<double> value = _scaleModel._value(tick + (isRadial ? radiusOffset : ds.d(0)));
                    if (value != null && !double.IsNaN(value.Value))
                    {
                        if (isRadial)
                        {
                            double distance = value.Value;
                            // Same tolerance as `_buildTickLine`: far-negative values and values
                            // far beyond radius are skipped.
                            if ((distance < ds.d(0) && System.Math.Abs(distance) > ds.d(48)) || distance - radius > ds.d(48))
                            {
                                continue;
                            }
                            double x = System.Math.Cos(startAngle) * distance + cx;
                            double y = System.Math.Sin(startAngle) * distance + cy;
                            // The radius is the point's distance from the centre, which is
                            // |distance| up to rounding. For example, distance 30 gives radius 30,
                            // and a negative distance that the tolerance allows gives its absolute
                            // value.
                            double circleRadius = System.Math.Sqrt(System.Math.Pow(x - cx, ds.a(2)) + System.Math.Pow(y - cy, ds.a(2)));
                            // A NaN sweep is replaced with `ds.d(24)`·π.
                            double sweepAngle = (double.IsNaN(sweep)) ? (ds.d(24) * System.Math.PI) : sweep;
                            IGridLineView circleView = new _CircleGridLineView(this, tick, ds.a(1) != 0, DrawingFactory.buildPoint(cx, cy), circleRadius, startAngle, sweepAngle);
                            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IGridLineView>(_majorGridLineViews(), circleView);
                        }
                        else
                        {
                            double angle = value.Value;
                            // The direction (−sin, cos) of angle − π/`ds.d(24)` sets both ends.
                            // The inner end sits at `innerRadius` × `radius` and ignores
                            // `_originRadius`.
                            double outerX = cx - System.Math.Sin(angle - System.Math.PI / ds.d(24)) * radius;
                            double outerY = cy + System.Math.Cos(angle - System.Math.PI / ds.d(24)) * radius;
                            double innerX = cx - System.Math.Sin(angle - System.Math.PI / ds.d(24)) * innerRadius * radius;
                            double innerY = cy + System.Math.Cos(angle - System.Math.PI / ds.d(24)) * innerRadius * radius;
                            IGridLineView lineView = new _LineGridLineView(this, tick, ds.a(1) != 0, DrawingFactory.buildPoint(innerX, innerY), DrawingFactory.buildPoint(outerX, outerY));
                            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IGridLineView>(_majorGridLineViews(), lineView);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 创建展示网格线次要刻度的视图。
        /// </summary>
        protected virtual void _layoutMinorGridLineViews()
        {
            // Mirrors major grid layout for the minor ticks that pass the `indexOf` check against
            // the major list, passing the minor flag to the grid views.
            double startAngle = _startAngle();
            if (_getOriginAngle() != null)
            {
                startAngle = _getOriginAngle().Value;
            }
            bool isRadial = (int)_orientation() == ds.a(0);
            if (_minorGrid())
            {
                System.Collections.Generic.List<double> majorTicks = _scaleModel._scale._getMajorTicks();
                System.Collections.Generic.List<double> minorTicks = _scaleModel._scale._getMinorTicks();
                double radiusOffset = _getRadiusOffset();
                double radius = _radius;
                double innerRadius = _innerRadius;
                double cx = _cx;
                double cy = _cy;
                double sweep = _sweep;
                foreach (double tick in minorTicks)
                {
                    if (GrapeCity.DataVisualization.TypeScript.ArrayExtension.indexOf<double>(majorTicks, tick) < ds.a(0))
                    {
                        System.Nullable<double> value = _scaleModel._value(tick + (isRadial ? radiusOffset : ds.d(0)));
                        if (value != null && !double.IsNaN(value.Value))
                        {
                            if (isRadial)
                            {
                                double distance = value.Value;
                                if ((distance < ds.d(0) && System.Math.Abs(distance) > ds.d(48)) || distance - radius > ds.d(48))
                                {
                                    continue;
                                }
                                double x = System.Math.Cos(startAngle) * distance + cx;
                                double y = System.Math.Sin(startAngle) * distance + cy;
                                double circleRadius = System.Math.Sqrt(System.Math.Pow(x - cx, ds.a(2)) + System.Math.Pow(y - cy, ds.a(2)));
                                double sweepAngle = (double.IsNaN(sweep)) ? (ds.d(24) * System.Math.PI) : sweep;
                                IGridLineView circleView = new _CircleGridLineView(this, tick, ds.a(0) != 0, DrawingFactory.buildPoint(cx, cy), circleRadius, startAngle, sweepAngle);
                                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IGridLineView>(_minorGridLineViews(), circleView);
                            }
                            else
                            {
                                double angle = value.Value;
                                double outerX = cx - System.Math.Sin(angle - System.Math.PI / ds.d(24)) * radius;
                                double outerY = cy + System.Math.Cos(angle - System.Math.PI / ds.d(24)) * radius;
                                double innerX = cx - System.Math.Sin(angle - System.Math.PI / ds.d(24)) * innerRadius * radius;
                                double innerY = cy + System.Math.Cos(angle - System.Math.PI / ds.d(24)) * innerRadius * radius;
                                IGridLineView lineView = new _LineGridLineView(this, tick, ds.a(0) != 0, DrawingFactory.buildPoint(innerX, innerY), DrawingFactory.buildPoint(outerX, outerY));
                                GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<IGridLineView>(_minorGridLineViews(), lineView);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 创建轴标题视图。
        /// </summary>
        protected void _layoutTitleView(
                IRender render,
                IRectangle rectangle,
                IRenderContext context)
        {
            IAxisTitleView titleView = _titleView();
            if (titleView != null)
            {
                // The title is laid out in the axis's current `_rectangle()`, not in the rectangle
                // argument.
                titleView._layout(render, _rectangle(), context);
            }
        }

        /// <inheritdoc />
        public override System.Collections.Generic.List<_RectangleShape> _getLayoutShapes(
                bool containTitle)
        {
            // When `_position()` is not 0, collects the rotated rectangles of visible labels, plus
            // the title's rectangle when `_orientation()` is 0.
            System.Collections.Generic.List<_RectangleShape> shapes = new System.Collections.Generic.List<_RectangleShape>();
            if (_position() != 0)
            {
                foreach (IAxisLabelView labelView in _labelViews())
                {
                    if (labelView._isVisible())
                    {
                        // The `as` cast yields null for a label whose rotated rectangle is not a
                        // `_RectangleShape`.
                        GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<_RectangleShape>(shapes, labelView._getRotatedRectangle() as _RectangleShape);
                    }
                }
                IAxisTitleView titleView = _titleView();
                if (_orientation() == 0)
                {
                    if (titleView != null)
                    {
                        GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<_RectangleShape>(shapes, titleView._rotatedRectangle());
                    }
                }
            }
            return shapes;
        }

        /// <summary>
        /// Builds each tick's label with the default label builder and tracks the width and height
        /// maxima independently, so the result may match no single label. For example, 30×12 and
        /// 50×10 give 50×12. Null labels are skipped, and with no ticks both sides stay at
        /// `ds.d(0)`.
        /// </summary>
        protected ISize _calculateMaxLabelSize(
                IRender render)
        {
            render.beginTransform();
            _OptionUtility._applyTextStyleOption(render, _textStyle());
            _OptionUtility._applyTextStyleOption(render, _labelStyle());
            ISize maxSize = DrawingFactory.buildSize(ds.d(0), ds.d(0));
            foreach (double tick in _scaleModel._scale.ticks())
            {
                GrapeCity.DataVisualization.Options.DataValueType itemValue = _itemValue(tick);
                string label = _AxisLabelBuilder.defaultAxisLabelBuilder().buildLabel(this, _stringFormatting, itemValue, _axisDataModel._getLabelKeys(tick));
                if (label != null)
                {
                    ISize labelSize = render.measureSingleLineString(label);
                    if (maxSize.width < labelSize.width)
                    {
                        maxSize.width = labelSize.width;
                    }
                    if (maxSize.height < labelSize.height)
                    {
                        maxSize.height = labelSize.height;
                    }
                }
            }
            render.restoreTransform();
            return maxSize;
        }

        /// <summary>
        /// A zero slope returns the point's own coordinates. Otherwise x is solved in closed form
        /// from the slope, the centre and the point, and y follows the line through the point with
        /// gradient `ds.d(25)`/slope. Both coordinates are rounded through `_toFixed`.
        /// </summary>
        private IPoint _getProjectionPoint(IPoint point, double slope, double centerX, double centerY)
        {
            IPoint result = DrawingFactory.buildPoint(ds.d(0), ds.d(0));
            if (slope == ds.d(0))
            {
                result.x = point.x;
                result.y = point.y;
            }
            else
            {
                result.x = (slope * centerX + point.x / slope + point.y - centerY) / (ds.d(1) / slope + slope);
                result.y = ds.d(25) / slope * (result.x - point.x) + point.y;
            }
            result.x = _Utility._toFixed(result.x, ds.d(32), ds.a(0) != 0);
            result.y = _Utility._toFixed(result.y, ds.d(32), ds.a(0) != 0);
            return result;
        }

        /// <summary>
        /// Euclidean distance rounded by `_toFixed`, so nearly equal corner distances can compare
        /// equal and trigger the tie handling in angular label layout.
        /// </summary>
        private double _getDistance(IPoint point, double x, double y)
        {
            return _Utility._toFixed(System.Math.Sqrt((point.x - x) * (point.x - x) + (point.y - y) * (point.y - y)), ds.d(24), ds.a(0) != 0);
        }

        /// <summary>
        /// 将组件中属于坐标轴的视图渲染到指定的呈现器上。
        /// </summary>
        protected override void _renderContentGroup(
                IRender groupRender,
                IRenderContext context)
        {
            // Grid lines are emitted first and the title last, so each later group is drawn after
            // the earlier ones.
            _renderGridLineViews(groupRender, context);
            _renderTickViews(groupRender, context);
            _renderAxisLine(groupRender, context);
            _renderLabelViews(groupRender, context);
            _renderTitleView(groupRender, context);
        }

        /// <summary>
        /// 渲染坐标轴的线条。
        /// </summary>
        protected override void _renderAxisLine(
                IRender render,
                IRenderContext context)
        {
            // The line is drawn only when `context._renderLabel` is false, the axis line is
            // enabled and `_position()` is not 0.
            if (!context._renderLabel)
            {
                if (_axisLine())
                {
                    if (_position() != 0)
                    {
                        _axisLineView._render(render, context);
                    }
                }
            }
        }

        /// <summary>
        /// 计算轴线的高度内显示的标签的数量。
        /// </summary>
        public double _getAnnoNumber(bool isVert, double axisSize, ISize annoSize)
        {
            // Label extent along the axis: the height when vertical, the width otherwise. It is
            // replaced by the rotated extent when the correction angle is set and not `ds.d(0)`.
            double labelSize = ((isVert) ? (annoSize.height) : (annoSize.width));
            double availableSize = axisSize;
            System.Nullable<double> correctAngle = _getCorrectAngle();
            if (correctAngle != null)
            {
                if (correctAngle != ds.d(0))
                {
                    double angle = correctAngle.Value * System.Math.PI / ds.d(19);
                    double width = annoSize.width;
                    double height = annoSize.height;
                    // For a 40×10 label at an angle with sine ±1, the vertical extent is 40 and
                    // the horizontal extent is 10.
                    labelSize = ((isVert) ? (width * System.Math.Abs(System.Math.Sin(angle)) + height * System.Math.Abs(System.Math.Cos(angle))) : (width * System.Math.Abs(System.Math.Cos(angle)) + height * System.Math.Abs(System.Math.Sin(angle))));
                }
            }
            if ((labelSize > ds.d(0)) && (availableSize > ds.d(0)))
            {
                // Label count is floor(available / (extent + `ds.d(49)`)), raised to `ds.d(1)`
                // when the floor is not above `ds.d(0)`. A non-positive label size or axis size
                // returns `ds.d(29)` instead.
                double number = System.Math.Floor(availableSize / (labelSize + ds.d(49)));
                if (number <= ds.d(0))
                {
                    number = ds.d(1);
                }
                return number;
            }
            return ds.d(29);
        }

        /// <summary>
        /// Distance helper passed to `map` in angular label layout. It reads the current centre
        /// each time it is called.
        /// </summary>
        private double _getDistanceToCenter(IPoint point)
        {
            return this._getDistance(point, _cx, _cy);
        }
    }
}
