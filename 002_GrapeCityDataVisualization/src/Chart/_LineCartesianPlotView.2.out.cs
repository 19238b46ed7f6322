// Copies kept out of the build, moved unchanged from _LineCartesianPlotView.2.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;

using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Line plot view over cartesian data. It creates _LineCartesianGroupView groups and draws data
    /// labels next to symbols. Its null handling, x padding, fit-range padding and outline change
    /// depending on stacking and on whether symbols are shown.
    /// </summary>
    public class _LineCartesianPlotView<TOwnerView> : _BaseCartesianPlotView<TOwnerView, ICartesianGroupView, ICartesianSeriesView, ICartesianPointView>, ILineCartesianPlotView
        where TOwnerView : IPlotListLayoutView
    {
        public _LineCartesianPlotView(TOwnerView layoutView, ICartesianPlotDefinition definition, ICartesianPlotData plotData)
                : base(layoutView, definition, plotData)
        {
        }
        protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
        {
            return new _LineCartesianGroupView(this, data);
        }
        public override IDataLabelsRender _getDataLabelsRender()
        {
            return new _CartesianSymbolDataLabelsRender(this);
        }
        /// <summary>
        /// When the plot is stacked, nulls always leave a gap, whatever the base setting says.
        /// Otherwise the base setting is used.
        /// </summary>
        public override ShowNulls _showNulls()
        {
            if (_isStack())
                return ShowNulls.gap;
            return base._showNulls();
        }
        /// <summary>
        /// NaNs follow the same rule as nulls: a stacked plot always gives a gap.
        /// </summary>
        public override ShowNulls _showNaNs()
        {
            if (_isStack())
                return ShowNulls.gap;
            return base._showNaNs();
        }
        /// <summary>
        /// The base fit-range padding analysis runs only when symbols are shown. Without symbols it
        /// is skipped entirely.
        /// </summary>
        protected override void _analysisFitRangePadding()
        {
            if (!showSymbol())
                return;
            base._analysisFitRangePadding();
        }
        /// <summary>
        /// Before the base layout runs, every series view of every group is pushed onto
        /// _visualViews. The callback ignores its second argument, and the traversal context is
        /// passed as null.
        /// </summary>
        protected override void _layoutGroupViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            foreach (ICartesianGroupView groupView in _getGroupViews())
            {
                groupView._traverseCartesianSeriesView<ITraverseContext>((a, b) =>
                {
                    _visualViews.push(a);
                }, null);
            }
            base._layoutGroupViews(render, rectangle, context);
        }

        protected override double _xPadding()
        {
            // Category data on an ordinal x scale gets XyBubblePackingAlgorithm.MarginStep as x
            // padding, as long as the axis mode is cartesian or the axes are not swapped. Every
            // other case uses the base padding.
            if (_dataModel is ICartesianCategoryPlotData && _xAxisView() != null && _xAxisView()._scaleModel._scale is IOrdinalAxisScale && (_getAxisMode() == CoordinateType.cartesian || _isSwapedAxes() == false))
            {
                return XyBubblePackingAlgorithm.MarginStep;
            }
            return base._xPadding();
        }

        /// <summary>
        /// The base adjusts the outline only when symbols are shown. Otherwise the rectangle is
        /// returned unchanged.
        /// </summary>
        protected override IRectangle _getModifiedOutlineRectangle(IRectangle outlineRect)
        {
            if (showSymbol())
                return base._getModifiedOutlineRectangle(outlineRect);

            return outlineRect;
        }
    }
}
