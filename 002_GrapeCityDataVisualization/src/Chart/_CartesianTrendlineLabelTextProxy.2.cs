/*
 * Supplies the values a trendline label template can reference: the tokens $Group and $y, the
 * identifier view, and the string formatting used to render them. Callers obtain it through
 * queryInterface and then call getTokenValue or getIdentifierValue. Both lookups return null for
 * anything they do not recognise.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianTrendlineLabelTextProxy : ITemplateProxy, ITokenProxy, IQueryInterface, IIdentifierProxy, ITextFormatProxy
    {
        private readonly ITrendlineCartesianOverlayView _view;
        private readonly DataValueType _groupKey;
        private readonly string _valueFieldName;
        private readonly IStringFormatting _stringFormattingOption;

        public _CartesianTrendlineLabelTextProxy(ITrendlineCartesianOverlayView context,
                    DataValueType groupKey,
                    string valueFieldName,
                    IStringFormatting stringFormatting)
        {
            _view = context;
            _groupKey = groupKey;
            // A null field name becomes empty, so the $y branch always yields a value.
            _valueFieldName = valueFieldName ?? "";
            // Without explicit formatting, the default built-in formatting is built from the
            // view's plugin collection, which needs a non-null view in that case.
            _stringFormattingOption = stringFormatting ?? _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _view._getDefinition()._pluginCollection);
        }

        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {
            // The expression is ignored; the default format is always the one for text,
            // non-nullable.
            return _stringFormattingOption.defaultFormat(DataType.text, false);
        }

        public string _getDefaultFormatType()
        {
            return null;
        }

        public IStringFormatting _getStringFormatting()
        {
            return _stringFormattingOption;
        }

        /// <summary>
        /// Returns null for a null token and for any token other than $Group or $y.
        /// </summary>
        public IValue getTokenValue(string token, string path, double? index)
        {
            if (token == null)
            {
                return null;
            }
            if (token == "$Group")
            {
                if (_groupKey != null)
                {
                    // $Group yields null when no group key was given.
                    return new _DataValueInfo(_groupKey, _stringFormattingOption);
                }
            }
            else if (token == "$y")
            {
                if (_valueFieldName != null)
                {
                    // The value wraps the field name itself converted to DataValueType; no lookup
                    // by that name happens here.
                    return new _DataValueInfo((DataValueType)_valueFieldName, _stringFormattingOption);
                }
            }
            return null;
        }

        public object getIdentifierValue(string identifier)
        {
            if (identifier == "view")
            {
                return _view;
            }
            else if (identifier.Length > 31 && identifier.Substring(0, 31) == "$$Chart.CartesianPlot.Series.Y")
            {
                if (_view != null)
                {
                    var b = new _AnyValueBinding(identifier.Substring(31));
                    return b._getValue(_view);
                }
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Only the template and token proxy names are answered; the other interfaces the class
            // implements return null here.
            if (name != "ITemplateProxy" && name != "ITokenProxy")
            {
                return null;
            }
            return this;
        }
    }
}
