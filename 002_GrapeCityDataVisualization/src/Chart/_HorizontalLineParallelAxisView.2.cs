/*
 * Horizontal axis for a parallel coordinate system, built on the generic horizontal line axis. It
 * measures through the base class, then replaces the axis line size and the title size. It
 * supplies its own title view and returns null from the group label, grid line and unit label
 * factories. Labels are kept only when placed Inside. Its clip rectangle and visibility also take
 * the title rectangle into account. A category value model starts as null and is held in a field
 * written by _setCategoryValue and read by _getCategoryValue.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Infrastructure;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Drawing;
namespace GrapeCity.DataVisualization.Chart
{
    public class _HorizontalLineParallelAxisView: _HorizontalLineAxisView<IParallelCoordinateSystemView>,ILineParallelAxisView
    {
        /// <summary>
        /// Starts as null and stays null until _setCategoryValue stores a model.
        /// </summary>
        private IParallelCategoryValueModel _traverseValue;
        public _HorizontalLineParallelAxisView(IParallelCoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition) : base(coordinateSystemView, axisDefinition)
        {
            _traverseValue=null;
        }
        /// <summary>
        /// The base measurement runs first; its lines height, minus its title height, becomes the
        /// axis line height, so a lines height of 60 with a 20 high title gives 40.
        /// </summary>
        public override IAxisViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            IAxisViewMetricsResult result = null;
            ISize axisLineSize, titleSize;
            // A new size with the same dimensions as the suggested size is handed to
            // _measureTitle.
            var size = DrawingFactory.buildSize(suggestedSize.width,suggestedSize.height);
            result = base._measure(render, suggestedSize);
            axisLineSize = DrawingFactory.buildSize(result._linesSize.width, result._linesSize.height - result._titleSize.height);
            titleSize = _measureTitle(render, size);
            // Keeps the base overall size and label sizes, replacing only the axis line size and
            // the title size.
            return new _AxisViewMetricsResult(result._size, axisLineSize, result._lablesSize, result._labelSize, titleSize);
        }
        protected override IAxisTitleView _createTitleView()
        {
           return new _HorizontalLineParallelAxisTitleView(this);
        }
        protected override IAxisHierarchicalLabelView _createGroupLabelView(string label, double value, List<DataValueType> keys)
        {
            // This factory and the next three return null instead of a group label, group grid
            // line, grid line or unit label view.
            return null;
        }

        protected override IAxisGroupGridLineView _createGroupGridLineView(double position, double height, IStyle style)
        {
            return null;
        }

        protected override IGridLineView _createGridLineView(double tick, bool isMajor, IPoint startPoint, IPoint endPoint)
        {
            return null;
        }

        protected override IAxisUnitLabelView _createUnitLabelView()
        {
            return null;
        }
        protected override IRectangle _getClipRectangle()
        {
            // A null base clip rectangle is passed through as null; otherwise the result is
            // widened to include the title rectangle when a title view exists.
            IRectangle rightRectangle = base._getClipRectangle();
            if (rightRectangle == null)
                return null;
            IAxisTitleView titleView = _titleView();
            if (titleView == null)
                return rightRectangle;
            return _RectangleUtility._unionOfRectangles(rightRectangle, titleView._rectangle());
        }
        /// <summary>
        /// 控制label是否需要显示
        /// </summary>
        public override AxisPosition? _labels()
        {
            // Any position other than Inside, including null, becomes null: Outside gives null,
            // Inside stays Inside.
            var labels = base._labels();
            return labels != AxisPosition.Inside ? (AxisPosition?)null : AxisPosition.Inside;
        }

        public override AxisPosition _position()
        {
            // Every position other than Inside collapses to Outside, so Far gives Outside.
            return base._position() == AxisPosition.Inside ? AxisPosition.Inside : AxisPosition.Outside;
        }
        protected override double? _origin()
        {
            return null;
        }
        public override bool _isVisible()
        {
            var titleView = _titleView();
            var rect = _rectangle();
            // The axis is hidden when its own rectangle, or the title rectangle if a title view
            // exists, has zero width or zero height; only after both checks pass does the base
            // class decide.
            if (rect.width == 0 || (titleView != null && titleView._rectangle().width==0))
            {
                return false;
            }
            if (rect.height == 0 || (titleView != null &&titleView._rectangle().height==0))
            {
                return false;
            }
            return base._isVisible();
        }

        public IRectangle _getAxisLineRectangle()
        {
            // Reads the rectangle of _lineView, the base class line view.
            return _lineView._rectangle();
        }
        /// <summary>
        /// 返回该轴在理论上的大小
        /// </summary>
        public IParallelCategoryValueModel _getCategoryValue()
        {
            return _traverseValue;
        }
        /// <summary>
        /// 设置该轴在理论上的大小
        /// </summary>
        public void _setCategoryValue(IParallelCategoryValueModel value)
        {
            // Replaces any earlier model; passing null clears it.
            _traverseValue = value;
        }
    }
}
