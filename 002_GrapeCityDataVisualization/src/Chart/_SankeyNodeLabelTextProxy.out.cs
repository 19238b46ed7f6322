// Copies kept out of the build, moved unchanged from _SankeyNodeLabelTextProxy.cs: the built copies stand in other files.
using System;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Base of the Sankey node tooltip proxies. It holds the node view and the string formatting
    /// and answers identifier and interface lookups. Token lookup is left to each subclass, and
    /// both default format queries give null.
    /// </summary>
    public abstract class _SankeyNodeTooltipTextProxy<TNodeView> : ITemplateProxy where TNodeView : class, ISankeyNodeView
    {
        protected readonly TNodeView _nodeView;
        protected readonly IStringFormatting _stringFormatting;

        public _SankeyNodeTooltipTextProxy(TNodeView nodeView, IStringFormatting stringFormatting)
        {
            _nodeView = nodeView;
            // When no formatting is given, one is built from the default formatting builders using
            // the plugin collection of the node's Sankey plot definition. This path reads through
            // the node view, so that view must be non-null here.
            _stringFormatting = stringFormatting != null ? stringFormatting : _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, nodeView._getSankeyPlotView()._getPlotDefinition()._pluginCollection);
        }

        public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
        {
            return null;
        }

        public string _getDefaultFormatType()
        {
            return null;
        }

        public abstract IValue getTokenValue(string token, string path, double? index);

        public IStringFormatting _getStringFormatting()
        {
            return _stringFormatting;
        }

        public Object getIdentifierValue(string identifier)
        {
            // The target identifier returns the node view itself.
            if (identifier == TextConstants._target)
            {
                return _nodeView;
            }
            else if (identifier.Length > TextConstants._node.Length)
            {
                // An identifier longer than the node prefix and starting with it is treated as a
                // path on the node. The text after the prefix is bound and read from the node
                // view. An identifier equal to the prefix alone gives null.
                if (StringExtension.substring(identifier, 0, TextConstants._node.Length) == TextConstants._node)
                {
                    if (_nodeView != null)
                    {
                        var binding = new _AnyValueBinding(StringExtension.substring(identifier, TextConstants._node.Length));
                        return binding._getValue(_nodeView);
                    }
                }
            }

            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // The proxy answers for the text-value, text-format and string-formatter interfaces
            // with itself; any other name gives null.
            if (name == TextConstants._getTextValue || name == TextConstants._getTextFormat || name == TextConstants._stringFormatter)
            {
                return this;
            }

            return null;
        }
    }
}
