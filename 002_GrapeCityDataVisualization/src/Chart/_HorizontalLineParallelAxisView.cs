/*
 * Horizontal axis view for a parallel coordinate system, together with its title view. The title
 * aligns by the parallel axis option's title position and is clipped to its own rectangle when its
 * text overflows it. The axis view returns null from the group label, group grid line, grid line
 * and unit label factories. It measures its title separately from the base measurement, widens its
 * clip to take in the title, and counts as visible while its title has area. It also holds a
 * category value model that outside callers set and read.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HorizontalLineParallelAxisTitleView : _BaseLineParallelAxisTitleView
    {
        public _HorizontalLineParallelAxisTitleView(ILineParallelAxisView axisView)
            : base(axisView)
        {
        }

        protected override HAlign _hAlign()
        {
            // The cast requires the owner's coordinate system definition to implement
            // IParallelCoordinateSystemDefinition. A missing parallel axis option counts as title
            // position 0.
            var coordinateSystemDefinition = (IParallelCoordinateSystemDefinition)_owner._getCoordinateSystemView()._getCoordinateSystemDefinition();
            var titlePosition = (coordinateSystemDefinition._getParallelAxisOption() != null ? (int)coordinateSystemDefinition._getParallelAxisOption().titlePosition : 0);
            if (titlePosition == 0)
            {
                return HAlign.Right;
            }
            return HAlign.Left;
        }

        protected override IRegion _getClipping()
        {
            var rect = _rectangle();
            ISize measure = _textView()._getMeasureInfo()._size;
            // Text that is wider or taller than the title rectangle by more than 9.2 is clipped to
            // that rectangle. For example, text 120 wide in a rectangle 100 wide exceeds it by 20
            // and is clipped. Smaller overflow falls back to the base clipping.
            if (measure.width - rect.width > 9.2 || measure.height - rect.height > 9.2)
            {
                return _RegionBuilder.defaultRegionBuilder.buildRectangleRegion(rect.left, rect.top, rect.width, rect.height);
            }
            return base._getClipping();
        }
    }

    public class _HorizontalLineParallelAxisView : _HorizontalLineAxisView<IParallelCoordinateSystemView>, ILineParallelAxisView
    {
        /// <summary>
        /// Stays null until _setCategoryValue is called. This view only stores and returns the
        /// model.
        /// </summary>
        private IParallelCategoryValueModel _horizontalCategoryValue;

        public _HorizontalLineParallelAxisView(IParallelCoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition)
            : base(coordinateSystemView, axisDefinition)
        {
            _horizontalCategoryValue = null;
        }

        public override IAxisViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            var size = DrawingFactory.buildSize(suggestedSize.width, suggestedSize.height);
            IAxisViewMetricsResult result = base._measure(render, suggestedSize);
            // The title is measured against a new size built from the suggested values, not
            // against the suggestedSize object itself.
            ISize titleSize = _measureTitle(render, size);
            // The base title height is removed from the lines size, and the title size is replaced
            // by this view's own measurement. For example, a lines height of 40 with a base title
            // height of 15 gives 25.
            ISize linesSize = DrawingFactory.buildSize(result._linesSize.width, result._linesSize.height - result._titleSize.height);
            return new _AxisViewMetricsResult(result._size, linesSize, result._lablesSize, result._labelSize, titleSize);
        }

        protected override IAxisTitleView _createTitleView()
        {
            return new _HorizontalLineParallelAxisTitleView(this);
        }

        protected override IAxisHierarchicalLabelView _createGroupLabelView(
            string label,
            double value,
            System.Collections.Generic.List<DataValueType> keys)
        {
            // No hierarchical group label is created here. The three factories below likewise
            // return null instead of a group grid line, grid line or unit label view.
            return null;
        }

        protected override IAxisGroupGridLineView _createGroupGridLineView(double position, double height, IStyle style)
        {
            return null;
        }

        protected override IGridLineView _createGridLineView(
            double tick,
            bool isMajor,
            IPoint startPoint,
            IPoint endPoint)
        {
            return null;
        }

        protected override IAxisUnitLabelView _createUnitLabelView()
        {
            return null;
        }

        protected override IRectangle _getClipRectangle()
        {
            var result = base._getClipRectangle();
            // A null base clip is passed through unchanged. Otherwise the clip is the union with
            // the title rectangle, so the title is not cut off.
            if (result == null)
            {
                return result;
            }

            IAxisTitleView titleView = _titleView();
            if (titleView == null)
            {
                return result;
            }

            return _RectangleUtility._unionOfRectangles(
                new IRectangle[] { result, titleView._rectangle() });
        }

        public override AxisPosition? _labels()
        {
            AxisPosition? result = base._labels();
            // Only an explicit None from the base is kept. Any other label position, including
            // null, becomes null.
            if (result != null && result.GetValueOrDefault() == AxisPosition.None)
            {
                return AxisPosition.None;
            }

            result = default;
            return result;
        }

        public override AxisPosition _position()
        {
            // An unset position defaults to Near on this horizontal axis.
            if (_definition._option.position == null)
            {
                return AxisPosition.Near;
            }
            return base._position();
        }

        protected override double? _origin()
        {
            // This axis reports no origin value.
            return default;
        }

        public override bool _isVisible()
        {
            var rect = _rectangle();
            // An axis with zero width or height still counts as visible if its title has nonzero
            // area. Otherwise, and in every other case, the base check decides.
            if (rect.width == 0.0 || rect.height == 0.0)
            {
                IAxisTitleView titleView = _titleView();
                if (titleView == null || titleView._rectangle().width == 0.0 || titleView._rectangle().height == 0.0)
                {
                    return false;
                }
            }
            return base._isVisible();
        }

        public IRectangle _getAxisLineRectangle()
        {
            return _lineView._rectangle();
        }

        public IParallelCategoryValueModel _getCategoryValue()
        {
            return _horizontalCategoryValue;
        }

        public void _setCategoryValue(IParallelCategoryValueModel value)
        {
            _horizontalCategoryValue = value;
        }
    }
}
