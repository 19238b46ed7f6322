/*
 * Range legend items cover a numeric interval. Each item is keyed by its start and end and sorts
 * by the index it was built with. It takes its name either from the stored title or by evaluating
 * the legend's text template. The companion text proxy answers the template tokens start and end
 * with the item's bounds, formatted through the item's string formatting.
 */
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemizedRangePointLegendItem : _BaseDataPointLegendItemDataModel
    {
        private readonly double _start;
        public double start
        {
            get { return _start; }
        }
        private readonly double _end;
        public double end
        {
            get { return _end; }
        }
        /// <summary>
        /// Position passed in as index to the constructor, returned as the default sort value when
        /// the sort is not field-based.
        /// </summary>
        private readonly double _sortValue;
        public _ItemizedRangePointLegendItem(IItemizedLegendDataModel legend, string title, double start, double end, double index, IStringFormatting stringFormatting) : base(legend, title, stringFormatting)
        {
            this._start = start;
            this._end = end;
            this._sortValue = index;
        }

        public override DataValueType _dataPointKey()
        {
            return _generateKey(start, end);
        }

        /// <summary>
        /// When the legend option lists explicit ranges, the stored title wins and no template is
        /// evaluated. Otherwise the template, which may be empty, is parsed and evaluated, and a
        /// null result also falls back to the title.
        /// </summary>
        protected override string _generateTitle(ILegendItemDataModel model)
        {
            var itemizedRangePointLegendItem = model as _ItemizedRangePointLegendItem;

            var legendOption = this._owner._getLegendOption();
            if (legendOption != null)
            {
                if (legendOption.ranges != null)
                {
                    return this._title();
                }
            }

            var template = this._getTemplate(itemizedRangePointLegendItem);

            var syntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var expression = syntaxEngine.parse(template);

            var rangePointLegendItemTextProxy = new _ItemizedRangePointLegendItemTextProxy(itemizedRangePointLegendItem, itemizedRangePointLegendItem._labelFormat(), this._stringFormatting);

            // No plugin options are passed to evaluation; only the definition's plugin collection
            // is.
            var pluginOptions = (List<IConfigPluginOption>)null;
            var pluginCollection = model._getIItemizedLegendDataModel()._getDefinition()._pluginCollection;
            var text = syntaxEngine.evaluate(expression, new _TemplateProxyAgent(rangePointLegendItemTextProxy, null, rangePointLegendItemTextProxy), pluginOptions, pluginCollection);

            if (text != null)
            {
                return this._parseText(text);
            }

            return this._title();
        }

        protected override string _getTemplate(ILegendItemDataModel model)
        {
            var legendOption = model._getIItemizedLegendDataModel()._getLegendOption();
            if (legendOption != null)
            {
                if (legendOption.template != null)
                {
                    return legendOption.template;
                }
            }

            return "";
        }

        /// <summary>
        /// Builds the key from both bounds, so start 0 and end 10 give the prefix followed by the
        /// text of 0 and of 10. An item matches point views only when both bounds turn into the
        /// same text.
        /// </summary>
        public static DataValueType _generateKey(double start, double end)
        {
            return (DataValueType)("_distributedRangeLegendItem_start_" + NumberExtension.toString(start) + "_end_" + NumberExtension.toString(end));
        }

        protected override DataValueType _getDefaultSortValue()
        {
            return (DataValueType)this._sortValue;
        }

    }

    public class _ItemizedRangePointLegendItemTextProxy : _ItemizedLegendItemTextProxy
    {
        public _ItemizedRangePointLegendItemTextProxy(ILegendItemDataModel item, string format, IStringFormatting stringFormatting) : base(item, format, stringFormatting) { }

        public _ItemizedRangePointLegendItem _itemizedRangePointLegendItem()
        {
            return _item as _ItemizedRangePointLegendItem;
        }

        /// <summary>
        /// Only start and end are recognised; a null token or any other token returns null.
        /// </summary>
        public override IValue getTokenValue(string token, string path, double? index = null)
        {
            if (token == null)
            {
                return null;
            }

            if (token == "start")
            {
                return new _DataValueInfo((DataValueType)this._itemizedRangePointLegendItem().start, _stringFormatting);
            }
            else if (token == "end")
            {
                return new _DataValueInfo((DataValueType)this._itemizedRangePointLegendItem().end, _stringFormatting);
            }

            return null;
        }
    }
}
