/*
 * Merges legends as directed by the options that the pick policy supplies, running each option in
 * turn on the previous result. For each option, _search pulls the legends named in its merge
 * entries out of the list and splits the linear ones from the rest. It sends the rest through the
 * inherited colour-shape, values-name and same-type merges, then reinserts both groups where the
 * first match sat.
 */
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OptionLegendMergePolicy : _BaseLegendMergePolicy, IPlugin, IQueryInterface
    {
        public _OptionLegendMergePolicy()
        {
            name = "option";
            type = "_option";
            priority = 1;
        }

        public static readonly _OptionLegendMergePolicy _defaultPlugin = new _OptionLegendMergePolicy();

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Applies whatever legends are given.
        /// </summary>
        public override ILegendMergePolicy _buildLegendMergePolicy(List<ILegendDataModel> legends)
        {
            return this;
        }

        public override List<ILegendDataModel> _merge(List<ILegendDataModel> legends, ILegendOptionPickPolicy legendOptionPickPolicy)
        {
            var result = legends.slice();

            foreach (var t in legendOptionPickPolicy._mergeOptions)
            {
                result = _search(result, t);
            }

            return result;
        }

        private List<ILegendDataModel> _search(List<ILegendDataModel> legends, Options.ILegendOption option)
        {
            var result = legends.slice();

            ILegendDataModel item1 = null;
            List<ILegendDataModel> tmpLegends1 = new List<ILegendDataModel>();
            List<ILegendDataModel> tmpLegends2 = new List<ILegendDataModel>();

            foreach (var mergeOption in option.merge)
            {
                // A match must be a single legend whose plot option name and legend type both
                // equal the merge entry; only the first such legend in the current list is found.
                var findIndex = _Utility._findIndex(result, x => x is ISingleLegendDataModel && x._getDefinition()._getPlotDefinition()._plotOption.name == mergeOption.plotName && _LegendUtility._isType(x, mergeOption.type));

                if (findIndex == -1)
                {
                    continue;
                }

                var item2 = result.get(findIndex);

                // Empty colour legends stay where they are and join neither group.
                if (item2 is _EmptyColorLegendDataModel)
                {
                    continue;
                }

                // The first kept match stays in place to mark the insertion point, and each later
                // match is removed so it is not shown twice. Every match, the first included,
                // still goes into one of the groups below.
                if (item1 == null)
                {
                    item1 = item2;
                }
                else
                {
                    result.splice(findIndex, 1);
                }

                if (item2 is ILinearLegendDataModel || item2 is ILinearSizeLegendDataModel || item2 is ILinearLightnessLegendDataModel)
                {
                    tmpLegends2.push(item2);
                }
                else
                {
                    tmpLegends1.push(item2);
                }
            }

            // No usable match means this option has nothing to merge.
            if (item1 == null)
            {
                return result;
            }

            var index = result.indexOf(item1);

            var linearLegends = _mergeLinearLegend(tmpLegends2);

            var singleLegends = _search1(tmpLegends1);

            result.splice(index, 1);

            var b = singleLegends.Any();
            var c = linearLegends.Any();

            // Both groups are inserted at the same index, so the one inserted last ends up first.
            // If the first match was linear, the linear legends precede the combined one;
            // otherwise the combined legend comes first.
            if (item1 is ILinearLegendDataModel)
            {
                if (b)
                {
                    result.splice(index, 0, new _CombinedLegendDataModel(singleLegends));
                }

                if (c)
                {
                    result.splice(index, 0, linearLegends.toArray());
                }
            }
            else
            {
                if (c)
                {
                    result.splice(index, 0, linearLegends.toArray());
                }

                if (b)
                {
                    result.splice(index, 0, new _CombinedLegendDataModel(singleLegends));
                }
            }

            return result;
        }

        private List<ILegendDataModel> _search1(List<ILegendDataModel> a)
        {
            var b = a.slice();

            b = _mergeColorShapeLegend(b);

            b = _mergeValuesNameLegend(b);

            b = _mergeSameTypeLegend(b);

            return b;
        }
    }
}
