/*
 * Resolves the tokens and identifiers that Sankey node label and tooltip text templates refer to,
 * handing back values drawn from a node view. A text renderer asks each proxy through
 * queryInterface for a capability, then calls getTokenValue or getIdentifierValue for each
 * placeholder it meets. Each value returned is wrapped in a _DataValueInfo with the proxy's string
 * formatting, so formatting is applied later by the consumer. The label proxy handles a node's own
 * value and weight, plus paths into the node object. The two tooltip proxies also reach into the
 * node's incoming and outgoing flows by index.
 */
using System;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Template proxy for node labels; the format strings it reports come from the label's text
    /// option, not from the node.
    /// </summary>
    public class _SankeyNodeLabelTextProxy : ITemplateProxy
    {
        private readonly ISankeyNodeView _context;
        private readonly IStringFormatting _stringFormatting;
        private readonly IPlotConfigTextOption _textOption;

        public _SankeyNodeLabelTextProxy(ISankeyNodeView context, IPlotConfigTextOption textOption, IStringFormatting stringFormatting)
        {
            _context = context;
            _textOption = textOption;
            // With no formatting supplied, a default one is built from the plot definition's
            // plugin collection, so _stringFormatting is never left null by this constructor.
            _stringFormatting = stringFormatting != null ? stringFormatting : _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, context._getSankeyPlotView()._getPlotDefinition()._pluginCollection);
        }

        /// <summary>
        /// The expression argument is not consulted; the result is the option's format value, or
        /// null when either the format or its value is unset.
        /// </summary>
        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {
            if (_textOption.format != null)
            {
                if (_textOption.format.value != null)
                {
                    return _textOption.format.value;
                }
            }

            return null;
        }

        public string _getDefaultFormatType()
        {
            if (_textOption.format != null)
            {
                if (_textOption.format.type != null)
                {
                    return _textOption.format.type;
                }
            }
            return null;
        }

        public IStringFormatting _getStringFormatting()
        {
            return _stringFormatting;
        }

        /// <summary>
        /// A null or unrecognised token gives null, and the path and index arguments are not used
        /// by this proxy.
        /// </summary>
        public IValue getTokenValue(string token, string path, double? index)
        {
            if (token == null)
            {
                return null;
            }

            if (token == TextConstants._token)
            {
                return new _DataValueInfo(_context._value, _stringFormatting);
            }

            if (token == TextConstants._thickTokenTag)
            {
                // The node weight is cast straight to DataValueType here, while the tooltip
                // proxies convert it with _toDataValueTypeOrNull.
                return new _DataValueInfo((DataValueType)_context._weight(), _stringFormatting);
            }

            return null;
        }

        /// <summary>
        /// Answers _target with the node view itself; an identifier that starts with _node and is
        /// longer than it is read as a property path on the node.
        /// </summary>
        public Object getIdentifierValue(string identifier)
        {
            if (identifier == TextConstants._target)
            {
                return _context;
            }
            else if (identifier.Length > TextConstants._node.Length)
            {
                if (StringExtension.substring(identifier, 0, TextConstants._node.Length) == TextConstants._node)
                {
                    if (_context != null)
                    {
                        // The text after the prefix becomes the binding path, so an identifier of
                        // _node followed by "name" binds "name" against the node view.
                        var binding = new _AnyValueBinding(StringExtension.substring(identifier, TextConstants._node.Length));
                        return binding._getValue(_context);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Exposes this single object for text value, text format and string formatter requests;
        /// any other capability name gives null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == TextConstants._getTextValue || name == TextConstants._getTextFormat || name == TextConstants._stringFormatter)
            {
                return this;
            }

            return null;
        }
    }

    /// <summary>
    /// Tooltip proxy for radial Sankey nodes; besides value and weight it resolves fields of one
    /// incoming or outgoing flow, chosen by index.
    /// </summary>
    public class _SankeyRadialNodeTooltipTextProxy : _SankeyNodeTooltipTextProxy<ISankeyRadialNodeView>
    {
        public _SankeyRadialNodeTooltipTextProxy(ISankeyRadialNodeView nodeView, IStringFormatting stringFormatting) : base(nodeView, stringFormatting)
        {
        }

        public override IValue getTokenValue(string token, string path, double? index)
        {
            if (token == null)
            {
                return null;
            }

            if (token == TextConstants._token)
            {
                return new _DataValueInfo(_nodeView._value, _stringFormatting);
            }

            if (token == TextConstants._thickTokenTag)
            {
                return new _DataValueInfo(_DataValueTypeUtility._toDataValueTypeOrNull(_nodeView._weight()), _stringFormatting);
            }

            // Flow lookups need an index; without one an incomes or outcomes token falls through
            // to null.
            if (token == TextConstants._incomes)
            {
                if (index != null)
                {
                    // A fractional index is truncated, so 1.9 selects flow 1.
                    var i = (int)(double)index.Value;
                    return _getTokenValue(ArrayExtension.get(_nodeView._incomes, i), path, true, _stringFormatting);
                }
            }

            if (token == TextConstants._outcomes)
            {
                if (index != null)
                {
                    var i = (int)(double)index.Value;
                    return _getTokenValue(ArrayExtension.get(_nodeView._outcomes, i), path, false, _stringFormatting);
                }
            }

            return null;
        }

        /// <summary>
        /// The path argument of getTokenValue arrives here as token, naming which field of the
        /// selected flow to return.
        /// </summary>
        IValue _getTokenValue(ISankeyRadialFlowView view, string token, bool isIncomes, IStringFormatting stringFormatting)
        {
            if (view != null)
            {
                if (token == TextConstants._source)
                {
                    // _source means the node at the far end of the flow: the source of an incoming
                    // flow, or the target of an outgoing one.
                    return new _DataValueInfo(isIncomes ? view._source._value : view._target._value, stringFormatting);
                }
                else if (token == TextConstants._thickTokenTag)
                {
                    return new _DataValueInfo((DataValueType)view._weight, stringFormatting);
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Same token scheme as the radial tooltip proxy, applied to the flows of an XY Sankey node.
    /// </summary>
    public class _SankeyXyNodeTooltipTextProxy : _SankeyNodeTooltipTextProxy<ISankeyXyNodeView>
    {
        public _SankeyXyNodeTooltipTextProxy(ISankeyXyNodeView nodeView, IStringFormatting stringFormatting) : base(nodeView, stringFormatting)
        {
        }

        public override IValue getTokenValue(string token, string path, double? index)
        {
            if (token == null)
            {
                return null;
            }

            if (token == TextConstants._token)
            {
                return new _DataValueInfo(_nodeView._value, _stringFormatting);
            }

            if (token == TextConstants._thickTokenTag)
            {
                return new _DataValueInfo(_DataValueTypeUtility._toDataValueTypeOrNull(_nodeView._weight()), _stringFormatting);
            }

            if (token == TextConstants._incomes)
            {
                if (index != null)
                {
                    // The index is truncated to an int before the flow is fetched, e.g. 0.5
                    // becomes 0.
                    var i = (int)(double)index.Value;
                    return _getTokenValue(ArrayExtension.get(_nodeView._incomes, i), path, true, _stringFormatting);
                }
            }

            if (token == TextConstants._outcomes)
            {
                if (index != null)
                {
                    var i = (int)(double)index.Value;
                    return _getTokenValue(ArrayExtension.get(_nodeView._outcomes, i), path, false, _stringFormatting);
                }
            }

            return null;
        }

        IValue _getTokenValue(ISankeyXyFlowView view, string token, bool isIncomes, IStringFormatting stringFormatting)
        {
            if (view != null)
            {
                if (token == TextConstants._source)
                {
                    // For an outgoing flow the far end is the target; when that is null the value
                    // is null rather than the source's.
                    DataValueType value = !isIncomes ? (view._target != null ? view._target._value : null) : view._source._value;
                    return new _DataValueInfo(value, stringFormatting);
                }
                else if (token == TextConstants._thickTokenTag)
                {
                    return new _DataValueInfo((DataValueType)view._weight, stringFormatting);
                }
            }

            return null;
        }
    }
}
