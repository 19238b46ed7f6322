/*
 * Stock-style cartesian plot views build on the generic cartesian plot view and adjust four
 * behaviours: data-label overlap handling, the width of stock shapes, horizontal padding and the
 * outline rectangle. The width comes from bar options and is passed to a policy picked from the
 * plot's plugins. The outline is built by walking every series in every group view and merging the
 * bounds of visible stock points.
 */
using GrapeCity.DataVisualization.Options;
using System;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    using _StockSeriesView = ITraverseCallbackWithContext<ICartesianSeriesView, ITraverseContext>;

    public abstract class _BaseStockPlotView<
        TOwnerView,
        TDefinition,
        TData,
        TGroupView
        > : _BaseCartesianPlotView<
            TOwnerView,
            TDefinition,
            TData,
            TGroupView
            >,
            IStockPlotView
        where TOwnerView : class, IPlotListLayoutView
        where TDefinition : class, ICartesianPlotDefinition
        where TData : class, ICartesianPlotData
        where TGroupView : class, ICartesianGroupView
    {
        public _BaseStockPlotView(TOwnerView ownerView, TDefinition definition, TData plotData)
            : base(ownerView, definition, plotData)
        {

        }

        protected override IDataLabelContainerView _createDataLabelContainerView(IDataLabelDefinition definition)
        {
            IDataLabelOption optionForOverlapping = _getDataLabelOptionForPointView();
            // The override only applies when the label definition uses the very same option object
            // as the point view, compared by reference.
            bool optionFlag = optionForOverlapping != null && optionForOverlapping == definition._getDataLabelOption();

            // Auto is changed to Show on that shared option before the base container is created,
            // so the container and later readers see Show.
            if (optionFlag && optionForOverlapping.overlappingLabels == OverlappingLabels.Auto)
            {
                optionForOverlapping.overlappingLabels = OverlappingLabels.Show;
            }

            return base._createDataLabelContainerView(definition);
        }

        [Obsolete("Use `useCartesian` instead.use")]
        public bool radial => false;

        public double _getStockShapeWidthPercentage()
        {
            double? result = null;
            var barOption = _definition._plotConfigOption.bar;
            var barMainOption = _definition._getDvConfigOption().bar;
            // A plot-level bar width takes priority over the global config width; a null or NaN
            // width is skipped at each level, and if neither is usable, null reaches the policy.
            if (barOption != null && barOption.width != null && !TypeScript.Functions.isNaN(barOption.width))
            {
                result = barOption.width;
            }
            else if (barMainOption != null && barMainOption.width != null && !TypeScript.Functions.isNaN(barMainOption.width))
            {
                result = barMainOption.width;
            }

            // The width policy is picked from the plot's plugin settings and turns the optional
            // width into the final percentage.
            return _BuildInBarWidthOptionPolicyBuilderCollection._defaultBuildInBarWidthOptionPolicyBuilders()._barWidthOptionPolicy(_definition._plotConfigOption.plugins, _definition._pluginCollection).buildBarWidthOption(this, result);
        }

        protected override double _xPadding()
        {
            if (_xAxisView() != null && _xAxisView()._scaleModel._scale is IOrdinalAxisScale)
            {
                // On an ordinal x scale, half a category of padding is kept on each side.
                return 0.5;
            }
            return _getXPaddingByMinDistance();
        }

        protected override IRectangle _getModifiedOutlineRectangle(IRectangle outlineRect)
        {
            IRectangle rectWithoutDiscardedLabels = outlineRect;
            var rectContext = new _TraverseContextForRectangle(rectWithoutDiscardedLabels);
            _StockSeriesView callbackForSeriesView = null;
            foreach (var groupView in _getGroupViews())
            {
                // One callback is created on the first group and reused for the rest; it writes
                // into the shared rectangle context.
                callbackForSeriesView = callbackForSeriesView ?? new _StockSeriesView((view, context) =>
                {
                    foreach (var pointView in view._getCartesianPointViews())
                    {
                        if (pointView is IStockPointView valuePoint)
                        {
                            if (valuePoint._isVisible())
                            {
                                var orect = valuePoint._getOutlineRectangle();
                                // Points lying wholly outside the plot rectangle do not enlarge
                                // the outline, so the result starts as the given rectangle and
                                // only grows.
                                if (orect.intersectsWith(_rectangle()))
                                {
                                    rectContext._rectangle = _RectangleUtility._unionOfRectangles(rectContext._rectangle, orect);
                                }
                            }
                        }
                    }
                });

                groupView._traverseCartesianSeriesView(callbackForSeriesView, null);
            }
            return rectContext._rectangle;
        }
    }
}
