/*
 * Holds one line of a parallel plot: the points it passes through, the owning plot, the detail
 * value that tells it apart from other lines, and an optional gradient color scale. The point list
 * starts empty and is filled through _getParallelPoints after construction. The color scale starts
 * null and is assigned through _setGradientColorScale.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelSeriesDataModel : _SeriesDataModel, IParallelSeriesData
    {
        private readonly List<IParallelPointData> _pointDataList;
        private readonly IParallelPlotData _plot;
        private readonly IDetailValue _detailValue;
        private ILinearGradientColorScale _linearGradientColorScale;
        public _ParallelSeriesDataModel(IParallelPlotData plot, IDataSlices dataSlices, IDetailValue detailValue) : base(dataSlices)
        {
            this._detailValue = detailValue;
            this._pointDataList = new List<IParallelPointData>();
            this._plot = plot;
            this._linearGradientColorScale = null;
        }

        public DataValueType key
        {
            get
            {
                // A series built without a detail field has no key, so null is returned.
                if (this._detailValue != null)
                {
                    return this._detailValue._key();
                }
                return null;
            }
        }
        public ElementType type
        {
            get
            {
                // Every parallel series is drawn as a line.
                return ElementType.Line;
            }
        }

        #region IParallelSeriesData member
        public IParallelPlotData _getParallelPlot()
        {
            return this._plot;
        }

        public List<IParallelPointData> _getParallelPoints()
        {
            return this._pointDataList;
        }
        /// <summary>
        /// True when every point's value is null, and also true for a series with no points; e.g.
        /// values null, 5, null return false as soon as the second point is reached.
        /// </summary>
        public bool _isNulls()
        {
            foreach (var item in _getParallelPoints())
            {
                if (item._getValue()._value() != null)
                {
                    return false;
                }
            }

            return true;
        }
        public IDetailValue _getDetailValue()
        {
            return this._detailValue;
        }
        public ILinearGradientColorScale _getGradientColorScale()
        {
            return this._linearGradientColorScale;
        }
        public void _setGradientColorScale(ILinearGradientColorScale value)
        {
            this._linearGradientColorScale = value;
        }
        #endregion
    }
}
