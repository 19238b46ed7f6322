/*
 * Supplies an itemized legend item's title as a token value for the item's text formatting.
 * getTokenValue resolves a single token to the title and wraps it with the string formatting
 * chosen at construction. queryInterface returns this same object for two interface names, so
 * callers can reach the format methods through it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemizedLegendItemTextProxy : ITokenProxy, IQueryInterface, ITextFormatProxy
    {
        private readonly string _format;
        protected readonly ILegendItemDataModel _item;
        protected readonly IStringFormatting _stringFormatting;
        public _ItemizedLegendItemTextProxy(ILegendItemDataModel item, string format, IStringFormatting stringFormatting = null)
        {
            _item = item;
            this._format = format;
            // Without an explicit formatter, the default built-in formatters are built from the
            // plugin collection of the item's legend definition.
            _stringFormatting = (stringFormatting != null) ? stringFormatting : _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, item._getIItemizedLegendDataModel()._getDefinition()._pluginCollection);
        }
        public virtual IValue getTokenValue(string token, string path, double? index = default(double?))
        {
            if (token == null)
            {
                return null;
            }
            // Only one token is recognised, and a null title falls through to null like any
            // unknown token.
            if (token == dt.j("", 59901))
            {
                string value = _item._title();
                if (value != null)
                {
                    return new _DataValueInfo((GrapeCity.DataVisualization.Options.DataValueType)value, _stringFormatting);
                }
            }
            return null;
        }
        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {
            // The stored format is returned whatever expression is passed.
            return this._format;
        }
        public string _getDefaultFormatType()
        {
            return null;
        }
        public IStringFormatting _getStringFormatting()
        {
            return _stringFormatting;
        }
        public IQueryInterface queryInterface(string name)
        {
            if (name == dt.j("", 61211) || name == dt.j("", 59562))
            {
                return this;
            }
            return null;
        }
    }
}
