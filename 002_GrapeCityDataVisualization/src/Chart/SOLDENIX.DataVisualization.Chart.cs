/*
 * Resolves label tokens and format strings for one chart point view by placing point-specific
 * lookups in front of fallback proxies. _PointViewTextFormatProxy uses the point's own format
 * option value and type when set, and otherwise asks a wrapped proxy. _PointViewTokenProxy first
 * matches the token against the aggregate content encodings and asks the wrapped token proxy only
 * when that gives null. _TokenProxyUtility does the matching, checking aliases before encoding
 * names, and _PointViewTokenProxyUtility turns a matched encoding plus a property name into a
 * value. Further helpers read properties from the color, shape and size legend encodings of the
 * point's plot definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;

    /// <summary>
    /// Wraps another ITextFormatProxy so that a point-level format option overrides the defaults,
    /// one field at a time.
    /// </summary>
    public class _PointViewTextFormatProxy : ITextFormatProxy, IQueryInterface
    {
        /// <summary>
        /// May be null, in which case every lookup falls through to _textFormatProxy.
        /// </summary>
        private readonly Options.IFormatOption _format;

        /// <summary>
        /// Fallback proxy. Calls on it are not guarded, so it must be non-null whenever _format or
        /// the field being asked for is null.
        /// </summary>
        private readonly ITextFormatProxy _textFormatProxy;

        public _PointViewTextFormatProxy(GrapeCity.DataVisualization.Options.IFormatOption format, ITextFormatProxy textFormatProxy)
        {
            _format = format;
            _textFormatProxy = textFormatProxy;
        }

        /// <summary>
        /// Value and type are resolved independently. A format with a value but no type returns its
        /// own value here, while _getDefaultFormatType still comes from the wrapped proxy. The
        /// syntax expression is used only by the fallback.
        /// </summary>
        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {
            if (_format != null && _format.value != null)
            {
                return _format.value;
            }
            return _textFormatProxy._getDefaultFormat(syntaxExpression);
        }

        public string _getDefaultFormatType()
        {
            if (_format != null && _format.type != null)
            {
                return _format.type;
            }
            return _textFormatProxy._getDefaultFormatType();
        }

        /// <summary>
        /// String formatting is never overridden at point level and always comes from the wrapped
        /// proxy.
        /// </summary>
        public IStringFormatting _getStringFormatting()
        {
            return _textFormatProxy._getStringFormatting();
        }
        /// <summary>
        /// Only the exact name "ITextFormatProxy" returns this instance. Any other name returns
        /// null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "ITextFormatProxy")
            {
                return this;
            }
            return null;
        }
    }

    /// <summary>
    /// Token proxy that answers tokens from the point's aggregate content encodings before it
    /// defers to the wrapped proxy.
    /// </summary>
    public class _PointViewTokenProxy : ITokenProxy, IQueryInterface
    {
        private readonly IPointView _pointView;

        private readonly IStringFormatting _stringFormatting;

        /// Object of type 'AggregateContentEncodingDefinition'.
        private readonly List<IAggregateContentEncodingDefinition> _contentEncodingDefinitions;

        /// <summary>
        /// Consulted whenever the point-view lookup returns null.
        /// </summary>
        private readonly ITokenProxy _tokenProxy;

        /// <param name="contentEncodingDefinitions">AggregateContentEncodingDefinition</param>
        public _PointViewTokenProxy(IPointView pointView, List<IAggregateContentEncodingDefinition> contentEncodingDefinitions, IStringFormatting stringFormatting, ITokenProxy tokenProxy)
        {
            _pointView = pointView;
            _stringFormatting = stringFormatting;
            _contentEncodingDefinitions = contentEncodingDefinitions;
            _tokenProxy = tokenProxy;
        }

        /// <summary>
        /// path names the property being asked for, such as "FieldName", "value" or "Aggregate". A
        /// token that matches an encoding still falls through to _tokenProxy if the property is
        /// unknown or its value is null. index is passed only to the fallback.
        /// </summary>
        public IValue getTokenValue(string token, string path, double? index)
        {
            IValue value1 = _PointViewTokenProxyUtility._getTokenProperty(token, _pointView, _contentEncodingDefinitions, _stringFormatting, path);
            if (value1 != null)
            {
                return value1;
            }
            return _tokenProxy.getTokenValue(token, path, index);
        }
        /// <summary>
        /// Only the exact name "ITokenProxy" returns this instance. Any other name returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "ITokenProxy")
            {
                return this;
            }
            return null;
        }
    }

    public class _PointViewIdentifierProxyUtility
    {
        /// <summary>
        /// identifier must not be null. "PointView" returns the point view itself. A name like
        /// "PointView.Foo" has the prefix stripped, and the rest ("Foo") is read from the point
        /// view through _AnyValueBinding. The length check needs at least one character after the
        /// dot, so "PointView." alone returns null.
        /// </summary>
        public static object getIdentifierValue(IPointView pointView, string identifier)
        {
            if (identifier == "PointView")
            {
                return pointView;
            }
            else if (identifier.Length > "PointView.".Length && identifier.substring(0, "PointView.".Length) == "PointView.")
            {
                // A prefixed path on a null point view returns null instead of being evaluated.
                if (pointView != null)
                {
                    var binding = new _AnyValueBinding(identifier.substring("PointView.".Length));
                    return binding._getValue(pointView);
                }
            }
            return null;
        }
    }

    public class _PointViewTokenProxyUtility
    {
        /// <summary>
        /// Returns null when no encoding matches the token. Otherwise it reads tokenProperty from
        /// the matched encoding.
        /// </summary>
        public static IValue _getTokenProperty(string token, IPointView pointView, List<IAggregateContentEncodingDefinition> contentEncodingDefinitions, IStringFormatting stringFormatting, string tokenProperty)
        {
            IAggregateContentEncodingDefinition contentEncodingDefinition = _TokenProxyUtility._getTokenContentEncodingDefinition(token, contentEncodingDefinitions);
            if (contentEncodingDefinition != null)
            {
                return _PointViewTokenProxyUtility._getAggregateTokenValue(pointView, contentEncodingDefinition, stringFormatting, tokenProperty);
            }
            return null;
        }

        /// <summary>
        /// Reads the color encoding of the point's plot definition. A field legend counts only when
        /// its visual type is itemized, while number and bin legends are accepted whatever their
        /// visual type. If the field-legend test fails, the number and bin tests are still tried.
        /// Any other encoding kind returns null.
        /// </summary>
        public static IValue _getColorFieldProperty(IPointView pointView, IStringFormatting stringFormatting, string tokenProperty)
        {
            var encodingDefinition = pointView._getPlotView()._getDefinition()._getEncodingsDefinition()._getColorEncodingDefinition();
            if (encodingDefinition is IAggregateFieldEncodingLegendDefinition && encodingDefinition._getVisualType() == _LegendVisualType.Itemized)
            {
                var aggregateFieldEncodingLegendDefinition = encodingDefinition as IAggregateFieldEncodingLegendDefinition;
                switch (tokenProperty)
                {
                    case "Color":
                        {
                            // "Color" returns the point's legend color and does not go through the
                            // aggregate lookup. A null legend color gives null.
                            IColor pointViewColor = pointView._getLegendColor();
                            if (pointViewColor != null)
                            {
                                return new _ColorValueInfo(pointViewColor);
                            }
                            return null;
                        }
                    default:
                        // Any other property is read from the legend's aggregate field encoding,
                        // so "FieldName", "value" and "Aggregate" behave as in
                        // _getAggregateTokenValue.
                        return _PointViewTokenProxyUtility._getAggregateTokenValue(pointView, aggregateFieldEncodingLegendDefinition._getAggregateFieldLegendEncodingDefinition(), stringFormatting, tokenProperty);
                }
            }
            else if (encodingDefinition is IAggregateNumberFieldEncodingLegendDefinition)
            {
                var aggregateNumberFieldEncodingLegendDefinition = encodingDefinition as IAggregateNumberFieldEncodingLegendDefinition;
                switch (tokenProperty)
                {
                    case "Color":
                        {
                            IColor pointViewColor = pointView._getLegendColor();
                            if (pointViewColor != null)
                            {
                                return new _ColorValueInfo(pointViewColor);
                            }
                            return null;
                        }
                    default:
                        return _PointViewTokenProxyUtility._getAggregateTokenValue(pointView, aggregateNumberFieldEncodingLegendDefinition._getAggregateFieldLegendEncodingDefinition(), stringFormatting, tokenProperty);
                }
            }
            else if (encodingDefinition is IAggregateBinFieldEncodingLegendDefinition)
            {
                var aggregateBinFieldEncodingLegendDefinition = encodingDefinition as IAggregateBinFieldEncodingLegendDefinition;
                switch (tokenProperty)
                {
                    case "Color":
                        {
                            IColor pointViewColor = pointView._getLegendColor();
                            if (pointViewColor != null)
                            {
                                return new _ColorValueInfo(pointViewColor);
                            }
                            return null;
                        }
                    default:
                        return _PointViewTokenProxyUtility._getAggregateTokenValue(pointView, aggregateBinFieldEncodingLegendDefinition._getAggregateFieldLegendEncodingDefinition(), stringFormatting, tokenProperty);
                }
            }
            return null;
        }

        /// <summary>
        /// Shape resolves only from an itemized aggregate field legend. There is no "Color" special
        /// case here, so "Color" falls to _getAggregateTokenValue and returns null.
        /// </summary>
        public static IValue _getShapeFieldProperty(IPointView pointView, IStringFormatting stringFormatting, string tokenProperty)
        {
            var encodingDefinition = pointView._getPlotView()._getDefinition()._getEncodingsDefinition()._getShapeEncodingDefinition();
            if (encodingDefinition is IAggregateFieldEncodingLegendDefinition)
            {
                var aggregateFieldEncodingLegendDefinition = encodingDefinition as IAggregateFieldEncodingLegendDefinition;
                if (encodingDefinition._getVisualType() == _LegendVisualType.Itemized)
                {
                    return _PointViewTokenProxyUtility._getAggregateTokenValue(pointView, aggregateFieldEncodingLegendDefinition._getAggregateFieldLegendEncodingDefinition(), stringFormatting, tokenProperty);
                }
            }
            return null;
        }

        /// <summary>
        /// Size resolves only from an itemized aggregate number field legend. Other legend kinds or
        /// visual types return null.
        /// </summary>
        public static IValue _getSizeFieldProperty(IPointView pointView, IStringFormatting stringFormatting, string tokenProperty)
        {
            var encodingDefinition = pointView._getPlotView()._getDefinition()._getEncodingsDefinition()._getSizeEncodingDefinition();
            if (encodingDefinition is IAggregateNumberFieldEncodingLegendDefinition)
            {
                var aggregateNumberFieldEncodingLegendDefinition = encodingDefinition as IAggregateNumberFieldEncodingLegendDefinition;
                if (encodingDefinition._getVisualType() == _LegendVisualType.Itemized)
                {
                    return _PointViewTokenProxyUtility._getAggregateTokenValue(pointView, aggregateNumberFieldEncodingLegendDefinition._getAggregateFieldLegendEncodingDefinition(), stringFormatting, tokenProperty);
                }
            }
            return null;
        }

        /// <summary>
        /// Property names are case-sensitive. "FieldName" gives the field definition's label,
        /// lowercase "value" gives the point's aggregated value, and "Aggregate" gives the
        /// aggregate's name. Any other name returns null. Results are wrapped in _DataValueInfo
        /// together with stringFormatting so they can be formatted later.
        /// </summary>
        public static IValue _getAggregateTokenValue(IPointView pointView, IAggregateFieldEncodingDefinition aggregateFieldEncodingDefinition, IStringFormatting stringFormatting, string tokenProperty)
        {
            switch (tokenProperty)
            {
                case "FieldName":
                    {
                        string fieldName = aggregateFieldEncodingDefinition._getFieldDefinition()._label;
                        if (fieldName != null)
                        {
                            // The label string is turned into a DataValueType by an explicit
                            // conversion.
                            return new _DataValueInfo((DataValueType)fieldName, stringFormatting);
                        }
                        return null;
                    }
                case "value":
                    {
                        // The result depends on both the field and the aggregate of the encoding,
                        // so two encodings of one field with different aggregates give different
                        // values.
                        DataValueType value = pointView._getAggregateValue(aggregateFieldEncodingDefinition._getFieldDefinition(), aggregateFieldEncodingDefinition._aggregate);
                        if (value != null)
                        {
                            return new _DataValueInfo(value, stringFormatting);
                        }
                        return null;
                    }
                case "Aggregate":
                    {
                        // A null name from _EnumUtility gives null, so the caller falls back.
                        string aggregateName = _EnumUtility._toStringFromAggregate(aggregateFieldEncodingDefinition._aggregate);
                        if (aggregateName != null)
                        {
                            return new _DataValueInfo((DataValueType)aggregateName, stringFormatting);
                        }
                        return null;
                    }
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Shared lookup that maps a token to one of the point's content encodings.
    /// </summary>
    public class _TokenProxyUtility
    {
        /// <param name="contentEncodingDefinitions">AggregateContentEncodingDefinition[]</param>
        public static IAggregateContentEncodingDefinition _getTokenContentEncodingDefinition(string token, List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            // The search runs in two passes, so an alias anywhere in the list wins over an
            // encoding name. For example, with B (encoding name "Sales") listed before A (alias
            // "Sales"), the token "Sales" returns A. Within each pass the first match wins. The
            // list must not be null.
            foreach (var contentEncodingDefinition in contentEncodingDefinitions)
            {
                if (contentEncodingDefinition._getAlias() == token)
                {
                    return contentEncodingDefinition;
                }
            }

            // Second pass, comparing against the encoding name of each definition's data field.
            foreach (var contentEncodingDefinition in contentEncodingDefinitions)
            {
                if (contentEncodingDefinition._getFieldDefinition()._getDataField()._getEncodingName() == token)
                {
                    return contentEncodingDefinition;
                }
            }

            // Returning null here is what makes _PointViewTokenProxy defer to its fallback proxy.
            return null;
        }
    }
}
