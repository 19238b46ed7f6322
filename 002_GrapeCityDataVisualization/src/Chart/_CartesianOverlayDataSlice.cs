/*
 * A slice holds one group of point views to be measured by a cartesian overlay. It records the
 * series the points came from (null when they were pooled), the value field to read, and whether
 * it stands for the lower or upper side of a range value. `_CartesianOverlayDataSlicer` creates
 * these slices. The detail key is taken lazily from the series data model.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Model;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Rendering;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Functions;
using static GrapeCity.DataVisualization.TypeScript.Ts;
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianOverlayDataSlice
    {
        public _CartesianOverlayDataSlice(List<ICartesianPointView> pointViews, string valueField, ICartesianSeriesView seriesView = null, bool isLower = false, bool isRange = false)
        {
            _pointViewList = pointViews;
            this.isRange = isRange;
            this.isLower = isLower;

            _cartesianSeriesView = seriesView;
            
            this._valueFieldName = valueField;
        }

        public List<ICartesianPointView> _pointViews()
        {
            return _pointViewList;
        }

        public DataValueType _detailKey()
        {
            return _getDetailKey(_seriesView());
        }

        /// <summary>
        /// Returns null when there is no series view. That is the case for slices that pool the
        /// points of every series.
        /// </summary>
        public static DataValueType _getDetailKey(ICartesianSeriesView seriesView)
        {
            if (seriesView != null)
            {
                return seriesView._getCartesianSeriesDataModel()._detail();
            }
            else
            {
                return null;
            }
        }

        public ICartesianSeriesView _seriesView()
        {
            return _cartesianSeriesView;
        }

        public string _valueField()
        {
            return this._valueFieldName;
        }

        /// <summary>
        /// Meaningful only when `isRange` is true. True selects the lower bound of a range value
        /// and false the upper.
        /// </summary>
        public bool isLower { get; set; }

        public bool isRange { get; set; }

        private readonly List<ICartesianPointView> _pointViewList;
        private readonly string _valueFieldName;

        private readonly ICartesianSeriesView _cartesianSeriesView;
    }
}
