/*
 * Checks that calculated values drive what the chart paints. A calculate transform's computed
 * field sets bar heights, and point, overlay-item and sankey flow rules restyle or rewrite only
 * the elements whose condition holds. Each chart is painted to SVG with a small formula engine
 * registered as a plugin, and the assertions read rect, text and path elements from the resulting
 * document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using Xunit;
using static Painting;

public class CalculationTests
{
    // The caller's formula engine: "a OP n" with the field a read through the proxy.
    private class Engine : ICalculationEngineBuilder, ICalculationEngine, IPlugin
    {
        private ICalculationEngineProxy _proxy;
        public string name => "test";
        public string type => _BuildInCalculationEngineBuilderCollection._pluginType;
        public double priority => 0;
        public IQueryInterface queryInterface(string name) => this;
        /// <summary>
        /// Each call returns a new engine holding the given proxy; the instance registered in Paint
        /// has no proxy of its own.
        /// </summary>
        public ICalculationEngine buildCalculationEngine(string type, ICalculationEngineProxy proxy) => new Engine { _proxy = proxy };

        /// <summary>
        /// Expects three space-separated tokens. The first is looked up through the proxy, with a
        /// DataValueType unwrapped to its Value, and the third is parsed with the invariant
        /// culture. "*" returns the product; any other operator returns whether the field is
        /// greater than the number, so sales 20 against 15 gives true.
        /// </summary>
        public object evaluate(string name, string expression)
        {
            var parts = expression.Split(' ');
            var v = _proxy.getIdentityValue(parts[0]);
            var a = Convert.ToDouble(v is DataValueType d ? d.Value : v);
            var b = double.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture);
            return parts[1] == "*" ? a * b : (object)(a > b);
        }
    }

    private static XElement Paint(string json)
    {
        var plugins = new PluginCollection();
        plugins.register(new Engine());
        return Painting.Paint(json, plugins).engine.Document;
    }

    private static List<XElement> Bars(XElement svg)
    {
        // Takes the rect elements directly inside the one group whose class is PlotView, in
        // document order; Single throws unless exactly one such group exists.
        return svg.Descendants(Svg + "g").Single(g => (string)g.Attribute("class") == "PlotView").Elements(Svg + "rect").ToList();
    }

    [Fact]
    public void CalculateTransformGivesTheBarsTheComputedField()
    {
        var svg = Paint(@"{
            'data': [{ 'name': 'd', 'values': [ { 'm': 'Jan', 'sales': 10 }, { 'm': 'Feb', 'sales': 20 }, { 'm': 'Mar', 'sales': 15 } ] }],
            'transform': [{ 'type': 'calculate', 'calculate': '=%.sales * 3', 'outputAs': 'b' }],
            'plots': [{ 'type': 'bar', 'data': 'd', 'encodings': { 'values': [{ 'field': 'b' }], 'category': { 'field': 'm' } } }]
        }");
        var heights = Bars(svg).Select(r => Number(r, "height")).ToList();
        // Heights are compared as ratios to the first bar so the scale does not matter: sales
        // times 3 gives 30, 60 and 45, that is 1, 2 and 1.5.
        Assert.Equal(new[] { 1.0, 2.0, 1.5 }, heights.Select(h => Math.Round(h / heights[0], 4)));
    }

    [Fact]
    public void PointRuleFillsOnlyThePointsAboveTheLimit()
    {
        var svg = Paint(@"{
            'data': [{ 'name': 'd', 'values': [ { 'm': 'Jan', 'sales': 10 }, { 'm': 'Feb', 'sales': 20 }, { 'm': 'Mar', 'sales': 15 }, { 'm': 'Apr', 'sales': 30 } ] }],
            'plots': [{ 'type': 'bar', 'data': 'd', 'encodings': { 'values': [{ 'field': 'sales' }], 'category': { 'field': 'm' } },
                'config': { 'rules': [{ 'type': 'PointRule', 'condition': '%item.sales > 15',
                    'actions': [{ 'targetElement': 'point', 'properties': [{ 'name': 'style.fill', 'value': '#ff0000' }] }] }] } }]
        }");
        var fills = Bars(svg).Select(r => (string)r.Attribute("fill")).ToList();
        // Only Feb (20) and Apr (30) are above 15; Mar, at exactly 15, keeps its fill.
        Assert.Equal(new[] { false, true, false, true }, fills.Select(f => f == "#ff0000"));
    }

    // A text annotation on each bar whose rule (type overlayItemCF) rewrites the text where the bar's
    // sales (the item's parent point) pass the limit.
    [Fact]
    public void OverlayItemRuleRewritesTheTextOfTheAnnotationsOnPointsAboveTheLimit()
    {
        var svg = Paint(@"{
            'data': [{ 'name': 'd', 'values': [ { 'm': 'Jan', 'sales': 10 }, { 'm': 'Feb', 'sales': 20 }, { 'm': 'Mar', 'sales': 15 } ] }],
            'plots': [{ 'type': 'bar', 'data': 'd', 'encodings': { 'values': [{ 'field': 'sales' }], 'category': { 'field': 'm' } },
                'config': { 'overlays': [{ 'type': 'textAnnotation', 'text': 'hi', 'pointPath': '@[0~3]',
                    'rules': [{ 'type': 'overlayItemCF', 'condition': '%parent.item.sales > 12',
                        'actions': [{ 'targetElement': 'overlayItem', 'properties': [{ 'name': 'text', 'value': 'big' }] }] }] }] } }]
        }");
        // Jan at 10 keeps "hi" while Feb 20 and Mar 15 pass 12 and become "big"; other text, such
        // as axis labels, is filtered out.
        Assert.Equal(new[] { "hi", "big", "big" }, svg.Descendants(Svg + "text").Select(t => t.Value).Where(t => t == "hi" || t == "big"));
    }

    [Fact]
    public void FlowRuleFillsOnlyTheSankeyFlowsAboveTheLimit()
    {
        var svg = Paint(@"{
            'data': [{ 'name': 'd', 'values': [ { 'from': 'A', 'to': 'B', 'amount': 10 }, { 'from': 'A', 'to': 'C', 'amount': 5 }, { 'from': 'B', 'to': 'D', 'amount': 8 } ] }],
            'plots': [{ 'type': 'sankey', 'data': 'd', 'encodings': { 'values': [{ 'field': 'amount' }], 'category': { 'field': 'from,to' } },
                'config': { 'rules': [{ 'type': 'flow', 'condition': '%value > 6',
                    'actions': [{ 'targetElement': 'flow', 'properties': [{ 'name': 'style.fill', 'value': '#ff0000' }] }] }] } }]
        }");
        var fills = svg.Descendants(Svg + "path").Select(p => (string)p.Attribute("fill")).ToList();
        // Flows of 10 and 8 pass the limit and the flow of 5 does not, so exactly two paths are
        // red.
        Assert.Equal(2, fills.Count(f => f == "#ff0000"));
    }
}
