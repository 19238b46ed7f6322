/*
 * Holds the data for one group of a cartesian plot: the owning plot, its x and y dimensions, the x
 * encoding definition and the value encoding definition, all fixed at construction. The series and
 * point lists start empty and are handed out by reference, so callers fill them in place; nothing
 * in this class adds to them. The filtered accessor builds a new list on each call.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianGroupDataModel : _DataModel, ICartesianGroupData
    {
        private readonly ICartesianPlotData _plot;
        private List<ICartesianSeriesData> _seriesListData;
        private readonly List<ICartesianPointData> _pointListData;
        private readonly IDimension _xDimension;
        private readonly IDimension _yDimension;
        private readonly IValueEncodingDefinition _valueDefinition;
        private readonly IEncodingDefinition _xDefinition;

        public _CartesianGroupDataModel(ICartesianPlotData plot, IDimension xDimension, IDimension yDimension,
            IEncodingDefinition xDefinition, IValueEncodingDefinition valueDefinition,
            IDataSlices dataSlices) : base(dataSlices)
        {
            _plot = plot;
            // Both lists start empty, and the getters return these same instances, so items added
            // through them show up in later calls.
            _seriesListData = new List<ICartesianSeriesData>();
            _pointListData = new List<ICartesianPointData>();
            _xDimension = xDimension;
            _yDimension = yDimension;
            _xDefinition = xDefinition;
            _valueDefinition = valueDefinition;
        }

        public ICartesianPlotData _getCartesianPlotData()
        {
            return _plot;
        }

        public List<ICartesianSeriesData> _getCartesianSeriesListData()
        {
            return _seriesListData;
        }

        public List<ICartesianSeriesData> _getCartesianFilteredSeriesListData()
        {
            // Keeps only series whose _filtered flag is false: for three series with the middle
            // one filtered, it returns a new list of the first and third and leaves the stored
            // list unchanged.
            return _seriesListData.filter(x => x._filtered == false);
        }

        public List<ICartesianPointData> _getCartesianPointsData()
        {
            return _pointListData;
        }

        public IDimension _x()
        {
            return _xDimension;
        }

        public IDimension _y()
        {
            return _yDimension;
        }

        public IEncodingDefinition _xEncodingDefinition()
        {
            return _xDefinition ?? null;
        }

        public IValueEncodingDefinition _yValueDefinition()
        {
            return _valueDefinition;
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
