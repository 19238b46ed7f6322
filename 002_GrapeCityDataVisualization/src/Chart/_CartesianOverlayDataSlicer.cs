/*
 * Groups the point views of a Cartesian overlay with the name of the field their values come from,
 * an optional owning series view and two flags, isLower and isRange. The detail key is not stored.
 * Each request reads it again from the series view's data model.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianOverlayDataSlice
    {
        public bool isLower
        {
            get
            {
                return this._isLower;
            }

            set
            {
                this._isLower = value;
            }
        }

        public bool isRange
        {
            get
            {
                return this._isRange;
            }

            set
            {
                this._isRange = value;
            }
        }

        /// <summary>
        /// Only the two flags can be changed after construction. The point list, value field and
        /// series view are fixed for the slice's lifetime.
        /// </summary>
        public _CartesianOverlayDataSlice(List<ICartesianPointView> pointViews, string valueField, ICartesianSeriesView seriesView = null, bool isLower = false, bool isRange = false)
        {
            this.pointViews = pointViews;
            this.valueField = valueField;
            this.seriesView = seriesView;
            this.isLower = isLower;
            this.isRange = isRange;
        }

        public List<ICartesianPointView> _pointViews()
        {
            return this.pointViews;
        }

        public DataValueType _detailKey()
        {
            return _CartesianOverlayDataSlice._getDetailKey(this._seriesView());
        }

        public ICartesianSeriesView _seriesView()
        {
            return this.seriesView;
        }

        public string _valueField()
        {
            return this.valueField;
        }

        /// <summary>
        /// Returns the detail value of the series' Cartesian data model, or null when no series
        /// view is given, so a slice built without a series has a null detail key.
        /// </summary>
        public static DataValueType _getDetailKey(ICartesianSeriesView seriesView)
        {
            if (seriesView != null)
            {
                return seriesView._getCartesianSeriesDataModel()._detail();
            }
            return null;
        }

        private readonly List<ICartesianPointView> pointViews;

        private readonly string valueField;

        private readonly ICartesianSeriesView seriesView;

        private bool _isLower;

        private bool _isRange;
    }
}
