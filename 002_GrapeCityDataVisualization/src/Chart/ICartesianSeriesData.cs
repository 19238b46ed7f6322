/*
 * Data of one Cartesian series: its group, its points, its detail, its index and whether it counts
 * as nulls.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianSeriesData : ISeriesData
    {
        ICartesianGroupData _getCartesianGroupData();
        List<ICartesianPointData> _getCartesianPointsData();

        IDetailValue _detailValue();
        DataValueType _detail();
        int _index();

        /// <summary>
        /// Returns a single bool for the whole series, not a per-point flag.
        /// </summary>
        bool _isNulls();
    }
}
