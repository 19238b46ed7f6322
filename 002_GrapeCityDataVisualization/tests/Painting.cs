using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Xml.Linq;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using SvgRendering;

// What the part-002 tests share: an option read from JSON (single quotes stand for double quotes),
// painted at 400 x 300 through FlexDV into the SVG stand-in, and the marks drawn in its plot views.
internal static class Painting
{
    public static readonly XNamespace Svg = "http://www.w3.org/2000/svg";

    public static _DvOption Option(string json)
    {
        return new _DvOption(JsonDocument.Parse(json.Replace('\'', '"')).RootElement, null);
    }

    public static (FlexDV chart, SvgRenderEngine engine) Paint(string json, PluginCollection plugins = null, IImageInfoBuilder images = null)
    {
        var engine = new SvgRenderEngine();
        var chart = new FlexDV(Option(json), new _Size(400, 300), engine, plugins, images);
        chart.Paint();
        return (chart, engine);
    }

    public static FlexDV Paint(string json, out XElement svg)
    {
        var (chart, engine) = Paint(json);
        svg = engine.Document;
        return chart;
    }

    public static double Number(XElement element, string attribute)
    {
        return double.Parse((string)element.Attribute(attribute), System.Globalization.CultureInfo.InvariantCulture);
    }

    public static List<XElement> Marks(SvgRenderEngine engine, string tag)
    {
        return engine.Document.Descendants(Svg + "g").Where(g => (string)g.Attribute("class") == "PlotView")
            .SelectMany(g => g.Descendants(Svg + tag)).ToList();
    }
}
