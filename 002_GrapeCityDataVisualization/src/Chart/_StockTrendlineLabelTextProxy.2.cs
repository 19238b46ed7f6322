/*
 * Resolves the tokens and identifiers used in a stock trendline's label template. The overlay view
 * builds one proxy per slice, passing the slice's value field and the owner's string formatting.
 * The template engine then queries it for token, identifier and format support.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _StockTrendlineLabelTextProxy : ITemplateProxy, ITokenProxy, IQueryInterface, IIdentifierProxy, ITextFormatProxy
    {
        readonly _StockTrendlineOverlayView _context;
        readonly string _valueFieldName;
        readonly IStringFormatting _stringFormatting;
        /// <summary>
        /// A null value field name is stored as an empty string. A null formatter is replaced by
        /// the built-in default, built with the definition's plugin collection.
        /// </summary>
        public _StockTrendlineLabelTextProxy(_StockTrendlineOverlayView context, string valueFieldName, IStringFormatting stringFormatting)
        {
            _context = context;
            _valueFieldName = valueFieldName ?? "";
            _stringFormatting = stringFormatting != null ? stringFormatting : _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _context._getDefinition()._pluginCollection);
        }
        public string _getDefaultFormat(ISyntaxExpression expression)
        {
            return _stringFormatting.defaultFormat(DataType.Number, true);
        }
        public string _getDefaultFormatType()
        {
            return null;
        }
        public IStringFormatting _getStringFormatting()
        {
            return _stringFormatting;
        }
        /// <summary>
        /// Only the "!" token is answered: it returns the value field name wrapped in a data value
        /// that carries this proxy's formatting. Every other token, and a null token, gives null.
        /// </summary>
        public IValue getTokenValue(string token, string path, double? index)
        {
            if (token == null)
            {
                return null;
            }
            if (token == "!" && _valueFieldName != null)
            {
                return new _DataValueInfo(_valueFieldName, _stringFormatting);
            }
            return null;
        }
        public object getIdentifierValue(string identifier)
        {
            if (identifier == "overlay")
            {
                return _context;
            }
            // A dotted path such as "overlay.name" is evaluated by binding the text after the
            // prefix against the overlay view. Because of the length check, "overlay." on its own
            // gives null.
            if (identifier.Length > "overlay.".Length && identifier.substring(0, "overlay.".Length) == "overlay.")
            {
                if (_context != null)
                {
                    var binding = new _AnyValueBinding(identifier.substring("overlay.".Length));
                    return binding._getValue(_context);
                }
            }
            return null;
        }
        public IQueryInterface queryInterface(string name)
        {
            // The same object serves all three roles; any other interface name gives null.
            if (name == "Token" || name == "Identifier" || name == "Format")
            {
                return this;
            }
            return null;
        }
    }
}
