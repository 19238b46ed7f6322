/*
 * Places a point of an x-y parallel plot on its category's axis line. Across the axis it sits at
 * the line rectangle's midpoint; along the axis it sits where the scale model maps the point's
 * value. The class also creates the data label view for the point.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _XySymbolParallelPointView<TOwnerView>
        : _BaseSymbolParallelPointView<TOwnerView>
        where TOwnerView : class, IParallelSeriesView, IWithDefinition<IParallelPlotDefinition>
    {
        public _XySymbolParallelPointView(
            TOwnerView seriesView,
            IParallelCategoryValueModel categoryValue,
            IParallelPointData pointDataModel)
            : base(seriesView, categoryValue, pointDataModel)
        {
        }

        protected override IPoint _calculateLocation()
        {
            var plotView = _getParallelSeriesView()._getParallelPlotView();
            // Null is returned when the plot view is not an x-y parallel plot view, when there is
            // no axis view or axis line rectangle, or when the scale gives no value.
            if (plotView is IXyParallelPlotView)
            {
                var axisView = ((IXyParallelPlotView)plotView)._getAxisView(_getCategoryValue());
                if (axisView != null)
                {
                    var axisRect = axisView._getAxisLineRectangle();
                    if (axisRect == null)
                    {
                        return null;
                    }

                    var value = _getValue()._value();

                    // With swapped axes the value runs along x and y is the rectangle's vertical
                    // middle; for example, top 100 and height 20 give y = 110.
                    if (_getSwapAxes())
                    {
                        var x = axisView._scaleModel._value(value);

                        if (!x.HasValue)
                        {
                            return null;
                        }

                        var y = axisRect.top + axisRect.height / 2;
                        return DrawingFactory.buildPoint((double)x, y);
                    }
                    else
                    {
                        // Otherwise the value runs along y and x is the horizontal middle; for
                        // example, left 40 and width 10 give x = 45.
                        var x = axisRect.left + axisRect.width / 2;
                        var y = axisView._scaleModel._value(value);

                        if (!y.HasValue)
                        {
                            return null;
                        }

                        return DrawingFactory.buildPoint(x, (double)y);
                    }
                }
            }
            return null;
        }

        public override IDataLabelView _createDataLabelView(GrapeCity.DataVisualization.Options.IPlotConfigTextOption option)
        {
            // A label view is created only when `_dataLabel` returns content; otherwise the point
            // gets no label view.
            var content = _dataLabel();

            if (content != null)
            {
                return new _XySymbolParallelPointDataLabelView<_XySymbolParallelPointView<TOwnerView>, GrapeCity.DataVisualization.Options.IPlotConfigTextOption>(this, content, option);
            }

            return null;
        }
    }
}
