/*
 * Legend item for a numeric range from start to end, together with the text proxy that exposes
 * those bounds to templates. The item's key combines both bounds into one string, so it matches
 * data points grouped under the same range. When the legend option defines ranges, the title is
 * the stored title. Otherwise the legend template is parsed and evaluated, with the proxy
 * resolving the "start" and "end" tokens. The constructor's index becomes the default sort value.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemizedRangePointLegendItem:_BaseDataPointLegendItemDataModel
    {

        private readonly double _start;

        private readonly double _end;

        public double start
        {
            get { return _start; }
        }
        public double end
        {
            get { return _end; }
        }


        /// <summary>
        /// Position used as the default sort value, so ranges sort by this index rather than by
        /// their bounds.
        /// </summary>
        private readonly double index;
        public _ItemizedRangePointLegendItem(IItemizedLegendDataModel legend, string title, double start, double end, double index, IStringFormatting stringFormatting):base(legend,title,stringFormatting)
        {
            this._start = start;
            this._end = end;
            
            this.index = index;
        }

        public override Options.DataValueType _dataPointKey()
        {
            return _generateKey(start, end);
        }
        /// <summary>
        /// The model is cast to a range item and passed to the template and the proxy.
        /// </summary>
        protected override string _generateTitle(ILegendItemDataModel model)
        {
            var itemizedValueLegendItem = model as _ItemizedRangePointLegendItem;

            // When explicit ranges are configured, the stored title is returned and no template is
            // evaluated.
            if (this._owner._getLegendOption() != null && this._owner._getLegendOption().ranges != null) {
                return _title();
            }

            var templateString = this._getTemplate(itemizedValueLegendItem);
            var defaultSyntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            var tokens = defaultSyntaxEngine.parse(templateString);


            // The proxy is passed to the agent twice, as its token source and as its third
            // argument.
            var proxy = new _ItemizedRangePointLegendItemTextProxy(itemizedValueLegendItem, itemizedValueLegendItem._labelFormat(), this._stringFormatting);

            // configPlugins stays null, so only the definition's plugin collection reaches the
            // evaluator.
            List<IConfigPluginOption> configPlugins = null;
            PluginCollection pluginCollection = model._getIItemizedLegendDataModel()._getDefinition()._pluginCollection;

            
            string r = defaultSyntaxEngine.evaluate(tokens, new _TemplateProxyAgent(proxy, null, proxy), configPlugins, pluginCollection);
            
            // Both a null and an empty result fall back to the stored title.
            if (r != null && r != "") {
                return this._parseText(r);
            }
            return this._title();
        }
        /// <summary>
        /// Without a legend template this returns an empty string rather than null, so parse always
        /// receives a string.
        /// </summary>
        protected override string _getTemplate(ILegendItemDataModel model)
        {
            var legendOption = model._getIItemizedLegendDataModel()._getLegendOption();
            if (legendOption != null && legendOption.template != null) {
                return legendOption.template;
            }
            var templateString = "";
           
            return templateString;
        }

        /// <summary>
        /// Start 0 and end 10 give "start_0end_10"; items with equal bounds share a key and
        /// therefore the same point views.
        /// </summary>
        public static DataValueType _generateKey(double start, double end)
        {
            return "start_"+start.toString()+"end_"+end.toString();
        }
        protected override DataValueType _getDefaultSortValue()
        {
            return index;//for sort
        }



    }
    public class _ItemizedRangePointLegendItemTextProxy : _ItemizedLegendItemTextProxy {
        

        public _ItemizedRangePointLegendItemTextProxy(ILegendItemDataModel item, string format, IStringFormatting stringFormatting) : base(item, format, stringFormatting)
        {
            

        }

       
        public _ItemizedRangePointLegendItem _itemizedRangePointLegendItem() {
            return _item as _ItemizedRangePointLegendItem;
        }

        

        /// <summary>
        /// Only the tokens "start" and "end" resolve, each to the item's bound wrapped with the
        /// string formatting; any other token, and null, gives null. The path and index arguments
        /// are not read.
        /// </summary>
        public override IValue getTokenValue(string token, string path, double? index = null)
        {
            if (token == null) {
                return null;
            }

            if (token == "start")
                return new _DataValueInfo(_itemizedRangePointLegendItem().start, this._stringFormatting);

            if (token == "end") {
                return new _DataValueInfo(_itemizedRangePointLegendItem().end, this._stringFormatting);
            }
            return null;
        }
    }
}
