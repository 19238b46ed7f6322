using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using GrapeCity.DataVisualization.Chart;
using Xunit;
using static Painting;

public class TextAnnotationTests
{
    // The note's box (the stand-in measures 7.2 by 14.4 a letter at 12px) hangs from its coordinate: the
    // transform of its text puts the middle of the box's edge at x 1 (the first bar's middle) and y 12;
    // HitTest finds the note inside the box and not 40px beside the point.
    [Fact]
    public void TextAnnotationStandsAtItsCoordinates()
    {
        var chart = Paint(@"{
            'data': [{ 'name': 'd', 'values': [ { 'x': 'a', 'y': 10 }, { 'x': 'b', 'y': 20 }, { 'x': 'c', 'y': 15 } ] }],
            'plots': [{ 'type': 'bar', 'data': 'd', 'encodings': { 'values': [{ 'field': 'y' }], 'category': { 'field': 'x' } },
                'config': { 'overlays': [{ 'type': 'textAnnotation', 'text': 'Note', 'pointPath': '${coordinates(1,12)}' }] } }]
        }", out var svg);
        var bar = svg.Descendants(Svg + "g").Single(g => (string)g.Attribute("class") == "PlotView").Elements(Svg + "rect").First();
        var (x, y) = (Number(bar, "x") + Number(bar, "width") / 2, Number(bar, "y") + Number(bar, "height") * (1 - 12.0 / 10));
        var m = ((string)svg.Descendants(Svg + "text").Single(t => t.Value == "Note").Ancestors(Svg + "g").First(g => g.Attribute("transform") != null)
            .Attribute("transform")).Replace("matrix(", "").Trim(')').Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        (double, double) At(double u, double v) => (m[0] * u + m[2] * v + m[4], m[1] * u + m[3] * v + m[5]);
        var (w, h) = (4 * 7.2, 14.4);
        Assert.Equal(x, At(w / 2, h).Item1, 2);
        Assert.Equal(y, At(w / 2, h).Item2, 2);
        var (cx, cy) = At(w / 2, h / 2);
        Assert.Equal("Note", (chart.HitTest(new _Point(cx, cy))?.model as ITextOverlayItemModel)?.text);
        Assert.Null(chart.HitTest(new _Point(x - 40, y))?.model as ITextOverlayItemModel);
        Assert.Null(chart.HitTest(new _Point(x + 40, y))?.model as ITextOverlayItemModel);
    }
}
