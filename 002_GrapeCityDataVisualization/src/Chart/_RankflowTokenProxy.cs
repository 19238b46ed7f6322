/*
 * Resolves template tokens for the labels of a rankflow flow view and supplies the default format
 * and string formatting used to render them. Only tokens in the "$" section are answered: Value,
 * Key and Field map to the view's rank value, its detail value's key, and the label of its data
 * field. Every other token request returns null.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _RankflowTokenProxy : ITemplateProxy, ITokenProxy, IQueryInterface, IIdentifierProxy, ITextFormatProxy
    {
        /// <summary>
        /// The view whose rank and detail values back every token; the format option and formatter
        /// are handed back unchanged.
        /// </summary>
        private readonly IRankflowFlowView _view;
        private readonly IFormatOption _defaultFormat;
        private readonly IStringFormatting _stringFormatting;


        public _RankflowTokenProxy(IRankflowFlowView view, IFormatOption defaultFormat, IStringFormatting stringFormatting)
        {
            _view = view;
            _defaultFormat = defaultFormat;
            _stringFormatting = stringFormatting;
        }

        /// <summary>
        /// The index argument is not used, and any section other than "$" yields null.
        /// </summary>
        public IValue getTokenValue(string section, string address, double? index)
        {
            switch (section)
            {
                case "$":
                    return getBuildInTokenValue(address);
                default:
                    return null;
            }
        }

        private IValue getBuildInTokenValue(string address)
        {
            switch (address)
            {
                case "Value":
                    {
                        return new _DataValueInfo((double)_view._getRankValue(), _stringFormatting);
                    }
                case "Key":
                    {
                        // Key needs both a detail value and a non-null key; if either is missing
                        // the result is null.
                        var detailValue = _view._getDetailValue();
                        if (detailValue != null)
                        {
                            var key = detailValue._key();
                            if (key != null)
                            {
                                return new _DataValueInfo(key, _stringFormatting);
                            }
                        }
                        return null;
                    }
                case "Field":
                    {
                        var detailValue = _view._getDetailValue();
                        if (detailValue != null)
                        {
                            // Field needs the detail value's definition and a non-null label on
                            // its data field definition. For example, a detail value with no
                            // definition gives null.
                            if (detailValue._definition() != null)
                            {
                                var field = detailValue._definition()._dataFieldDefinition._label;
                                if (field != null)
                                {
                                    return new _DataValueInfo(field, _stringFormatting);
                                }
                            }
                        }
                        return null;
                    }
                default:
                    return null;
            }
        }

        public object getIdentifierValue(string address)
        {
            // Identifier lookups are not answered: every address gives null.
            return null;
        }

        public string _getDefaultFormat(ISyntaxExpression exp)
        {
            // The expression is ignored. The format string comes only from the default format
            // option, or is null when that option or its value is missing.
            if (_defaultFormat != null)
            {
                if (_defaultFormat.value != null)
                {
                    return _defaultFormat.value;
                }
            }
            return null;
        }

        public string _getDefaultFormatType()
        {
            if (_defaultFormat != null)
            {
                // The format type follows the same rule: null when no default format or no type is
                // set.
                if (_defaultFormat.type != null)
                {
                    return _defaultFormat.type;
                }
            }
            return null;
        }

        public IStringFormatting _getStringFormatting()
        {
            return _stringFormatting;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Only these three names return this proxy; any other name returns null.
            switch (name)
            {
                case "templateProxy":
                case "tokenProxy":
                case "identifierProxy":
                    return this;
                default:
                    return null;
            }
        }
    }
}
