/*
 * A line-chart plot view that specializes the cartesian plot view. It builds line group views,
 * uses the cartesian layout policy and symbol data labels, and adjusts null handling, padding and
 * outline bounds for lines. Stacked lines treat nulls and NaNs as gaps, and symbol-based padding
 * and outline changes apply only when symbols are shown. Before the base layout runs, the series
 * view of each group is added to the visual view list.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineCartesianPlotView<TOwnerView> : _BaseCartesianPlotView<TOwnerView, ICartesianPlotDefinition, ICartesianPlotData, ICartesianGroupView>
        where TOwnerView : class, IPlotListLayoutView
    {
        public _LineCartesianPlotView(TOwnerView ownerView, ICartesianPlotDefinition definition, ICartesianPlotData plotData) : base(ownerView, definition, plotData)
        {

        }

        protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
        {
            return new _LineCartesianGroupView<_LineCartesianPlotView<TOwnerView>, ICartesianGroupData>(this, data);
        }

        protected override ICartesianPlotLayoutPolicy _createDefaultPlotLayoutPolicy()
        {
            return new _CartesianPlotLayoutPolicy();
        }

        public override IDataLabelsRender _getDataLabelsRender()
        {
            return new _CartesianSymbolDataLabelsRender(this);
        }

        /// <summary>
        /// Stacked plots ignore the configured null display and always leave gaps; unstacked plots
        /// keep the base behavior.
        /// </summary>
        public override ShowNulls _showNulls()
        {
            if (_isStack())
            {
                return ShowNulls.Gaps;
            }
            else
            {
                return base._showNulls();
            }
        }

        /// <summary>
        /// The same rule applies as for nulls: stacking forces gaps for NaN values.
        /// </summary>
        public override ShowNulls _showNaNs()
        {
            if (_isStack())
            {
                return ShowNulls.Gaps;
            }
            else
            {
                return base._showNaNs();
            }
        }

        /// <summary>
        /// When symbols are hidden, the base range padding analysis is not run at all.
        /// </summary>
        protected override void _analysisFitRangePadding()
        {
            if (_getShowSymbol())
            {
                base._analysisFitRangePadding();
            }
        }

        /// <summary>
        /// Series views are collected into the visual view list before the base layout, so they are
        /// already present when the base method runs. A null traverse context is passed because the
        /// callback does not use it.
        /// </summary>
        protected override void _layoutGroupViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            foreach (var groupView in _getGroupViews())
            {
                groupView._traverseCartesianSeriesView<ITraverseContext>((cartesianSeriesView, traverseContext) =>
                {
                    _visualViews.push(cartesianSeriesView);
                }, null);
            }

            base._layoutGroupViews(render, rectangle, context);
        }

        protected override double _xPadding()
        {
            // A category plot with an ordinal x scale gets a fixed padding of half a category. This applies in
            // cartesian axis mode, or in any other mode when the axes are not swapped. All other
            // cases use the base padding.
            if (_data is ICartesianCategoryPlotData)
            {
                if (_xAxisView() != null && _xAxisView()._scaleModel._scale is IOrdinalAxisScale)
                {
                    if (_getAxisMode() == AxisMode.Cartesian)
                    {
                        return 0.5;
                    }
                    else if (!_getSwapAxes())
                    {
                        return 0.5;
                    }
                }
            }
            return base._xPadding();
        }

        /// <summary>
        /// The base adjusts the outline rectangle only when symbols are shown; otherwise the
        /// rectangle is returned unchanged.
        /// </summary>
        protected override IRectangle _getModifiedOutlineRectangle(IRectangle outlineRect)
        {
            if (_getShowSymbol())
            {
                return base._getModifiedOutlineRectangle(outlineRect);
            }
            else
            {
                return outlineRect;
            }
        }
    }
}
