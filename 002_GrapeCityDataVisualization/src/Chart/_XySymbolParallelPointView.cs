/*
 * Places an XY parallel-plot symbol on the axis that belongs to its category. The scaled value
 * gives one coordinate, and the midpoint of the axis line rectangle gives the other. A non-XY
 * plot, no axis, no axis line rectangle or an unscalable value each produce null. A data label
 * view is created only when the point has a data label.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Functions;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    // 标记符视图，用于XY图表
    public class _XySymbolParallelPointView<TOwnerView> : _BaseSymbolParallelPointView<TOwnerView>
        where TOwnerView : class, IParallelSeriesView, IWithDefinition<IParallelPlotDefinition>
    {
        public _XySymbolParallelPointView(TOwnerView seriesView, IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel) : base(seriesView, categoryValue, pointDataModel)
        {
        }

        protected override IPoint _calculateLocation()
        {
            var plotView = _getParallelSeriesView()._getParallelPlotView();

            if (plotView is IXyParallelPlotView)
            {
                var axis = (plotView as IXyParallelPlotView)._getAxisView(this._getCategoryValue());

                if (axis != null)
                {
                    var lineAxisView = axis as ILineParallelAxisView;

                    var axisLineRectangle = lineAxisView._getAxisLineRectangle();
                    if (axisLineRectangle == null)
                    {
                        return null;
                    }

                    var value = this._getValue()._value();

                    // With swapped axes the value runs horizontally. X comes from the scale model
                    // and Y is the vertical midpoint of the axis line rectangle; for example, top
                    // 20 and height 10 give Y = 25.
                    if (_getSwapAxes())
                    {
                        var pX = lineAxisView._scaleModel._value(value);
                        if (pX == null)
                        {
                            return null;
                        }

                        var pY = axisLineRectangle.top + axisLineRectangle.height / 2;

                        return DrawingFactory.buildPoint(pX.Value, pY);
                    }
                    else
                    {
                        // Without swapping, the axis is vertical: X is its horizontal midpoint,
                        // for example left 40 and width 6 give X = 43, and Y comes from the scale
                        // model.
                        var pX = axisLineRectangle.left + axisLineRectangle.width / 2;

                        var pY = lineAxisView._scaleModel._value(value);
                        if (pY == null)
                        {
                            return null;
                        }

                        return DrawingFactory.buildPoint(pX, pY.Value);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when the point has no data label; otherwise the label view wraps this
        /// point, its label and the given text option.
        /// </summary>
        public override IDataLabelView _createDataLabelView(IPlotConfigTextOption option)
        {
            var dataLabel = this._dataLabel();
            if (dataLabel != null)
            {
                return new _XySymbolParallelPointDataLabelView<_XySymbolParallelPointView<TOwnerView>, IPlotConfigTextOption>(this, dataLabel, option);
            }
            return null;
        }
    }
}
