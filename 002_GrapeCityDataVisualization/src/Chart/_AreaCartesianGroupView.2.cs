/*
 * Builds the area series views for one group and sets the baseline those areas fill toward. Each
 * layout pass in _layoutSeriesViews turns the y axis value range and _yOrigin into a y value,
 * stores it as a _BaseLine in _baseLine, then runs the base layout. _getBaseLine returns that
 * stored object, so it stays null until the first layout pass. Each series view is created with
 * this group as its owner.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _AreaCartesianGroupView<TOwnerView, TData> : _BaseCartesianGroupView<ICartesianPlotDefinition, TOwnerView, TData, IAreaCartesianSeriesView>, IAreaCartesianGroupView
        where TOwnerView : class, ICartesianPlotView, IWithDefinition<ICartesianPlotDefinition>
        where TData : class, ICartesianGroupData
    {
        private IBaseLine _baseLine;
        public _AreaCartesianGroupView(TOwnerView ownerView, TData data) :
            base(ownerView, data)
        {
        }

        protected override IAreaCartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
        {
            return new _AreaCartesianSeriesView<_AreaCartesianGroupView<TOwnerView, TData>>(this, data);
        }

        public IBaseLine _getBaseLine()
        {
            return _baseLine;
        }

        /// <summary>
        /// Uses the x axis option origin when it lies between the y scale's minimum and maximum;
        /// otherwise uses the maximum if the scale is entirely negative, the minimum if entirely
        /// positive, and 0 if the scale spans zero. Example: min 10, max 50, origin 5 gives 10.
        /// </summary>
        public double _yOrigin()
        {
            double originNumber;

            var options = _xAxisView()._getDefinition()._option;
            var origin = options.origin;

            var yAxis = _yAxisView();
            var min = yAxis._scaleModel._minimum;
            var max = yAxis._scaleModel._maximum;
            // A null bound counts as 0 in this check, so with max null an origin of 5 fails it (5
            // <= 0 is false) and the fallback is used.
            if (origin.HasValue && origin >= _Utility._toNonNullNumber(min, 0) && origin <= _Utility._toNonNullNumber(max, 0))
            {
                originNumber = origin.Value;
            }
            else
            {
                if (max != null && max < 0)
                {
                    originNumber = max.Value;
                }
                else if (min != null && min > 0)
                {
                    originNumber = min.Value;
                }
                else
                {
                    originNumber = 0;
                }
            }

            return originNumber;
        }

        protected override void _layoutSeriesViews(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var yValueRange = _yAxisView()._scaleModel._scale._valueRange();
            // In cartesian mode the area fills down to the origin, but never below the bottom of
            // the visible value range.
            double valueY = TypeScript.Math.max(yValueRange._min, _yOrigin());
            if (_getAxisMode() != AxisMode.Cartesian)
            {
                // In the radial and polygonal modes the baseline is the bottom of the value range, whatever
                // the origin is.
                valueY = yValueRange._min.Value;
            }

            // Built fresh on each pass, before the base layout, so anything reading _getBaseLine
            // during that layout sees this pass's value.
            _baseLine = new _BaseLine(this, valueY);

            base._layoutSeriesViews(render, rectangle, context);
        }
    }
}
