/*
 * Data model for a custom-value itemized legend, set up by _CustomLegendInitializer. _refresh
 * rebuilds the map from data point keys to point views against the existing items without
 * recreating them. It uses the same first-match, highest-priority-first rule as setup, then runs
 * the legend adopter if there is one.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    [Hidden]
    public class _CustomValueDataPointItemizedLegendDataModel : _BaseDataPointItemizedLegendDataModel<ICustomEncodingLegendDefinition>
    {
        public _CustomValueDataPointItemizedLegendDataModel(ICustomEncodingLegendDefinition definition) : base(definition)
        {
        }

        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new _CustomLegendInitializer(this, this._definition);
        }

        public override void _refresh(IPlotAreaView plotAreaView)
        {
            // Clearing first drops points and keys from the previous pass, so only points matching
            // the current data remain.
            this._dataPointKeysMap._clear();

            var plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
            var pluginCollection = plotAreaView._getDefinition()._pluginCollection;

            var pointViews = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(this, plugins, pluginCollection)._getPointViews(plotAreaView, this);

            // Only custom items take part, and slice copies the list so the sort below does not
            // reorder __items itself.
            var itemizedLegends = this.__items.slice().filter(legendItem => legendItem is _CustomItemizedValuePointLegendItem).asArray<_CustomItemizedValuePointLegendItem>();
            itemizedLegends.sort((a, b) => b.rule.rulePriority - a.rule.rulePriority);

            foreach (var pointView in pointViews)
            {
                foreach (var itemizedlegend in itemizedLegends)
                {
                    // The first item that matches in descending priority order claims the point,
                    // so each point lands under at most one key.
                    if (itemizedlegend.rule.conformity(pointView))
                    {
                        var key = itemizedlegend._dataPointKey();
                        var values = this._dataPointKeysMap._get(key);
                        if (values == null)
                        {
                            values = new List<IPointView>();
                            this._dataPointKeysMap._set(key, values);
                        }
                        values.push(pointView);
                        break;
                    }

                }
            }

            // When no adopter is returned, the null-conditional call skips applying the legend.
            this._getLegendAdopter()?._apply(plotAreaView, this);
        }
    }
}
