/*
 * Legend item for one distinct data value, together with the text proxy that exposes that value to
 * templates. The key is the value's key unchanged, so it matches data points grouped under that
 * key. The default sort value is the separate value, not the key. Related point views are narrowed
 * to non-empty models. The title comes from evaluating the template, with "value" as the only
 * resolvable token.
 */
using GrapeCity.DataVisualization.Chart.Styles.Palette;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemizedValuePointLegendItem : _BaseDataPointLegendItemDataModel, IValueLegendItemDataModel
    {
        public DataValueType key { get; private set; }
        public DataValueType value { get; private set; }

        /// <summary>
        /// Unlike the range item, this does not check the legend option for ranges.
        /// </summary>
        protected override string _generateTitle(ILegendItemDataModel model)
        {
            var itemizedValueLegendItem = model as _ItemizedValuePointLegendItem;

            var templateString = this._getTemplate(itemizedValueLegendItem);
            var defaultSyntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var tokens = defaultSyntaxEngine.parse(templateString);


            var proxy = new _ItemizedValuePointLegendItemTextProxy(itemizedValueLegendItem, itemizedValueLegendItem._labelFormat(), this._stringFormatting);

            List<IConfigPluginOption> configPlugins = null;
            PluginCollection pluginCollection = model._getIItemizedLegendDataModel()._getDefinition()._pluginCollection;


            string r = defaultSyntaxEngine.evaluate(tokens, new _TemplateProxyAgent(proxy, null, proxy), configPlugins, pluginCollection);

            // Only a null result falls back to the stored title, so an empty evaluated string is
            // still passed to _parseText.
            if (r != null)
            {
                return this._parseText(r);
            }
            return this._title();
        }

        /// <summary>
        /// Because the base _relatedPlotDefinition calls this virtual method, plot definitions
        /// reached only through empty points are left out as well.
        /// </summary>
        public override List<IPointView> _getRelatedPointViews()
        {
            return base._getRelatedPointViews().filter(a=>a._isEmptyModel()==false);
        }

        public _ItemizedValuePointLegendItem(IItemizedLegendDataModel legend, string title, DataValueType key, DataValueType value, IStringFormatting stringFormatting) : base(legend,title,stringFormatting)
        {
            this.key = key;
            this.value = value;
           
        }

        public override DataValueType _dataPointKey()
        {
            return _generateKey(key);
        }

        /// <summary>
        /// Identity mapping: items with equal keys resolve to the same entry in the owner's key
        /// map.
        /// </summary>
        public static DataValueType _generateKey(DataValueType key)
        {
            return key;
        }
        /// <summary>
        /// Sorting under a non-field sort definition uses value, so two items with different keys
        /// can tie.
        /// </summary>
        protected override DataValueType _getDefaultSortValue()
        {
            return value;
        }
    }
    public class _ItemizedValuePointLegendItemTextProxy : _ItemizedLegendItemTextProxy {
      

        public _ItemizedValuePointLegendItemTextProxy(ILegendItemDataModel item, string format, IStringFormatting stringFormatting) : base(item, format, stringFormatting)
        {
            
             

        }

        public _ItemizedValuePointLegendItem _itemizedValuePointLegendItem()
        {
            return _item as _ItemizedValuePointLegendItem;
        }



        /// <summary>
        /// Only "value" resolves, and only when the item's value is non-null; every other token
        /// gives null.
        /// </summary>
        public override IValue getTokenValue(string token, string path, double? index = null)
        {
            if (token == null)
            {
                return null;
            }

            if (token == "value")
            {
                var value = _itemizedValuePointLegendItem().value;

                if (value != null)
                {
                   
                    return new _DataValueInfo(value, this._stringFormatting);
                }
            }
            
            
            return null;
        }
    }
}
