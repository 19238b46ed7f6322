/*
 * Resolves template tokens for one rankflow category value. getTokenValue routes the "data" and
 * "mappingValue" token names by the first dot-separated segment of the token text. Labels come
 * from the plot definition's encodings, and the category value comes from the category model; each
 * result is wrapped in _DataValueInfo with the shared string formatting. The proxy also supplies
 * the default format and format type from the format option, and it answers queryInterface for
 * three ids.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    internal class _RankflowCategoryValueProxy :
        ITemplateProxy,
        ITokenProxy,
        IQueryInterface,
        IIdentifierProxy,
        ITextFormatProxy
    {
        private readonly IRankflowPlotView _plotView;
        private readonly IParallelCategoryValueModel _categoryModel;
        private readonly GrapeCity.DataVisualization.Options.IFormatOption _format;
        private readonly IStringFormatting _stringFormatting;
        public _RankflowCategoryValueProxy(IRankflowPlotView pv, IParallelCategoryValueModel model, GrapeCity.DataVisualization.Options.IFormatOption format, IStringFormatting stringFormatting)
        {
            this._plotView = pv;
            this._categoryModel = model;
            this._format = format;
            this._stringFormatting = stringFormatting;
        }
        public IValue getTokenValue(string name, string text, double? index)
        {
            // Only the first segment is used, so "dataValue.x" resolves the same as "dataValue".
            // Any other token name returns null.
            var tokennames = StringExtension.split(text, "."); var tokenname = ArrayExtension.get<string>(tokennames, 0);
            if (name == "data") return this._getDataValueInfo(tokenname);
            if (name == "mappingValue") return this._getMappingValueInfo(tokenname);
            return null;
        }
        private IValue _getDataValueInfo(string tokenname)
        {
            // Without a value field definition on the category model, neither "dataName" nor
            // "dataValue" resolves.
            var dataFieldDef = this._categoryModel._getValueDataFieldDefinition();
            if (dataFieldDef == null) return null;
            if (tokenname == "dataName") { var name = dataFieldDef._label; if (name != null) return new _DataValueInfo(name, this._stringFormatting); }
            else if (tokenname == "dataValue")
            {
                // "dataValue" yields the aggregate's name as text, taken from the first parallel
                // value encoding. It returns null when that encoding is not an aggregate encoding
                // or has no aggregate set.
                var encodingsDef = ((IRankflowPlotDefinition)(object)this._plotView._getDefinition())._getGenericEncodingsDefinition();
                var encoding = ArrayExtension.get<IValueEncodingDefinition>(encodingsDef._parallelValueEncodingDefinitions, 0);
                if ((object)encoding is IAggregateValueEncodingDefinition)
                {
                    var aggregate = ((object)encoding as IAggregateValueEncodingDefinition)._aggregate;
                    if (aggregate != null) return new _DataValueInfo(_EnumUtility._toStringFromAggregate(aggregate.Value), this._stringFormatting);
                }
            }
            return null;
        }
        private IValue _getMappingValueInfo(string tokenname)
        {
            // Both mapping tokens need a category encoding. "mappingName" gives that encoding's
            // field label, and "mappingValue" gives the category model's own value.
            var singleEncoding = this._plotView._getParallelPlotDefinition()._getGenericEncodingsDefinition()._getCategoryEncodingDefinition();
            if (singleEncoding == null) return null;
            if (tokenname == "mappingName"){ var name = singleEncoding._dataFieldDefinition._label; if (name != null) return new _DataValueInfo(name, this._stringFormatting); }
            else if (tokenname == "mappingValue"){ var value = this._categoryModel._getValue(); if (value != null) return new _DataValueInfo(value, this._stringFormatting); }
            return null;
        }
        public object getIdentifierValue(string s)
        {
            // Identifier lookups always return null here.
            return null;
        }
        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        { if (this._format != null) { if (this._format.value != null) return this._format.value; } return null; }
        public string _getDefaultFormatType()
        { if (this._format != null) { if (this._format.type != null) return this._format.type; } return null; }
        public IStringFormatting _getStringFormatting()
        {
            return this._stringFormatting;
        }
        public IQueryInterface queryInterface(string scid)
        {
            // Any other id returns null.
            if (scid == "ValueProxy" || scid == "TokenProxy" || scid == "TextFormatProxy")
            {
                return this;
            }
            return null;
        }
    }
}
