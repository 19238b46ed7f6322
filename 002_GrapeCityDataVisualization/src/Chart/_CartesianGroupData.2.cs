/*
 * Holds the data for one group of a Cartesian plot: its owner, X and Y dimensions, X and value
 * encoding definitions, series and points. The constructor stores these, and the getters hand them
 * back as they are. Encodings and the plot are taken from the owner, so the group's encodings are
 * always the owner's. The series and point lists start empty, and nothing here fills them.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianGroupData<TOwner> : _DataModel, ICartesianGroupData, IQueryInterface, IWithEncodingsDefinition<ICartesianEncodingsDefinition> where TOwner : class, ICartesianPlotData, IWithEncodingsDefinition<ICartesianEncodingsDefinition>
    {
        public _CartesianGroupData(TOwner owner, IDimension xDimension, IDimension yDimension, IEncodingDefinition xDefinition, IValueEncodingDefinition valueDefinition, IDataSlices dataSlices) : base(dataSlices)
        {
            this._owner = owner;
            this._series = new List<ICartesianSeriesData>();
            this._xDefinition = xDefinition;
            this._valueDefinition = valueDefinition;
            this._points = new List<ICartesianPointData>();
            this._xDimension = xDimension;
            this._yDimension = yDimension;
        }

        private List<ICartesianSeriesData> _series;
        private List<ICartesianPointData> _points;
        private IDimension _xDimension;
        private IDimension _yDimension;
        private IEncodingDefinition _xDefinition;
        private IValueEncodingDefinition _valueDefinition;

        protected readonly TOwner _owner;

        /// <summary>
        /// Delegates to the owner, so the group never keeps a separate encodings definition.
        /// </summary>
        public ICartesianEncodingsDefinition _getGenericEncodingsDefinition() { return _owner._getGenericEncodingsDefinition(); }
        public ICartesianPlotData _getCartesianPlotData()
        {
            // The cast is guaranteed by the TOwner constraint, which requires ICartesianPlotData.
            return (ICartesianPlotData)_owner;
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers that add series change this group's
        /// contents.
        /// </summary>
        public List<ICartesianSeriesData> _getCartesianSeriesListData() { return _series; }
        /// <summary>
        /// Computed from _series at call time, keeping only series whose _filtered compares equal
        /// to false.
        /// </summary>
        public List<ICartesianSeriesData> _getCartesianFilteredSeriesListData() { return _series.filter(series => series._filtered == false); }

        /// <summary>
        /// Like the series getter, this exposes the stored list itself, which is how points get
        /// added to the group.
        /// </summary>
        public List<ICartesianPointData> _getCartesianPointsData() { return _points; }

        public IDimension _x() { return _xDimension; }
        public IDimension _y() { return _yDimension; }

        public IEncodingDefinition _xEncodingDefinition() { return _xDefinition; }
        public IValueEncodingDefinition _yValueDefinition() { return _valueDefinition; }
        /// <summary>
        /// Returns null for every name, so a query through this type never yields another
        /// interface.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
