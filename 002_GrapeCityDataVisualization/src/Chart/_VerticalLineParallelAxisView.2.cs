/*
 * Vertical axis for a parallel coordinate system, built on the generic vertical line axis and
 * mirroring the horizontal parallel axis view. It measures through the base class, then rebuilds
 * the axis line size and remeasures the title. It creates a vertical parallel axis title view and
 * no group label, grid line or unit label views. It keeps labels only when they are Inside, and
 * maps every other position to Far. Its category value model starts as null and is held in a field
 * with a getter and a setter.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Infrastructure;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Drawing;
namespace GrapeCity.DataVisualization.Chart
{
    public class _VerticalLineParallelAxisView: _VerticalLineAxisView<IParallelCoordinateSystemView>,ILineParallelAxisView
    {
        /// <summary>
        /// Starts as null and is changed only by _setCategoryValue.
        /// </summary>
        private IParallelCategoryValueModel _traverseValue;
        public _VerticalLineParallelAxisView(IParallelCoordinateSystemView coordinateSystemView, IAxisDefinition axisDefinition) : base(coordinateSystemView, axisDefinition)
        {
            _traverseValue=null;
        }
        public override IAxisViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            IAxisViewMetricsResult result = null;
            ISize axisLineSize, titleSize;
            var size = DrawingFactory.buildSize(suggestedSize.width,suggestedSize.height);
            result = base._measure(render, suggestedSize);
            // The base title width, not its height, is taken from the lines height: a lines height
            // of 300 with a title 40 wide gives 260.
            axisLineSize = DrawingFactory.buildSize(result._linesSize.width, result._linesSize.height - result._titleSize.width);
            titleSize = _measureTitle(render, size);
            // Keeps the base overall size and label sizes, replacing only the axis line size and
            // the title size.
            return new _AxisViewMetricsResult(result._size, axisLineSize, result._lablesSize, result._labelSize, titleSize);
        }
        protected override IAxisTitleView _createTitleView()
        {
           return new _VerticalLineParallelAxisTitleView(this);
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
            // A null base clip rectangle gives null; when a title view exists, its rectangle is
            // merged in so the clip covers both axis and title.
            IRectangle axisRectangle = base._getClipRectangle();
            if (axisRectangle == null)
                return null;
            IAxisTitleView titleView = _titleView();
            if (titleView == null)
                return axisRectangle;
            return _RectangleUtility._unionOfRectangles(axisRectangle, titleView._rectangle());
        }
        public override AxisPosition? _labels()
        {
            var labels = base._labels();
            // Only Inside survives; Outside, Far or null all give null.
            return labels != AxisPosition.Inside ? (AxisPosition?)null : AxisPosition.Inside;
        }

        public override AxisPosition _position()
        {
            // Every position other than Inside becomes Far, so Outside gives Far.
            return base._position() == AxisPosition.Inside ? AxisPosition.Inside : AxisPosition.Far;
        }
        protected override double? _origin()
        {
            return null;
        }
        public override bool _isVisible()
        {
            var titleView = _titleView();
            var rect = _rectangle();
            // The axis is hidden if its own rectangle, or the title rectangle when a title view
            // exists, has zero width or zero height; otherwise the base class decides.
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
            // Returns the rectangle of the base class line view alone, without the title.
            return _lineView._rectangle();
        }
        public IParallelCategoryValueModel _getCategoryValue()
        {
            return _traverseValue;
        }
        public void _setCategoryValue(IParallelCategoryValueModel value)
        {
            // Overwrites any earlier model; null clears it.
            _traverseValue = value;
        }
    }
}
