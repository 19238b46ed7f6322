/*
 * Offers a legend merge for colour and shape legends, but only when a legend list holds at least
 * one of each. _buildLegendMergePolicy acts as the gate by returning this instance or null. _merge
 * then passes the list through the inherited _mergeColorShapeLegend step.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ColorShapeLegendMergePolicy : _BaseLegendMergePolicy, IPlugin, IQueryInterface
    {
        public _ColorShapeLegendMergePolicy()
        {
            name = "colorShape";
            type = "_colorShape";
            priority = 1;
        }

        /// <summary>
        /// Shared instance, with the name, type and priority values fixed by the constructor.
        /// </summary>
        public static readonly _ColorShapeLegendMergePolicy _defaultPlugin = new _ColorShapeLegendMergePolicy();

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public override ILegendMergePolicy _buildLegendMergePolicy(List<ILegendDataModel> legends)
        {
            // A list with colour legends but no shape legend, or the reverse, yields null.
            if (_search(legends) && _search1(legends))
            {
                return this;
            }

            return null;
        }

        private bool _search(List<ILegendDataModel> a)
        {
            return a.some(b => _LegendUtility._isType(b, Options.LegendType.ColorData));
        }

        private bool _search1(List<ILegendDataModel> a)
        {
            return a.some(b => _LegendUtility._isType(b, Options.LegendType.ShapeData));
        }

        public override List<ILegendDataModel> _merge(List<ILegendDataModel> legends, ILegendOptionPickPolicy legendOptionPickPolicy)
        {
            var a = legends.slice();

            a = _mergeColorShapeLegend(a);

            return a;
        }
    }
}
