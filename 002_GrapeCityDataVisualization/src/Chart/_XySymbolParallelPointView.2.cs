/*
 * Places a point on an XY parallel plot at its category's axis line. The position along the axis
 * comes from the axis scale model, and the other coordinate is the middle of the axis line
 * rectangle. Swapping axes turns the axis from vertical to horizontal. The view also creates this
 * point's data label view.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XySymbolParallelPointView<TOwnerView, TPointDataModel> : _BaseSymbolParallelPointView<TOwnerView, TPointDataModel>
        where TOwnerView : IParallelSeriesView
        where TPointDataModel : IParallelPointData
    {
        public _XySymbolParallelPointView(TOwnerView seriesView, IParallelCategoryValueModel categoryValue, TPointDataModel pointDataModel, IPointStyleBuilder pointStyleBuilder)
            : base(seriesView, categoryValue, pointDataModel, pointStyleBuilder)
        { }
        /// <summary>
        /// Returns null when the plot is not an XY parallel plot, no axis exists for the category,
        /// the axis has no line rectangle, or the scale yields no value. In each of these cases
        /// layout hides the point.
        /// </summary>
        protected override IPoint _calculateLocation()
        {
            var xyPC = _getParallelSeriesView()._getParallelPlotView();
            if (xyPC is IXyParallelPlotView)
            {
                ILineParallelAxisView axisView = ((IXyParallelPlotView)xyPC)._getAxisView(_getCategoryValue());
                if (axisView != null)
                {
                    IRectangle rect = axisView._getAxisLineRectangle();
                    if (!(rect != null))
                    {
                        return null;
                    }
                    double? value = _getValue()._value();
                    // When axes are swapped, the axis runs horizontally: x comes from the scale
                    // and y is the rectangle's vertical middle. Otherwise x is the horizontal
                    // middle; for example, a rectangle with left 100 and width 20 gives x 110, and
                    // the scale supplies y.
                    switch (_getSwapAxes())
                    {
                        case true:
                            {
                                double? horizontalDimension = axisView._scaleModel._value(value);
                                if (!(horizontalDimension != null))
                                {
                                    return null;
                                }
                                double verticalDimension =
                                    rect.top + rect.height / 2.0;
                                return DrawingFactory.buildPoint((double)horizontalDimension, verticalDimension);
                            }
                        case false:
                            {
                                double horizontalDimension =
                                    rect.left + rect.width / 2.0;
                                double? verticalDimension = axisView._scaleModel._value(value);
                                if (!(verticalDimension != null))
                                {
                                    return null;
                                }
                                return DrawingFactory.buildPoint(horizontalDimension, (double)verticalDimension);
                            }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// No label view is created when the point has no data label.
        /// </summary>
        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            var label = _dataLabel();
            if (label != null)
            {
                return new _XySymbolParallelPointDataLabelView(this, label, option); ;
            }
            return null;
        }
    }
}
