/*
 * Value legend items stand for one distinct data value. The key is also the lookup key into the
 * owning legend's point-view map, and the value serves as the default sort value. The title comes
 * from the legend's template, evaluated through a text proxy. Related point views leave out any
 * whose model is empty.
 */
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
        /// Unlike the range item, this does not check for explicit ranges. The template is always
        /// evaluated, and a null result falls back to the stored title.
        /// </summary>
        protected override string _generateTitle(ILegendItemDataModel model)
        {
            var itemizedValuePointLegendItem = model as _ItemizedValuePointLegendItem;

            var template = this._getTemplate(itemizedValuePointLegendItem);

            var syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var expression = syntaxEngine.parse(template);
            var valuePointItemTextProxy = new _ItemizedValuePointLegendItemTextProxy(itemizedValuePointLegendItem, itemizedValuePointLegendItem._labelFormat(), this._stringFormatting);

            var pluginOptions = (List<IConfigPluginOption>)null;
            var pluginCollection = model._getIItemizedLegendDataModel()._getDefinition()._pluginCollection;
            var text = syntaxEngine.evaluate(expression, new _TemplateProxyAgent(valuePointItemTextProxy, null, valuePointItemTextProxy), pluginOptions, pluginCollection);
            if (text != null)
            {
                return this._parseText(text);
            }

            return this._title();
        }

        /// <summary>
        /// Filters the base lookup so that views with empty models count neither as related points
        /// nor, through the base method, toward related plot definitions.
        /// </summary>
        public override List<IPointView> _getRelatedPointViews()
        {
            var pointViews = base._getRelatedPointViews();
            return pointViews.filter(pointView => !pointView._isEmptyModel());
        }

        public _ItemizedValuePointLegendItem(IItemizedLegendDataModel legend, string title, DataValueType key, DataValueType value, IStringFormatting stringFormatting) : base(legend, title, stringFormatting)
        {
            this.key = key;
            this.value = value;
        }

        public override DataValueType _dataPointKey()
        {
            return _generateKey(this.key);
        }

        /// <summary>
        /// Returns the key unchanged, so a point view is found only under the exact value passed in
        /// as key.
        /// </summary>
        public static DataValueType _generateKey(DataValueType key)
        {
            return key;
        }

        protected override DataValueType _getDefaultSortValue()
        {
            return this.value;
        }
    }

    public class _ItemizedValuePointLegendItemTextProxy : _ItemizedLegendItemTextProxy
    {
        public _ItemizedValuePointLegendItemTextProxy(ILegendItemDataModel item, string format, IStringFormatting stringFormatting) : base(item, format, stringFormatting) { }
        public _ItemizedValuePointLegendItem _itemizedValuePointLegendItem()
        {
            return _item as _ItemizedValuePointLegendItem;
        }

        /// <summary>
        /// Only the token Key is answered, with a _DataValueInfo built from the item's value
        /// property. A null value, a null token or any other token returns null.
        /// </summary>
        public override IValue getTokenValue(string token, string path, double? index = null)
        {
            if (token == null)
            {
                return null;
            }

            if (token == "Key")
            {
                var itemizedValuePointLegendItem = this._itemizedValuePointLegendItem();
                var key = itemizedValuePointLegendItem.value;
                if (key != null)
                {
                    return new _DataValueInfo(key, this._stringFormatting);
                }
            }

            return null;
        }
    }
}
