using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using GrapeCity.DataVisualization.Chart;
using Xunit;
using static Painting;

public class ShapeAnnotationTests
{
    private class Image : IImageInfo
    {
        public string src { get; set; }
        public double? width => 40;
        public double? height => 20;
    }

    // The caller hands in the images; this one keeps only the source.
    private class ImageBuilder : IImageInfoBuilder
    {
        public IImageInfo buildImageInfo(string src, IAsyncResourcePool asyncResiurcePool) => new Image { src = src };
    }

    private static XElement Paint(string json)
    {
        return Painting.Paint(json, null, new ImageBuilder()).engine.Document;
    }

    private static double[] Numbers(string text) => text.Split(new[] { ' ', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries)
        .Where(n => char.IsDigit(n[^1])).Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray();

    // Left, top, right, bottom of a drawn mark, moved by its own or its group's translation.
    private static double[] Box(XElement mark)
    {
        var at = Numbers((string)(mark.Attribute("transform") ?? mark.Parent.Attribute("transform"))).Skip(4).ToArray();
        var box = mark.Name.LocalName == "ellipse"
            ? new[] { Number(mark, "cx") - Number(mark, "rx"), Number(mark, "cy") - Number(mark, "ry"), Number(mark, "cx") + Number(mark, "rx"), Number(mark, "cy") + Number(mark, "ry") }
            : mark.Name.LocalName == "path"
                ? new[] { Numbers(((string)mark.Attribute("d")).Replace("M", " ").Replace("L", " ")).Where((_, i) => i % 2 == 0).Min(), Numbers(((string)mark.Attribute("d")).Replace("M", " ").Replace("L", " ")).Where((_, i) => i % 2 == 1).Min(),
                    Numbers(((string)mark.Attribute("d")).Replace("M", " ").Replace("L", " ")).Where((_, i) => i % 2 == 0).Max(), Numbers(((string)mark.Attribute("d")).Replace("M", " ").Replace("L", " ")).Where((_, i) => i % 2 == 1).Max() }
                : new[] { Number(mark, "x"), Number(mark, "y"), Number(mark, "x") + Number(mark, "width"), Number(mark, "y") + Number(mark, "height") };
        return new[] { box[0] + at[0], box[1] + at[1], box[2] + at[0], box[3] + at[1] };
    }

    // Centre x and top y of each point's own mark: a bar or a symbol.
    private static List<(double x, double top)> PointTops(XElement svg)
    {
        return svg.Descendants(Svg + "g").Single(g => (string)g.Attribute("class") == "PlotView").Elements()
            .Where(e => e.Name.LocalName != "polyline").Select(e =>
            {
                if (e.Name.LocalName == "rect")
                {
                    return (Number(e, "x") + Number(e, "width") / 2, Number(e, "y"));
                }
                var points = Numbers((string)e.Attribute("points"));
                var xs = points.Where((_, i) => i % 2 == 0).ToList();
                return ((xs.Min() + xs.Max()) / 2, points.Where((_, i) => i % 2 == 1).Min());
            }).ToList();
    }

    private const string Chart = @"{
        'data': [{ 'name': 'd', 'values': [ { 'x': 1, 'y': 10 }, { 'x': 2, 'y': 20 }, { 'x': 3, 'y': 15 } ] }],
        'plots': [{ 'type': 'PLOT', 'data': 'd', 'encodings': { 'values': [{ 'field': 'y' }], 'category': { 'field': 'x' } },
            'config': { 'symbols': true, 'overlays': [ OVERLAY ] } }]
    }";

    // A shape attached to the second point (pointPath @num1, or the coordinate of its top) is drawn once,
    // 20 by 10, centred over that point's bar or symbol and touching its top; not at the bar's foot or beside it.
    [Theory]
    [InlineData("bar", "{ 'type': 'rectangle', 'pointPath': 'coordinates(2,20)', 'width': 20, 'height': 10 }", "rect")]
    [InlineData("bar", "{ 'type': 'rectangle', 'pointPath': '@num1', 'width': 20, 'height': 10 }", "rect")]
    [InlineData("Scatter", "{ 'type': 'ellipseUIModel', 'pointPath': '@num1', 'width': 20, 'height': 10 }", "ellipse")]
    [InlineData("line", "{ 'type': 'path', 'pointPath': '@num1', 'width': 20, 'height': 10, 'path': ['M 0 0 L 20 0 L 10 10 Z'] }", "path")]
    [InlineData("bar", "{ 'type': 'image', 'pointPath': '@num1', 'width': 20, 'height': 10, 'source': 'logo.png' }", "image")]
    public void ShapeOnADataPointStandsOnThatPoint(string plot, string overlay, string mark)
    {
        var svg = Paint(Chart.Replace("PLOT", plot).Replace("OVERLAY", overlay));
        var point = PointTops(svg)[1];
        var shapes = svg.Descendants(Svg + mark).Where(e => e.Parent.Attribute("class")?.Value != "PlotView" && e.Ancestors().All(a => a.Name.LocalName != "clipPath")
            && (mark != "rect" || e.Attribute("transform") != null)).ToList();
        var box = Box(Assert.Single(shapes));
        Assert.Equal(point.x, (box[0] + box[2]) / 2, 0);
        Assert.Equal(20, box[2] - box[0], 0);
        Assert.Equal(10, box[3] - box[1], 0);
        Assert.InRange(point.top, box[1] - 1, box[3] + 1);
    }

    // A slice path names the points from its start up to (not including) its end: the first two bars.
    [Fact]
    public void SlicePointPathAttachesAShapeToEachNamedPoint()
    {
        var svg = Paint(Chart.Replace("PLOT", "bar").Replace("OVERLAY", "{ 'type': 'rectangle', 'pointPath': '@[0~2]', 'width': 20, 'height': 10 }"));
        var tops = PointTops(svg);
        var boxes = svg.Descendants(Svg + "rect").Where(e => e.Attribute("transform") != null).Select(Box).ToList();
        Assert.Equal(new[] { Math.Round(tops[0].x, 1), Math.Round(tops[1].x, 1) }, boxes.Select(b => Math.Round((b[0] + b[2]) / 2, 1)));
        Assert.Equal(new[] { Math.Round(tops[0].top, 1), Math.Round(tops[1].top, 1) }, boxes.Select(b => Math.Round(b[3] + 0.5, 1)));
    }

    // The line runs from its start coordinate (category 1, value 5) to its end (category 3, value 18); the
    // needle's tip is a few pixels short of the end and its round foot is centred on the start.
    [Fact]
    public void LineAndNeedleRunFromStartToEnd()
    {
        var svg = Paint(Chart.Replace("PLOT", "bar").Replace("OVERLAY",
            "{ 'type': 'line', 'start': 'coordinates(1,5)', 'end': 'coordinates(3,18)' }, { 'type': 'annotation:needle', 'start': 'coordinates(1,5)', 'end': 'coordinates(3,18)' }"));
        var bars = svg.Descendants(Svg + "g").Single(g => (string)g.Attribute("class") == "PlotView").Elements(Svg + "rect").ToList();
        double X(int i) => Number(bars[i], "x") + Number(bars[i], "width") / 2;
        double Y(double v) => Number(bars[0], "y") + Number(bars[0], "height") * (1 - v / 10);
        var line = svg.Descendants(Svg + "line").Single(l => (string)l.Attribute("stroke") == "#5b9bd5");
        Assert.Equal(new[] { X(0), Y(5), X(2), Y(18) }.Select(v => Math.Round(v, 1)), new[] { "x1", "y1", "x2", "y2" }.Select(a => Math.Round(Number(line, a), 1)));
        var needle = Numbers(((string)svg.Descendants(Svg + "path").Single().Attribute("d")).Replace("M", " ").Replace("L", " ").Replace("Q", " ").Replace("Z", " "));
        Assert.InRange(Math.Sqrt(Math.Pow(needle[0] - X(2), 2) + Math.Pow(needle[1] - Y(18), 2)), 0, 10);
        Assert.Equal(X(0), (needle[2] + needle[^2]) / 2, 1);
        Assert.Equal(Y(5), (needle[3] + needle[^1]) / 2, 1);
    }

    // Commas separate a path's numbers as well as spaces do: the shape is drawn, the same as with spaces.
    [Fact]
    public void PathWrittenWithCommasIsDrawnAsWithSpaces()
    {
        var svg = Paint(Chart.Replace("PLOT", "line").Replace("OVERLAY", "{ 'type': 'path', 'pointPath': '@num1', 'width': 20, 'height': 10, 'path': ['M0,0 L20,0 L10,10 Z'] }"));
        Assert.Equal("M0 0 L20 0 L10 10 Z", (string)svg.Descendants(Svg + "path").Single().Attribute("d"));
    }
}
