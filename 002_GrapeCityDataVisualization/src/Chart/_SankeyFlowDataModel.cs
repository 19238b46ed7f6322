/*
 * Holds one sankey flow record: its source, target and value entries plus an optional weight,
 * layered on the base point model that keeps the data slices, extended values and aggregated
 * values.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyFlowDataModel : _PointDataModel, ISankeyFlowData
    {
        public _SankeyFlowDataModel(
            IDataSlices dataSlices,
            DataValueType source,
            DataValueType target,
            DataValueType value,
            double? weight,
            Dictionary<string, DataValueType> extendValues,
            _Map<string, DataValueType> aggregateValues
        ) : base(dataSlices, extendValues, aggregateValues)
        {
            this._source = source;
            this._target = target;
            this._value = value;
            // The weight is stored as given, so a missing weight stays null here and no default is
            // filled in.
            this._weight = weight;
        }

        public DataValueType _source { get; private set; }
        public DataValueType _target { get; private set; }
        public DataValueType _value { get; private set; }
        public double? _weight { get; private set; }
    }
}
