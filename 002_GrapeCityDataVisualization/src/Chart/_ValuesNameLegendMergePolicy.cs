/*
 * Gathers all values-name itemized legends into a single spot in the legend list.
 * _buildLegendMergePolicy enables this policy only when at least one such legend is present.
 * _merge keeps the other legends in order, merges the gathered ones with the inherited
 * _mergeValuesNameLegend, and inserts the outcome where the first of them sat.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ValuesNameLegendMergePolicy : _BaseLegendMergePolicy, IPlugin, IQueryInterface
    {
        public _ValuesNameLegendMergePolicy()
        {
            this.name = "valuesName";
            this.type = "_valuesName";
            this.priority = 2;
        }

        public static readonly _ValuesNameLegendMergePolicy _defaultPlugin = new _ValuesNameLegendMergePolicy();

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public override ILegendMergePolicy _buildLegendMergePolicy(List<ILegendDataModel> legends)
        {
            if (legends.some(x => x is _ValuesNameDataPointItemizedLegendDataModel))
            {
                return this;
            }

            return null;
        }

        public override List<ILegendDataModel> _merge(List<ILegendDataModel> legends, ILegendOptionPickPolicy legendOptionPickPolicy)
        {
            var result = new List<ILegendDataModel>();

            var groupResult = new List<ILegendDataModel>();

            // Position of the first values-name legend in the input, or -1 if there is none.
            var index = -1;

            for (var i = 0; i < legends.Count; i++)
            {
                var item = legends.get(i);

                if (item is _ValuesNameDataPointItemizedLegendDataModel)
                {
                    if (index == -1)
                    {
                        index = i;
                    }

                    groupResult.push(item as _ValuesNameDataPointItemizedLegendDataModel);
                }
                else
                {
                    result.push(item);
                }
            }

            if (index == -1)
            {
                return result;
            }

            var mergeResult = _mergeValuesNameLegend(groupResult);

            // The index stays valid in result because every legend before the first values-name
            // legend went into result. For example, input [A, V1, B, V2] gives result [A, B] and
            // index 1, so the merge lands between A and B. A single merged legend is inserted as
            // is, several are wrapped together, and none adds nothing.
            if (mergeResult.Count == 1)
            {
                result.splice(index, 0, mergeResult.get(0));
            }
            else if (mergeResult.Count > 1)
            {
                result.splice(index, 0, new _CombinedLegendDataModel(mergeResult));
            }

            return result;
        }
    }
}
