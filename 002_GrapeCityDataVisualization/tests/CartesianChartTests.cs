using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Xml.Linq;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using SvgRendering;
using Xunit;

public class CartesianChartTests
{
    private static readonly XNamespace Svg = "http://www.w3.org/2000/svg";

    private const string Sales = @"""data"": [{ ""name"": ""sales"", ""values"": [ { ""month"": ""Jan"", ""amount"": 10, ""cost"": 4 }, { ""month"": ""Feb"", ""amount"": 20, ""cost"": 8 }, { ""month"": ""Mar"", ""amount"": 15, ""cost"": 12 } ] }]";

    private static (FlexDV chart, SvgRenderEngine engine) Paint(string plot)
    {
        var engine = new SvgRenderEngine();
        var option = new _DvOption(JsonDocument.Parse("{ " + Sales + @", ""plots"": [" + plot + "] }").RootElement, null);
        var chart = new FlexDV(option, new _Size(400, 300), engine);
        chart.Paint();
        return (chart, engine);
    }

    private static List<XElement> Marks(SvgRenderEngine engine, string tag)
    {
        return engine.Document.Descendants(Svg + "g").Where(g => (string)g.Attribute("class") == "PlotView")
            .SelectMany(g => g.Elements(Svg + tag)).ToList();
    }

    private static List<(double x, double y)> Points(XElement element)
    {
        return ((string)element.Attribute("points")).Split(' ')
            .Select(p => p.Split(',')).Select(p => (double.Parse(p[0]), double.Parse(p[1]))).ToList();
    }

    private static string HitMonth(FlexDV chart, double x, double y)
    {
        var hit = chart.HitTest(new _Point(x, y));
        Assert.Equal(ElementType.DataPoint, hit.model.type);
        return ((IPointModel)hit.model).item["month"].ToString();
    }

    [Fact]
    public void SwappedBarPlotDrawsHorizontalBarsAsLongAsTheirValues()
    {
        var (chart, engine) = Paint(@"{ ""type"": ""bar"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" } }, ""config"": { ""swapAxes"": true } }");
        var bars = Marks(engine, "rect");
        Assert.Equal(3, bars.Count);
        var widths = bars.Select(b => (double)b.Attribute("width")).ToList();
        Assert.Equal(2.0, widths[1] / widths[0], 3);
        Assert.Equal(1.5, widths[2] / widths[0], 3);
        Assert.All(bars, b => Assert.Equal((double)bars[0].Attribute("x"), (double)b.Attribute("x")));
        var mar = bars[2];
        Assert.Equal("Mar", HitMonth(chart, (double)mar.Attribute("x") + (double)mar.Attribute("width") / 2, (double)mar.Attribute("y") + (double)mar.Attribute("height") / 2));
    }

    [Fact]
    public void LinePlotDrawsALineThroughTheValuesAtTheCategoryCentres()
    {
        var (chart, engine) = Paint(@"{ ""type"": ""line"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" } } }");
        var points = Points(Assert.Single(Marks(engine, "polyline")));
        Assert.Equal(3, points.Count);
        Assert.Equal(points[1].x - points[0].x, points[2].x - points[1].x, 3);
        Assert.True(points[1].x - points[0].x > 100, "three categories share the plot's width, each point at the centre of its band");
        Assert.True(points[1].y < points[2].y && points[2].y < points[0].y);
        Assert.Equal("Feb", HitMonth(chart, points[1].x, points[1].y));
    }

    [Fact]
    public void AreaPlotFillsFromTheValuesDownToTheAxis()
    {
        var (chart, engine) = Paint(@"{ ""type"": ""Area"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" } } }");
        var area = Marks(engine, "polygon").First();
        var points = Points(area);
        Assert.Equal(5, points.Count);
        Assert.Equal(points[3].y, points[4].y);
        Assert.Equal(2.0, (points[3].y - points[1].y) / (points[3].y - points[0].y), 3);
        Assert.Equal("Jan", HitMonth(chart, points[0].x, points[0].y));
    }

    [Theory]
    [InlineData("box", "rect", 3)]
    [InlineData("dash", "line", 3)]
    [InlineData("diamond", "polygon", 3)]
    [InlineData("dot", "ellipse", 3)]
    [InlineData("plus", "line", 6)]
    [InlineData("triangle", "polygon", 3)]
    [InlineData("x", "line", 6)]
    public void ScatterPlotDrawsEachItemWithTheSymbolShapeAsked(string shape, string tag, int count)
    {
        var (chart, engine) = Paint(@"{ ""type"": ""Scatter"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""cost"" } }, ""config"": { ""style"": { ""symbolShape"": """ + shape + @""" } } }");
        Assert.Equal(count, Marks(engine, tag).Count);
        Assert.Empty(Marks(engine, "rect").Concat(Marks(engine, "ellipse")).Concat(Marks(engine, "polygon")).Concat(Marks(engine, "line")).Where(e => e.Name.LocalName != tag));
        if (shape == "dot")
        {
            var dots = Marks(engine, "ellipse");
            var ys = dots.Select(d => (double)d.Attribute("cy")).ToList();
            Assert.True(ys[1] < ys[2] && ys[2] < ys[0]);
            var hit = chart.HitTest(new _Point((double)dots[2].Attribute("cx"), ys[2]));
            Assert.Equal(12.0, double.Parse(((IPointModel)hit.model).item["cost"].ToString()));
        }
    }

    [Fact]
    public void AFieldTheDataLacksLeavesThePlotEmpty()
    {
        var (_, engine) = Paint(@"{ ""type"": ""line"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""price"" }], ""category"": { ""field"": ""month"" } } }");
        Assert.Empty(Marks(engine, "polyline"));
    }
}
