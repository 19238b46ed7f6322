/*
 * Lays out one cartesian bar point whose horizontal extent is centered on its offset x position.
 * It builds a polygonal data label view only when the point has a data label; everything else
 * comes from the inherited radial bar point view.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization;
using da = GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PolygonalBarCartesianPointView<TDefinition, TOwnerView, TData>
        : _BarRadialCartesianPointView<TDefinition, TOwnerView, TData>
        where TDefinition : class, ICartesianPlotDefinition
        where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
        where TData : class, ICartesianPointData
    {
        /// <summary>
        /// Passes every argument straight to the base constructor and adds no state of its own.
        /// </summary>
        public _PolygonalBarCartesianPointView(TOwnerView ownerView, TData data, int index, IQueryInterface pointViewLayout) : base(ownerView, data, index, pointViewLayout)
        {
        }

        /// <summary>
        /// barWidth is ignored here; the extent comes from width times 0.5, so min and max
        /// stay mirror images around xValue + xOffset.
        /// </summary>
        protected override double _getMinXValue(double xValue, double xOffset, double width, double barWidth)
        {
            // For example, xValue 3, xOffset 0.5 and width 2 give a minimum of 2.5 here and a
            // maximum of 4.5 below.
            return xValue + xOffset - width * 0.5;
        }

        protected override double _getMaxXValue(double xValue, double xOffset, double width, double barWidth)
        {
            return xValue + xOffset + width * 0.5;
        }

        public override IDataLabelView _createDataLabelView(da::IPlotConfigTextOption option)
        {
            var _dataLabel = this._dataLabel();
            if (_dataLabel != null)
            {
                // The label view gets this point view, the data label and the text option.
                return new _BarPolygonalCartesianPointDataLabelView<_PolygonalBarCartesianPointView<TDefinition, TOwnerView, TData>, da::IPlotConfigTextOption>(this, _dataLabel, option);
            }

            // With no data label, no view is built, so callers must handle null.
            return null;
        }
    }
}
