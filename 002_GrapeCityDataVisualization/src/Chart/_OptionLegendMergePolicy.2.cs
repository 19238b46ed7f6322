/*
 * Merges legends according to the merge groups listed in the legend options, and applies to any
 * legend list because _buildLegendMergePolicy always returns this. _merge passes each option in
 * legendOptionPickPolicy._mergeOptions through _mergeByOptions in turn, and each pass takes the
 * previous pass's output. For one option, the legends it names are collected and split into linear
 * legends and other legends. They are then removed from the list, and the base class's merged
 * linear legends and a combined model of the merged others take the position of the first one
 * found.
 */
using System.Collections.Generic;
using GrapeCity;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _OptionLegendMergePolicy : _BaseLegendMergePolicy, IPlugin, IQueryInterface
    {
        public static readonly _OptionLegendMergePolicy _defaultPlugin = new _OptionLegendMergePolicy();

        private string _name;
        public string name
        {
            get => this._name;

            private set
            {
                this._name = value;
            }
        }
        private string _type;
        public string type
        {
            get => this._type;

            private set
            {
                this._type = value;
            }
        }
        private double _priority;
        public double priority
        {
            get => this._priority;

            private set
            {
                this._priority = value;
            }
        }

        public _OptionLegendMergePolicy()
        {
            this.name = "OptionLegendMergePolicy";
            this.type = _BuildInLegendMergePolicyCollection._pluginType;
            // Priority 1, where the color-shape and values-name policies use 0.
            this.priority = 1;
        }

        public override ILegendMergePolicy _buildLegendMergePolicy(List<ILegendDataModel> legends)
        {
            return this;
        }

        public override List<ILegendDataModel> _merge(List<ILegendDataModel> legends, ILegendOptionPickPolicy legendOptionPickPolicy)
        {
            var mergedLegend = legends.slice();
            // The order of the options matters: a later option sees the legends that earlier
            // options have already replaced.
            foreach (var item in legendOptionPickPolicy._mergeOptions)
            {
                mergedLegend = this._mergeByOptions(mergedLegend, item);
            }

            return mergedLegend;
        }

        private List<ILegendDataModel> _mergeByOptions(List<ILegendDataModel> legends, ILegendOption option)
        {
            var result = legends.slice();
            var support = new List<ILegendDataModel>();
            var value = new List<ILegendDataModel>();
            ILegendDataModel defaultLegend = null;

            // Each merge entry picks the first single legend whose plot option name equals
            // plotName and whose legend type matches; entries with no match, or whose match is an
            // empty color legend, are skipped.
            foreach (var item in option.merge)
            {
                bool function(ILegendDataModel candidate) => candidate is ISingleLegendDataModel && candidate._getDefinition()._getPlotDefinition()._plotOption.name == item.plotName && _LegendUtility._isType(candidate, item.type);
                var findIndex = _Utility._findIndex(result, function);

                if (findIndex == -1)
                {
                    continue;
                }

                var legend = result.get(findIndex);
                if (legend is _EmptyColorLegendDataModel)
                {
                    continue;
                }

                // The first legend found stays in result as the anchor whose position receives the
                // merged output, while each later one is removed at once; both kinds still go into
                // value or support.
                if (defaultLegend == null)
                {
                    defaultLegend = legend;
                }
                else
                {
                    result.splice(findIndex, 1);
                }

                // Linear, linear-size and linear-lightness legends go to support for
                // _mergeLinearLegend; all others go to value.
                if (!(legend is ILinearLegendDataModel) && !(legend is ILinearSizeLegendDataModel) && !(legend is ILinearLightnessLegendDataModel))
                {
                    value.push(legend);
                }
                else
                {
                    support.push(legend);
                }
            }

            // When the option matched no usable legend, the list is returned as it is.
            if (defaultLegend == null)
            {
                return result;
            }

            var index = result.indexOf(defaultLegend);

            var mergedLinearLegends = this._mergeLinearLegend(support);
            var mergedValueLegends = this._mergeOtherLegends(value);
            // Example: result [X, A, B, C] with entries naming A (non-linear), B (linear) and C. A
            // becomes the anchor, and B and C are removed, leaving [X, A]. index is 1, A is
            // removed here, and the merged groups are then inserted at 1.
            result.splice(index, 1);

            // Both inserts use the same index, so whatever is inserted second ends up first. A
            // linear anchor puts the merged linear legends ahead of the combined model, and any
            // other anchor puts the combined model first, as in [X, Combined, B].
            if (defaultLegend is ILinearLegendDataModel)
            {
                if (mergedValueLegends.Count > 0)
                {
                    result.splice(index, 0, new _CombinedLegendDataModel(mergedValueLegends));
                }

                if (mergedLinearLegends.Count > 0)
                {
                    result.splice(index, 0, mergedLinearLegends.toArray());
                }

                return result;
            }

            if (mergedLinearLegends.Count > 0)
            {
                result.splice(index, 0, mergedLinearLegends.toArray());
            }

            if (mergedValueLegends.Count > 0)
            {
                result.splice(index, 0, new _CombinedLegendDataModel(mergedValueLegends));
            }

            return result;
        }

        /// <summary>
        /// Runs the base class's color-shape, values-name and same-type merges in that order, each
        /// on the previous step's output.
        /// </summary>
        private List<ILegendDataModel> _mergeOtherLegends(List<ILegendDataModel> legends)
        {
            var result = legends.slice();

            result = this._mergeColorShapeLegend(result);

            result = this._mergeValuesNameLegend(result);

            result = this._mergeSameTypeLegend(result);

            return result;
        }
    }
}
