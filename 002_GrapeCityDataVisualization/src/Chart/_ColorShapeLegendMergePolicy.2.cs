/*
 * Acts as a legend merge plugin that applies only when a legend list holds at least one color
 * legend and at least one shape legend. _buildLegendMergePolicy checks both conditions and returns
 * this same instance when both hold, or null when either is missing. _merge then runs the base
 * class's color-shape merge on the list produced by slice().
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _ColorShapeLegendMergePolicy : _BaseLegendMergePolicy, IPlugin, IQueryInterface
    {
        /// <summary>
        /// Shared instance whose name, type and priority are fixed by the constructor, since every
        /// setter is private.
        /// </summary>
        public static readonly _ColorShapeLegendMergePolicy _defaultPlugin = new _ColorShapeLegendMergePolicy();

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

        public _ColorShapeLegendMergePolicy()
        {
            this.name = "ColorShapeLegendMergePolicy";
            this.type = _BuildInLegendMergePolicyCollection._pluginType;
            this.priority = 0;
        }

        /// <summary>
        /// The two checks are separate scans, so the color and the shape legend may be different
        /// entries; an empty list yields null.
        /// </summary>
        public override ILegendMergePolicy _buildLegendMergePolicy(List<ILegendDataModel> legends)
        {
            if (this._hasColorLegend(legends) && this._hasShapeLegend(legends))
            {
                return this;
            }

            return null;
        }

        private bool _hasColorLegend(List<ILegendDataModel> legends)
        {
            return legends.some(legend => _LegendUtility._isType(legend, LegendType.Color));
        }

        private bool _hasShapeLegend(List<ILegendDataModel> legends)
        {
            return legends.some((legend) => {
                return _LegendUtility._isType(legend, LegendType.Shape);
            });
        }

        public override List<ILegendDataModel> _merge(List<ILegendDataModel> legends, ILegendOptionPickPolicy legendOptionPickPolicy)
        {
            // The merge works on the result of slice() rather than on legends, and
            // legendOptionPickPolicy is not used here.
            var mergedLegends = legends.slice();

            mergedLegends = this._mergeColorShapeLegend(mergedLegends);

            return mergedLegends;
        }
    }
}
