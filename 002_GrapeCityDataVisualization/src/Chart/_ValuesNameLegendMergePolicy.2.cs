/*
 * Merges the values-name itemized legends of a list into one entry and keeps the other legends in
 * their relative order. _buildLegendMergePolicy returns this instance only when at least one
 * _ValuesNameDataPointItemizedLegendDataModel is present, and null otherwise. _merge pulls those
 * legends out and passes them to the base class's _mergeValuesNameLegend. It puts the outcome back
 * where the first of them stood: as-is for a single result, or wrapped in a
 * _CombinedLegendDataModel when there are several.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _ValuesNameLegendMergePolicy : _BaseLegendMergePolicy, IPlugin, IQueryInterface
    {
        public static readonly _ValuesNameLegendMergePolicy _defaultPlugin = new _ValuesNameLegendMergePolicy();

        private string _name;
        public string name
        {
            get
            {
                return this._name;
            }

            private set
            {
                this._name = value;
            }
        }
        private string _type;
        public string type
        {
            get
            {
                return this._type;
            }

            private set
            {
                this._type = value;
            }
        }
        private double _priority;
        public double priority
        {
            get
            {
                return this._priority;
            }

            private set
            {
                this._priority = value;
            }
        }

        public _ValuesNameLegendMergePolicy()
        {
            this.name = "ValuesNameLegendMergePolicy";
            this.type = _BuildInLegendMergePolicyCollection._pluginType;
            this.priority = 0;
        }

        public override ILegendMergePolicy _buildLegendMergePolicy(List<ILegendDataModel> legends)
        {
            var hasValuesNameLegendItem = legends.some(x => x is _ValuesNameDataPointItemizedLegendDataModel);

            if (hasValuesNameLegendItem)
            {
                return this;
            }

            return null;
        }

        public override List<ILegendDataModel> _merge(List<ILegendDataModel> legends, ILegendOptionPickPolicy legendOptionPickPolicy)
        {
            // support keeps the other legends in their original order, and value collects the
            // values-name legends.
            var support = new List<ILegendDataModel>();
            var value = new List<ILegendDataModel>();
            var firstValuesNameLegendIndex = -1;

            for (var index = 0; index < legends.Count; index++)
            {
                var legend = legends.get(index);
                if (legend is _ValuesNameDataPointItemizedLegendDataModel _valuesNameLegend)
                {
                    if (firstValuesNameLegendIndex == -1)
                    {
                        firstValuesNameLegendIndex = index;
                    }

                    value.push(_valuesNameLegend);
                }
                else
                {
                    support.push(legend);
                }
            }

            // With no values-name legend, support already holds every legend in order, so it is
            // returned as it is.
            if (firstValuesNameLegendIndex == -1)
            {
                return support;
            }

            // Every legend before the first values-name one went to support, so
            // firstValuesNameLegendIndex is also the right position in support. Example: [L0, V1,
            // L2, V3] gives support [L0, L2] and index 1, so the result is [L0, M, L2], with M as
            // the merged entry.
            var mergedValuesNameLegend = this._mergeValuesNameLegend(value);
            // An empty merge result inserts nothing, so the values-name legends drop out of the
            // list.
            if (mergedValuesNameLegend.Count == 1)
            {
                support.splice(firstValuesNameLegendIndex, 0, mergedValuesNameLegend.get(0));
            }
            else if (mergedValuesNameLegend.Count > 1)
            {
                support.splice(firstValuesNameLegendIndex, 0, new _CombinedLegendDataModel(mergedValuesNameLegend));
            }

            return support;
        }
    }
}
