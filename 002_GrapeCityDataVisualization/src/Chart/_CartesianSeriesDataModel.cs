using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The data of one series of a cartesian plot: the group it belongs to, its detail value (null when
    /// the plot has no cluster or stack detail) and the points the plot data attaches to it.
    /// </summary>
    public class _CartesianSeriesDataModel : _SeriesDataModel, ICartesianSeriesData
    {
        private readonly ICartesianGroupData _group;
        private readonly IDetailValue _detailValueField;
        private readonly List<ICartesianPointData> _points;

        public _CartesianSeriesDataModel(ICartesianGroupData group, IDetailValue detailValue, IDataSlices dataSlices) : base(dataSlices)
        {
            _group = group;
            _detailValueField = detailValue;
            _points = new List<ICartesianPointData>();
        }

        public ICartesianGroupData _getCartesianGroupData()
        {
            return _group;
        }

        /// <summary>
        /// The points of the series; the plot data adds them to this list.
        /// </summary>
        public List<ICartesianPointData> _getCartesianPointsData()
        {
            return _points;
        }

        public IDetailValue _detailValue()
        {
            return _detailValueField;
        }

        /// <summary>
        /// The key of the detail value, null for a series without one.
        /// </summary>
        public DataValueType _detail()
        {
            return _detailValueField != null ? _detailValueField._key() : null;
        }

        /// <summary>
        /// Position of the series among the series of its group.
        /// </summary>
        public int _index()
        {
            return _group != null ? _group._getCartesianSeriesListData().IndexOf(this) : -1;
        }

        /// <summary>
        /// True when no point of the series has a value.
        /// </summary>
        public bool _isNulls()
        {
            foreach (var point in _points)
            {
                if (point != null && point._value() != null)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
