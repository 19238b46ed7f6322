/*
 * Decides which configured legend option each plot's legend of a given type uses. The constructor
 * splits the plot area's legends into options with a merge list and options without one. On the
 * first lookup the plot area's layouts are walked, and every legend a plot defines is paired
 * either with a merge option naming that plot and type or with the next unused non-merge option of
 * that type. Later lookups only search these cached pairs.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendOptionPickPolicy : ILegendOptionPickPolicy
    {
        /// <summary>
        /// Options without a merge list; they are removed as they are paired, so each one goes to
        /// at most one plot legend.
        /// </summary>
        readonly List<ILegendOption> _noMergeOptions;
        public List<ILegendOption> _mergeOptions {  get; private set; }

        List<_LegendPair> _legendPairs;

        protected readonly IPlotAreaDefinition _ownerDefinition;

        public _LegendOptionPickPolicy(IPlotAreaDefinition owner)
        {
            _ownerDefinition = owner;
            var legends = owner._plotAreaOption.legends;

            _mergeOptions = new List<ILegendOption>();
            _noMergeOptions = new List<ILegendOption>();

            // Null entries are skipped, and list order is kept within each group, which sets the
            // matching priority.
            if(legends!= null && legends.Count > 0)
            {
                foreach (var item in legends)
                {
                    if(item != null)
                    {
                        if (item.merge == null)
                        {
                            _noMergeOptions.push(new ILegendOption[] { item });
                        }
                        else
                        {
                            _mergeOptions.push(new ILegendOption[] { item });
                        }
                    }
                }
            }
        }

        List<_LegendPair> _makePairs(IPlotAreaDefinition definition)
        {
            List<_LegendPair> legendPairs = new List<_LegendPair>();
            _traverseDefinitionForPair(definition, legendPairs);

            return legendPairs;
        }

        void _traverseDefinitionForPair(ILayoutListDefinition layoutListDefinition, List<_LegendPair> legendPairs)
        {
            List<ILayoutListDefinition> childLayoutLists = new List<ILayoutListDefinition>();

            void _traversePlotDefinition(IPlotDefinition plotDefinition)
            {
                if(plotDefinition._pointLayoutListDefinition != null)
                {
                    childLayoutLists.push(new ILayoutListDefinition[] { plotDefinition._pointLayoutListDefinition });
                }

                ITraverseDefinitionCallBack<ILegendDefinition> _traverseLegendDefinition = legendDefinition => {
                    _pushToLegendPairs(legendPairs, plotDefinition, legendDefinition);
                };
                plotDefinition._traverseLegendDefinition(_traverseLegendDefinition);
            }

            // Plots of this layout list are paired before any child point layout list is visited,
            // so they claim non-merge options first.
            layoutListDefinition._traverseLayoutDefinition(layoutDefinition => layoutDefinition._traversePlotDefinition(_traversePlotDefinition));

            foreach (var item in childLayoutLists)
            {
                _traverseDefinitionForPair(item, legendPairs);
            }
        }

        void _pushToLegendPairs(List<_LegendPair> legendPairs, IPlotDefinition plotDefinition, ILegendDefinition legendDefinition)
        {

            ILegendOption matchMergeOption = this._findMergeOption(plotDefinition._plotOption.name, legendDefinition._legendType);

            if(matchMergeOption == null)
            {
                matchMergeOption = this._findNoMergeOption(legendDefinition._legendType);
            }
             
            if(matchMergeOption != null)
            {
                legendPairs.push(new _LegendPair[]
                {
                    new _LegendPair(plotDefinition, legendDefinition._legendType, matchMergeOption)
                });
            }
        }

        ILegendOption _findMergeOption(string plotName, LegendType legendType)
        {
            foreach (var legendOption in _mergeOptions)
            {
                bool matched = false;
                // A merge option matches when any entry names both this plot and this legend type;
                // the first such option in configuration order wins and may be returned for
                // several plots.
                foreach (var eachOption in legendOption.merge)
                {
                    var mergeLegendType = eachOption.type;
                    var expectedLegendType = legendType;
                    if (plotName == eachOption.plotName 
                        && mergeLegendType == expectedLegendType)
                    {
                        matched = true;
                    }
                }  

                if(matched)
                {
                    return legendOption;
                }
            }

            return null;
        }

        ILegendOption _findNoMergeOption(LegendType legendType)
        {
            for (var index = 0; index < _noMergeOptions.Count; index += 1)
            { 
                var optionType =_noMergeOptions.get(index).type;
                var expectedType = legendType;

                if (optionType == expectedType)
                {
                    // The matched option is removed from the list, so with two Color options and
                    // three plots with color legends, the first two plots get one each and the
                    // third gets none.
                    return _noMergeOptions.splice(index, 1).get(0);
                }
            }

            return null;
        }

        public ILegendOption _findLegendOption(IPlotDefinition plotDefinition, LegendType type)
        {
            // Pairs are built once, lazily, because building them consumes non-merge options; a
            // rebuild would find fewer of them left.
            if (_legendPairs == null)
            {
                _legendPairs = this._makePairs(this._ownerDefinition);
            }

            foreach (var item in _legendPairs)
            {
                // The plot definition is compared by reference; a plot or type with no pair yields
                // null.
                if (item.plotDefinition == plotDefinition && item.type == type)
                {
                    return item.option;
                }
            }

            return null;
        }
    }

}
