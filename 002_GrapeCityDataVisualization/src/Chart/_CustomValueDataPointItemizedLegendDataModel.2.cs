/*
 * Legend data model for custom-encoding legends. Its default initializer is
 * CustomLegendInitializer, which builds the items and fills the key-to-points map. Refresh later
 * rebuilds only that map, matching the current points against the existing items. It then lets the
 * adopter, if there is one, apply again.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Drawing;
using System.Collections.Generic;
using GrapeCity.DataVisualization.PluginC;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CustomValueDataPointItemizedLegendDataModel : _BaseDataPointItemizedLegendDataModel<ICustomEncodingLegendDefinition>
    {
        public _CustomValueDataPointItemizedLegendDataModel(ICustomEncodingLegendDefinition definition)
            : base(definition)
        {
        }

        protected override ILegendInitializer _getDefaultLegendInitializer()
        {
            return new CustomLegendInitializer(this, _definition);
        }

        public override void _refresh(IPlotAreaView plotAreaView)
        {
            // Clearing first keeps points from an earlier refresh from piling up under their keys.
            _dataPointKeysMap._clear();
            var _plotAreaOptionPlugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
            var _pluginCollection = plotAreaView._getDefinition()._pluginCollection;
            foreach (var p in _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(this, _plotAreaOptionPlugins, _pluginCollection)._getPointViews(plotAreaView, this))
            {
                foreach (var item in __items)
                {
                    // Only custom items carry a rule; other items in the list are skipped and
                    // receive no points.
                    if (item is _CustomItemizedValuePointLegendItem)
                    {
                        if ((item as _CustomItemizedValuePointLegendItem).rule.conformity(p))
                        {
                            var dataPointKey = ((item) as _CustomItemizedValuePointLegendItem)._dataPointKey();
                            var dataPointKeys = _dataPointKeysMap._get(dataPointKey);
                            if (dataPointKeys == null)
                            {
                                dataPointKeys = new List<IPointView>();
                                _dataPointKeysMap._set(dataPointKey, dataPointKeys);
                            }
                            dataPointKeys.push(p);
                            // Stops at the first matching item, the same first-match rule used
                            // when the items were set up.
                            break;
                        }
                    }
                }

            }


            // Without an adopter, refresh only updates the map.
            if (_getLegendAdopter() != null)
            {
                _getLegendAdopter()._apply(plotAreaView, this);
            }
        }

    }
}
