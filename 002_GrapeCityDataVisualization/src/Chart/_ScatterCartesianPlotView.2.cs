namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// cartesian scatter view
    /// </summary>
    /// <typeparam name="TOwnerView">the plot list layout view</typeparam>
    public class _ScatterCartesianPlotView<TOwnerView> : _BaseCartesianPlotView<TOwnerView, ICartesianGroupView, ICartesianSeriesView, ICartesianPointView>, IScatterCartesianPlotView where TOwnerView : IPlotListLayoutView
    {
        /// <summary>
        /// constructor of cartesian scatter view
        /// </summary>
        /// <param name="layoutView">owner view</param>
        /// <param name="definition">scatter definition</param>
        /// <param name="plotData">plot data</param>
        public _ScatterCartesianPlotView(TOwnerView layoutView, ICartesianPlotDefinition definition, ICartesianPlotData plotData) : base(layoutView, definition, plotData)
        {

        }

        protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
        {
            return new _ScatterCartesianGroupView(this, data);
        }

        /// <summary>
        /// In scatter chart, dataLabels should appear and disappear as series appears and disappears.
        /// </summary>
        /// <returns>IDataLabelsRender</returns>
        public override IDataLabelsRender _getDataLabelsRender()
        {
            return new _CartesianSymbolDataLabelsRender(this);
        }

        /// <summary>
        /// _xPadding is used to expand domain of x-axis, if _xPadding is less than 0, domain of x-axis will become smaller.
        /// In most cases, scatter domain should not be wider than data range, because it may give people a wrong impression that data should in form of regular shapes.
        /// This will be useful for the situation: select byPointIndex in DataBrush, as we use UnionScaleDomain for the value axis, data not belongs to scatter but other types of series can be displayed.
        /// For example, for Scatter with line markers series, data with null x-value will appear in the middle of scatter plot.
        /// </summary>
        /// <returns>needed _xPadding</returns>
        protected override double _xPadding()
        {
            if (this._dataModel is ICartesianCategoryPlotData)
            {
                if (this._xAxisView() != null)
                {
                    if (this._xAxisView()._scaleModel._scale is IOrdinalAxisScale)
                    {
                        if (this._getAxisMode() == GrapeCity.DataVisualization.Options.AxisMode.xy)
                        {
                            return 0.5d;
                        }
                        else if (!this._isSwapedAxes())
                        {
                            return 0.5d;
                        }
                    }
                }
            }
            return base._xPadding();
        }

        public override IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction)
        {
            if (this._zLevel == currentZLevel)
            {
                IHitTestResult result = base._hitTest(point, currentZLevel, prediction);
                if (result != null)
                {
                    return result;
                }
                foreach (var group in this._getGroupViews())
                {
                    _HitTestTraverseContext context = new _HitTestTraverseContext();
                    group._traverseCartesianSeriesView<IHitTestTraverseContext>((series, ctx) =>
                    {
                        using (var pointIter = series._getCartesianPointViews().GetEnumerator())
                        {
                            while (pointIter.MoveNext())
                            {
                                ICartesianPointView pointView = pointIter.Current;
                                IGraphicsShape shape = pointView._getBackgroundShape();
                                if (shape != null)
                                {
                                    if (shape._contains(point))
                                    {
                                        if (pointView._getLegendBackgroundColor() != null)
                                        {
                                            var hitResult = new HitTestResult(
                                               point, pointView, pointView,
                                               GrapeCity.DataVisualization.Options.ElementType.dataPoint,
                                               null  /* predicate */
                                               );
                                            ctx._hitTestResult = prediction != null ? prediction.predicate(hitResult) ? hitResult : null : hitResult;
                                            ctx._cancel = true;
                                        }
                                    }
                                }
                            }
                        }
                        ;
                    }, context);

                    if (context._hitTestResult != null)
                    {
                        return context._hitTestResult;
                    }
                }
            }

            return null;
        }

        public override bool showSymbol()
        {
            return (_definition._plotConfigOption.symbols ?? false);
        }
    }
}
