/*
 * Builds the label text for one sankey node. The template comes from the text option, with
 * "$title" used when the option has no template of its own. The default syntax engine evaluates
 * the template against a proxy of the node, with the plot's plugin options and plugin collection.
 * The result is split on "<br/>" markers, each piece is reduced to its parsed string values, and
 * the pieces are rejoined with newlines.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _SankeyNodeLabelTextBuilder : ISankeyNodeLabelTextBuilder
    {
        public string _buildNodeLabelText(ISankeyNodeView nodeView, GrapeCity.DataVisualization.Options.IPlotConfigTextOption textOption)
        {
            ISankeyPlotView plotView = nodeView._getSankeyPlotView();

            string template = this.buildTemplate(textOption);

            // A null text option yields a null template, and an explicitly empty template lands
            // here too, so either case means the node gets no label.
            if (template == null || template == "")
                return null;

            _TemplateSyntaxEngine defaultSyntaxEngine = _TemplateSyntaxEngine._defaultSyntaxEngine();
            ITemplateSyntaxExpression expression = defaultSyntaxEngine.parse(template);

            _SankeyNodeLabelTextProxy proxy = new _SankeyNodeLabelTextProxy(nodeView, textOption, null);
            List<GrapeCity.DataVisualization.Options.IConfigPluginOption> plugins = plotView._getPlotDefinition()._plotConfigOption.plugins;
            PluginCollection pluginCollection = plotView._getPlotDefinition()._pluginCollection;

            string text = defaultSyntaxEngine.evaluate(expression, proxy, plugins, pluginCollection);

            List<string> textLines = convertToTextLines(text);
            // When evaluation gives null, convertToTextLines returns an empty list, and this check
            // turns that into a null label.
            if (textLines != null && textLines.Count > 0)
            {
                return textLines.join("\n");
            }

            return null;
        }

        private string buildTemplate(GrapeCity.DataVisualization.Options.IPlotConfigTextOption textOption)
        {
            if (textOption != null)
            {
                // An explicit template, even an empty one, wins over the default; only a null
                // template falls back to "$title".
                if (textOption.template != null)
                    return textOption.template;

                return this.defaultTemplate();
            }

            return null;
        }

        private string defaultTemplate()
        {
            return "$title";
        }

        private List<string> convertToTextLines(string str)
        {
            List<string> lines = new List<string>();
            
            if(str != null)
            {
                lines = str.split("<br/>");

                for (int i = 0; i < lines.Count; i++)
                {
                    // Each segment is rebuilt from the value of every string object that _parse
                    // produces for it, and the result replaces the segment in place.
                    List<IStringObject> strings = _StringObject._parse(lines.get(i));

                    string strTemp = "";

                    foreach (IStringObject so in strings)
                    {
                        strTemp += so.value;
                    }

                    lines.set(i, strTemp);
                }
            }
            
            return lines;
        }
    }
}
