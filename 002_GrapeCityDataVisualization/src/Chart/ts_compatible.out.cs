// Copies kept out of the build, moved unchanged from ts_compatible.cs: the built copies stand in other files.
using System.Collections.Generic;

using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Works out text formats, token values and identifier values for a single point view, and
    /// falls back to a wrapped general proxy when the point has nothing of its own.
    /// _PointViewTextFormatProxy uses the format option's value and type before it asks the wrapped
    /// proxy. _PointViewTokenProxy finds the point's aggregate content encoding for a token, first
    /// by alias and then by field name, and reads the label, aggregated value or aggregate name
    /// that the path asks for. The utility classes apply the same lookup to the plot's color, shape
    /// and size encodings. A lazily created shared collection returns the first point space policy
    /// that a plugin builder produces, and a small base class raises one property change callback.
    /// </summary>
    public class _PointViewTextFormatProxy : ITextFormatProxy, IQueryInterface
    {
        /// <summary>
        /// May be null, in which case every format query goes to _textFormatProxy.
        /// </summary>
        private readonly Options.IFormatOption _format;
        /// <summary>
        /// Used without a null check whenever _format or the matching member of _format is null, so
        /// it must be set in that case.
        /// </summary>
        private readonly ITextFormatProxy _textFormatProxy;

        public _PointViewTextFormatProxy(Options.IFormatOption format, ITextFormatProxy textFormatProxy)
        {
            _format = format;
            _textFormatProxy = textFormatProxy;
        }
        /// <summary>
        /// The option's value wins only when both the option and its value are non-null. For
        /// example, a value of "0.00" is returned directly, and syntaxExpression then reaches only
        /// the fallback.
        /// </summary>
        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {
            return _format != null && _format.value != null ? _format.value : _textFormatProxy._getDefaultFormat(syntaxExpression);
        }
        /// <summary>
        /// Follows the same fallback rule as _getDefaultFormat, applied to the format type.
        /// </summary>
        public string _getDefaultFormatType()
        {
            return _format != null && _format.type != null ? _format.type : _textFormatProxy._getDefaultFormatType();
        }
        /// <summary>
        /// Never overridden here; string formatting always comes from the wrapped proxy.
        /// </summary>
        public IStringFormatting _getStringFormatting() { return _textFormatProxy._getStringFormatting(); }
        /// <summary>
        /// Answers only to its own class name. Any other name gives null and is not passed on to
        /// the wrapped proxy.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            return name == nameof(_PointViewTextFormatProxy) ? this : null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public class _PointViewTokenProxy : ITokenProxy, IQueryInterface
    {
        private readonly IPointView _pointView;
        private readonly IStringFormatting _stringFormatting;
        private readonly List<IAggregateContentEncodingDefinition> _contentEncodingDefinitions;
        private readonly ITokenProxy _tokenProxy;

        public _PointViewTokenProxy(IPointView pointView, List<IAggregateContentEncodingDefinition> contentEncodingDefinitions, IStringFormatting stringFormatting, ITokenProxy tokenProxy)
        {
            _pointView = pointView;
            _contentEncodingDefinitions = contentEncodingDefinitions;
            _stringFormatting = stringFormatting;
            _tokenProxy = tokenProxy;
        }

        /// <summary>
        /// The point's own encodings are tried first, with path as the property name ("label",
        /// "value" or "aggregate"). Only a null result reaches the wrapped proxy, which is the only
        /// one that gets index. A token that matches no encoding, or any other path, therefore
        /// falls through.
        /// </summary>
        public IValue getTokenValue(string token, string path, double? index)
        {
            return _PointViewTokenProxyUtility._getTokenProperty(token, _pointView, _contentEncodingDefinitions, _stringFormatting, path) ?? _tokenProxy.getTokenValue(token, path, index);
        }

        public IQueryInterface queryInterface(string name)
        {
            // As with the text format proxy, only its own class name is recognised.
            return name == nameof(_PointViewTokenProxy) ? this : null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public class _PointViewIdentifierProxyUtility
    {
        /// <summary>
        /// "$" alone returns the point view itself, even when that is null. "$name" reads the rest
        /// of the identifier through _AnyValueBinding, so "$x" binds "x". Identifiers that do not
        /// start with "$" give null.
        /// </summary>
        public static object getIdentifierValue(IPointView pointView, string identifier)
        {
            if (identifier == "$")
            {
                return pointView;
            }
            // The point view is checked last, so "$x" with no point view returns null instead of
            // binding.
            if (identifier.Length > 1 && identifier.substring(0, 1) == "$" && pointView != null)
            {
                var binding = new _AnyValueBinding(identifier.substring(1));
                return binding._getValue(pointView);
            }
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public class _PointViewTokenProxyUtility
    {
        /// <summary>
        /// tokenProperty chooses the property to read. A token with no matching content encoding
        /// gives null.
        /// </summary>
        public static IValue _getTokenProperty(string token, IPointView pointView, List<IAggregateContentEncodingDefinition> contentEncodingDefinitions, IStringFormatting stringFormatting, string tokenProperty)
        {
            var contentEncodingDefinition = _TokenProxyUtility._getTokenContentEncodingDefinition(token, contentEncodingDefinitions);
            return contentEncodingDefinition != null ? _getAggregateTokenValue(pointView, contentEncodingDefinition, stringFormatting, tokenProperty) : null;
        }
        /// <summary>
        /// Picks the color encoding's legend definition. "color" returns the point's legend color,
        /// and any other property goes to _getAggregateTokenValue on that legend's field encoding.
        /// </summary>
        public static IValue _getColorFieldProperty(IPointView pointView, IStringFormatting stringFormatting, string tokenProperty)
        {
            // Assumes the point has a plot view, definition and encodings. A null color encoding
            // fails every type test below and gives null.
            var encodingDefinition = pointView._getPlotView()._getDefinition()._getEncodingsDefinition()._getColorEncodingDefinition();
            // Only plain field legends must have the Visual type. A field legend that is not
            // Visual moves on to the next tests.
            if (encodingDefinition is IAggregateFieldEncodingLegendDefinition aggregateFieldEncodingLegendDefinition && encodingDefinition._getVisualType() == EncodingVisualType.Visual)
            {
                if (tokenProperty == "color")
                {
                    var color = pointView._getLegendColor();
                    return color != null ? new _ColorValueInfo(color) : null;
                }
                return _getAggregateTokenValue(pointView, aggregateFieldEncodingLegendDefinition._getAggregateFieldLegendEncodingDefinition(), stringFormatting, tokenProperty);
            }
            // Also reached by number legends whose visual type is not Visual, because this
            // interface extends IAggregateFieldEncodingLegendDefinition and has no visual-type
            // test here.
            if (encodingDefinition is IAggregateNumberFieldEncodingLegendDefinition aggregateNumberFieldEncodingLegendDefinition)
            {
                if (tokenProperty == "color")
                {
                    var color2 = pointView._getLegendColor();
                    return color2 != null ? new _ColorValueInfo(color2) : null;
                }
                return _getAggregateTokenValue(pointView, aggregateNumberFieldEncodingLegendDefinition._getAggregateFieldLegendEncodingDefinition(), stringFormatting, tokenProperty);
            }
            else if (encodingDefinition is IAggregateBinFieldEncodingLegendDefinition binFieldEncodingLegendDefinition)
            {
                if (tokenProperty == "color")
                {
                    var color3 = pointView._getLegendColor();
                    return color3 != null ? new _ColorValueInfo(color3) : null;
                }
                return _getAggregateTokenValue(pointView, binFieldEncodingLegendDefinition._getAggregateFieldLegendEncodingDefinition(), stringFormatting, tokenProperty);
            }
            return null;
        }
        /// <summary>
        /// Only a Visual field legend is read. There is no "color" case, so "color" gives null
        /// here.
        /// </summary>
        public static IValue _getShapeFieldProperty(IPointView pointView, IStringFormatting stringFormatting, string tokenProperty)
        {
            var encodingDefinition = pointView._getPlotView()._getDefinition()._getEncodingsDefinition()._getShapeEncodingDefinition();
            if (encodingDefinition is IAggregateFieldEncodingLegendDefinition aggregateFieldEncodingLegendDefinition)
            {
                if (encodingDefinition._getVisualType() == EncodingVisualType.Visual)
                {
                    return _getAggregateTokenValue(pointView, aggregateFieldEncodingLegendDefinition._getAggregateFieldLegendEncodingDefinition(), stringFormatting, tokenProperty);
                }
            }
            return null;
        }
        /// <summary>
        /// Only a Visual number field legend is read, and it has no "color" case either.
        /// </summary>
        public static IValue _getSizeFieldProperty(IPointView pointView, IStringFormatting stringFormatting, string tokenProperty)
        {
            var encodingDefinition = pointView._getPlotView()._getDefinition()._getEncodingsDefinition()._getSizeEncodingDefinition();
            if (encodingDefinition is IAggregateNumberFieldEncodingLegendDefinition aggregateNumberFieldEncodingLegendDefinition)
            {
                if (encodingDefinition._getVisualType() == EncodingVisualType.Visual)
                {
                    return _getAggregateTokenValue(pointView, aggregateNumberFieldEncodingLegendDefinition._getAggregateFieldLegendEncodingDefinition(), stringFormatting, tokenProperty);
                }
            }
            return null;
        }
        /// <summary>
        /// Supports exactly three property names, and anything else gives null. Each branch returns
        /// null rather than wrapping a missing label, value or aggregate name.
        /// </summary>
        public static IValue _getAggregateTokenValue(IPointView pointView, IAggregateFieldEncodingDefinition aggregateFieldEncodingDefinition, IStringFormatting stringFormatting, string tokenProperty)
        {
            if (tokenProperty == "label")
            {
                var label = aggregateFieldEncodingDefinition._getFieldDefinition()._label;
                return label != null ? new _DataValueInfo((Options.DataValueType)label, stringFormatting) : null;
            }
            if (tokenProperty == "value")
            {
                // The aggregate value depends on the point, the encoding's data field and its
                // aggregate. The label and aggregate name depend only on the definition.
                var value = pointView._getAggregateValue(aggregateFieldEncodingDefinition._getFieldDefinition()._getDataField(), aggregateFieldEncodingDefinition._aggregate);
                return value != null ? new _DataValueInfo(value, stringFormatting) : null;
            }
            if (tokenProperty == "aggregate")
            {
                var aggregate = _EnumUtility._toStringFromAggregate(aggregateFieldEncodingDefinition._aggregate);
                return aggregate != null ? new _DataValueInfo((Options.DataValueType)aggregate, stringFormatting) : null;
            }
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public class _TokenProxyUtility
    {
        /// <summary>
        /// Makes two passes so that an alias beats a field name wherever it sits in the list. With
        /// [A, field "Sales"] and [B, alias "Sales"], the token "Sales" returns B. Among duplicates
        /// the first in the list wins, and an empty list or no match gives null.
        /// </summary>
        public static IAggregateContentEncodingDefinition _getTokenContentEncodingDefinition(string token, List<IAggregateContentEncodingDefinition> contentEncodingDefinitions)
        {
            foreach (var contentEncodingDefinition in contentEncodingDefinitions)
            {
                if (contentEncodingDefinition._getAlias() == token)
                {
                    return contentEncodingDefinition;
                }
            }
            foreach (var contentEncodingDefinition in contentEncodingDefinitions)
            {
                if (contentEncodingDefinition._getFieldDefinition()._getFieldName() == token)
                {
                    return contentEncodingDefinition;
                }
            }
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInPointSpacePolicyBuilderCollection : _BuildInObjectCollection<IPointSpacePolicyBuilder>
    {
        /// <summary>
        /// The plugin type that this collection passes to its base.
        /// </summary>
        public const string _pluginType = "PointSpacePolicy";
        private static _BuildInPointSpacePolicyBuilderCollection _instance;

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls create only
        /// one instance. That instance starts with an empty list of built-in builders.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInPointSpacePolicyBuilderCollection _buildInPointSpacePolicyBuilders()
        {
            if (_instance == null)
            {
                _instance = new _BuildInPointSpacePolicyBuilderCollection(new List<IPointSpacePolicyBuilder>(), _pluginType);
            }
            return _instance;
        }
        public _BuildInPointSpacePolicyBuilderCollection(List<IPointSpacePolicyBuilder> objects, string type) : base(objects, type)
        {
        }

        protected override IPointSpacePolicyBuilder _convert(IPlugin plugin)
        {
            // A plugin that is not a point space policy builder becomes null.
            return plugin is IPointSpacePolicyBuilder ? plugin as IPointSpacePolicyBuilder : null;
        }
        /// <summary>
        /// Builders are tried in the order _objects returns them, and each gets its own option. The
        /// first non-null policy is returned, and null is returned when every builder declines.
        /// </summary>
        public IPointSpacePolicy _pointSpacePolicy(IPlotView plotView, List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            foreach (var objectInfo in _objects(pluginOptions, pluginCollection))
            {
                var pointSpacePolicy = objectInfo.item._buildPointSpacePolicy(plotView, objectInfo.option);
                if (pointSpacePolicy != null)
                {
                    return pointSpacePolicy;
                }
            }
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    public class _NotifyPropertyChange : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds a single handler. The set-only property replaces any earlier handler instead of
        /// adding to it.
        /// </summary>
        private _PropertyChangedEventHandler _propertyChanged;

        public _PropertyChangedEventHandler propertyChanged { set { _propertyChanged = value; } }
        /// <summary>
        /// Does nothing when no handler is set, and passes this object as the sender.
        /// </summary>
        public virtual void _onPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, propertyName);
            }
        }
    }
}
