/*
 * Tests the data transforms (aggregate, unpivot, bin), data-label templates and plot overlays
 * (reference lines and bands, bar lines, error bars, trendlines, stock lines). Each test builds a
 * chart from a JSON option string with the statically imported Painting helpers. It then checks
 * the chart model (points, overlays, HitTest results) and the SVG document the chart renders.
 * Scale turns data values and 1-based category positions into pixels, measured from the first two
 * bars. This lets expected values be written in data units and compared with drawn coordinates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using Xunit;
using static Painting;

public class OverlayTransformTests
{
    // Heights of the bars drawn in the plot view, in drawing order.
    private static List<double> BarHeights(XElement svg)
    {
        // Single throws unless exactly one PlotView group exists. Elements takes only its direct
        // rect children, so rects drawn elsewhere, such as the legend, are not counted.
        return svg.Descendants(Svg + "g").Single(g => (string)g.Attribute("class") == "PlotView")
            .Elements(Svg + "rect").Select(r => Number(r, "height")).ToList();
    }

    // The y of a drawn polyline at x, between the two vertices around it.
    private static double PolylineY(XElement svg, double x)
    {
        // Single requires exactly one polyline in the document. Its points attribute is "x,y x,y
        // …", parsed with the invariant culture so a decimal comma locale cannot misread it.
        var points = ((string)svg.Descendants(Svg + "polyline").Single().Attribute("points")).Split(' ')
            .Select(p => p.Split(',').Select(n => double.Parse(n, System.Globalization.CultureInfo.InvariantCulture)).ToArray()).ToList();
        // Finds the first vertex at or right of x. For an x before the first vertex, i is 0 and
        // both neighbours are that vertex. An x beyond the last vertex gives -1, and the indexer
        // on the next line throws.
        var i = points.FindIndex(p => p[0] >= x);
        var (a, b) = (points[Math.Max(i - 1, 0)], points[i]);
        // Linear interpolation: for a=(10,100), b=(20,80) and x=15 the result is 100 + (-20)(5)/10
        // = 90. Equal x values return b's y, which avoids dividing by zero.
        return b[0] == a[0] ? b[1] : a[1] + (b[1] - a[1]) * (x - a[0]) / (b[0] - a[0]);
    }

    private static List<IPointModel> Points(FlexDV chart)
    {
        // Each Single asserts the chart has exactly one plot area, one pane and one plot.
        return chart.Model.plotAreas.Single().plotsPanes.Single().plots.Single().points;
    }

    // Pixel position of a category index (1-based) and a value, read from the first two bars' rectangles.
    private static (Func<double, double> x, Func<double, double> y) Scale(FlexDV chart, double firstValue)
    {
        // The cast means Scale only works on plots whose points are bar shapes, and it needs at
        // least two of them.
        var bars = Points(chart).Select(p => ((IBarGraphicsShape)p)._getBarRectangle()).ToList();
        // The first bar's bottom edge is taken as value zero on the value axis.
        var bottom = bars[0].top + bars[0].height;
        // Pixels per data unit. A 50-pixel first bar with firstValue 10 gives 5.
        var perValue = bars[0].height / firstValue;
        var x1 = bars[0].left + bars[0].width / 2;
        // Distance between neighbouring category centres, measured from the first two bars.
        var step = bars[1].left + bars[1].width / 2 - x1;
        // Category i maps to x1 + (i - 1) * step, so 2.5 falls halfway between the second and
        // third bar centres. A value v maps to bottom - v * perValue: with bottom 300 and 5 per
        // unit, 12 maps to 240, because screen y grows downwards.
        return (i => x1 + (i - 1) * step, v => bottom - v * perValue);
    }

    private static ElementType? HitType(FlexDV chart, double x, double y)
    {
        // Gives null when HitTest finds nothing, so a miss compares unequal to any element type.
        return chart.HitTest(new _Point(x, y))?.model.type;
    }

    [Fact]
    public void AggregateTransformReadFromJsonGivesTheBarsTheGroupMaximum()
    {
        // Five rows in three months. The max per month is Jan 10, Feb 20 and Mar 30, stored in the
        // new field top.
        var json = @"{
            'data': [{ 'name': 'sales', 'values': [ { 'm': 'Jan', 'a': 10 }, { 'm': 'Jan', 'a': 5 }, { 'm': 'Feb', 'a': 20 }, { 'm': 'Mar', 'a': 30 }, { 'm': 'Mar', 'a': 3 } ] }],
            'transform': [{ 'type': 'aggregate', 'groupby': ['m'], 'aggregate': [{ 'op': 'max', 'field': 'a', 'outputAs': 'top' }] }],
            'plots': [{ 'type': 'bar', 'data': 'sales', 'encodings': { 'values': [{ 'field': 'top' }], 'category': { 'field': 'm' } } }]
        }";
        // Parsing alone, without painting, must already produce an aggregate transform option.
        Assert.IsAssignableFrom<IAggregateTransformOption>(Option(json).transform.Single());

        var chart = Paint(json, out var svg);
        // ToDictionary throws on a repeated month, so this also asserts one point per group.
        var values = Points(chart).ToDictionary(p => (string)p.item["m"], p => (double)p.item["top"]);
        Assert.Equal(new Dictionary<string, double> { ["Mar"] = 30, ["Feb"] = 20, ["Jan"] = 10 }, values);
        var heights = BarHeights(svg);
        // Relative to the first drawn bar (Mar, 30): 20/30 = 0.6667 and 10/30 = 0.3333. This also
        // fixes the drawing order as descending.
        Assert.Equal(new[] { 1.0, 0.6667, 0.3333 }, heights.Select(h => Math.Round(h / heights[0], 4)));
    }

    [Fact]
    public void UnpivotTransformMakesTheDataThePlotNames()
    {
        // Unpivot turns each row's north and south columns into two rows carrying region and v.
        // The bar plot then has two categories.
        var chart = Paint(@"{
            'data': [{ 'name': 'wide', 'values': [ { 'm': 'Jan', 'north': 3, 'south': 4 }, { 'm': 'Feb', 'north': 5, 'south': 6 }, { 'm': 'Mar', 'north': 7, 'south': 1 } ] }],
            'transform': [{ 'type': 'unpivot', 'category': { 'from': ['north', 'south'], 'fieldAs': 'region' }, 'valueFieldAs': 'v', 'outputAs': 'long' }],
            'plots': [{ 'type': 'bar', 'data': 'long', 'encodings': { 'values': [{ 'field': 'v' }], 'category': { 'field': 'region' } } }]
        }", out var svg);
        var values = Points(chart).ToDictionary(p => (string)p.item["region"], p => (double)p.item["v"]);
        // Each region's values end up summed on its point: north 3+5+7 = 15, south 4+6+1 = 11.
        Assert.Equal(new Dictionary<string, double> { ["north"] = 15, ["south"] = 11 }, values);
        var heights = BarHeights(svg);
        // 11/15 = 0.7333, compared to four decimals.
        Assert.Equal(11.0 / 15, heights[1] / heights[0], 4);
    }

    [Fact]
    public void AggregateTransformWithTwiceTheSameOutputNameIsRefused()
    {
        // The two aggregate entries both write to top, so parsing the option must fail.
        var error = Assert.ThrowsAny<Exception>(() => Option(@"{
            'data': [{ 'name': 'sales', 'values': [ { 'm': 'Jan', 'a': 10 } ] }],
            'transform': [{ 'type': 'aggregate', 'aggregate': [{ 'op': 'max', 'field': 'a', 'outputAs': 'top' }, { 'op': 'min', 'field': 'a', 'outputAs': 'top' }] }]
        }"));
        // IsType checks for exactly OptionError, not a subclass.
        Assert.IsType<OptionError>(error);
    }

    [Fact]
    public void DataLabelTemplateShowsEachBarsValue()
    {
        // The n0 format drops decimals, so the template yields v=10 rather than v=10.00.
        var chart = Paint(@"{
            'data': [{ 'name': 'sales', 'values': [ { 'm': 'Jan', 'a': 10 }, { 'm': 'Feb', 'a': 20 }, { 'm': 'Mar', 'a': 15 } ] }],
            'plots': [{ 'type': 'bar', 'data': 'sales', 'encodings': { 'values': [{ 'field': 'a' }], 'category': { 'field': 'm' }, 'text': [{ 'field': 'a' }] },
                'config': { 'text': [{ 'template': 'v={a.value}', 'format': { 'value': 'n0' } }] } }]
        }", out var svg);
        // The label text is checked on the model points first, in data order.
        Assert.Equal(new[] { "v=10", "v=20", "v=15" }, Points(chart).Select(p => p.dataLabel.text));
        var texts = svg.Descendants(Svg + "text").Select(t => t.Value).ToList();
        // Each label must appear exactly once among all SVG text nodes.
        Assert.All(new[] { "v=10", "v=20", "v=15" }, label => Assert.Single(texts, label));
    }

    [Fact]
    public void BinTransformSplitsTheColorLegendIntoRanges()
    {
        // Step 10 splits 2..18 into two bins: 2 and 7 fall in the first, 12 and 18 in the second.
        // The legend template prints each bin's bounds.
        var chart = Paint(@"{
            'data': [{ 'name': 'd', 'values': [ { 'm': 'a', 'v': 2 }, { 'm': 'b', 'v': 7 }, { 'm': 'c', 'v': 12 }, { 'm': 'd', 'v': 18 } ] }],
            'transform': [{ 'type': 'bin', 'field': 'v', 'bin': { 'steps': [10] }, 'outputAs': 'vb' }],
            'plots': [{ 'type': 'bar', 'data': 'd', 'encodings': { 'values': [{ 'field': 'v' }], 'category': { 'field': 'm' }, 'color': { 'field': 'vb' } } }],
            'config': { 'plotAreas': [{ 'legends': [{ 'type': 'color', 'template': '{start}-{end}' }] }] }
        }", out var svg);
        // A legend item group's Value joins all its text descendants.
        var items = svg.Descendants(Svg + "g").Where(g => (string)g.Attribute("class") == "_LegendItemView").Select(g => g.Value);
        Assert.Equal(new[] { "2.00-10.00", "10.00-18.00" }, items);
        var fills = svg.Descendants(Svg + "g").Single(g => (string)g.Attribute("class") == "PlotView")
            .Elements(Svg + "rect").Select(r => (string)r.Attribute("fill")).ToList();
        // Bars in the same bin share a fill, and bars in different bins get different fills.
        Assert.Equal(fills[0], fills[1]);
        Assert.Equal(fills[2], fills[3]);
        Assert.NotEqual(fills[0], fills[2]);
    }

    [Fact]
    public void ReferenceLineAndBandStandAtTheirValues()
    {
        // One y reference line at 12 and one band from 3 to 6, both on the bar plot's value axis.
        var chart = Paint(@"{
            'data': [{ 'name': 'sales', 'values': [ { 'm': 'Jan', 'a': 10 }, { 'm': 'Feb', 'a': 20 }, { 'm': 'Mar', 'a': 15 } ] }],
            'plots': [{ 'type': 'bar', 'data': 'sales', 'encodings': { 'values': [{ 'field': 'a' }], 'category': { 'field': 'm' } },
                'config': { 'overlays': [{ 'type': 'referenceLine', 'axis': 'y', 'value': 12 }, { 'type': 'CartesianReferenceBand', 'axis': 'y', 'start': 3, 'end': 6 }] } }]
        }", out var svg);
        Assert.NotEmpty(chart.Model.plotAreas.Single().plotsPanes.Single().plots.Single().overlays);
        // The first bar is Jan with value 10, which calibrates the pixel scale.
        var (x, y) = Scale(chart, 10);
        // x(2.5) lies between the Feb and Mar bars, so the hit cannot land on a bar. One unit
        // above the line must no longer hit it.
        Assert.Equal(ElementType.ReferenceLineOverlayItem, HitType(chart, x(2.5), y(12)));
        Assert.NotEqual(ElementType.ReferenceLineOverlayItem, HitType(chart, x(2.5), y(13)));
        // The filter keeps lines with a visible stroke. Single asserts the reference line is the
        // only such line.
        var line = svg.Descendants(Svg + "line").Single(l => (string)l.Attribute("stroke") != "none");
        Assert.Equal(y(12), Number(line, "y1"), 2);
        Assert.Equal(y(12), Number(line, "y2"), 2);
        // Only the y of each polygon vertex is kept. Distinct and OrderBy leave the band's two
        // edges, top first.
        var band = ((string)svg.Descendants(Svg + "polygon").Single().Attribute("points")).Split(' ')
            .Select(p => double.Parse(p.Split(',')[1], System.Globalization.CultureInfo.InvariantCulture)).Distinct().OrderBy(v => v);
        // y(6) is above y(3) on screen, so it comes first in ascending pixel order. Both are
        // rounded to two decimals.
        Assert.Equal(new[] { Math.Round(y(6), 2), Math.Round(y(3), 2) }, band.Select(v => Math.Round(v, 2)));
    }

    // On a radar a band over the categories 1.5 to 2.5 reaches out to the outline: its outer edge takes the
    // outline's corner at category 2 and the midpoints of the outline's two edges on either side of it.
    [Fact]
    public void PolygonalReferenceBandReachesTheOutlineBetweenSpokes()
    {
        // Four categories on a polygonal axis with swapped axes, which draws a radar. The band
        // runs along the category axis.
        var (_, engine) = Paint(@"{ 'data': [{ 'name': 's', 'values': [ { 'k': 'A', 'v': 10 }, { 'k': 'B', 'v': 20 }, { 'k': 'C', 'v': 30 }, { 'k': 'D', 'v': 15 } ] }],
            'plots': [{ 'type': 'line', 'data': 's', 'encodings': { 'values': [{ 'field': 'v' }], 'category': { 'field': 'k' } },
                'config': { 'axisMode': 'polygonal', 'swapAxes': true, 'overlays': [{ 'type': 'CartesianReferenceBand', 'axis': 'x', 'start': 1.5, 'end': 2.5 }] } }] }");
        Func<XElement, List<double[]>> points = e => ((string)e.Attribute("points")).Split(' ')
            .Select(p => p.Split(',').Select(n => double.Parse(n, System.Globalization.CultureInfo.InvariantCulture)).ToArray()).ToList();
        // The outline polygon is drawn before the band, so it is first and the band is last.
        var polygons = engine.Document.Descendants(Svg + "polygon").ToList();
        var outline = points(polygons.First());
        var band = points(polygons.Last());
        // The midpoint of two outline vertices, where the band's range ends halfway between
        // spokes.
        Func<double[], double[], double[]> middle = (a, b) => new[] { (a[0] + b[0]) / 2, (a[1] + b[1]) / 2 };
        // Each of the three expected points must match some band vertex within 0.01 pixel in both
        // coordinates.
        foreach (var corner in new[] { outline[2], middle(outline[1], outline[2]), middle(outline[2], outline[3]) })
            Assert.Contains(band, p => Math.Abs(p[0] - corner[0]) < 0.01 && Math.Abs(p[1] - corner[1]) < 0.01);
    }

    [Fact]
    public void BarLineJoinsTheTopsOfNeighbouringBars()
    {
        // Three bars, so the barline overlay draws two connecting lines.
        Paint(@"{
            'data': [{ 'name': 'd', 'values': [ { 'x': 'a', 'y': 10 }, { 'x': 'b', 'y': 20 }, { 'x': 'c', 'y': 15 } ] }],
            'plots': [{ 'type': 'bar', 'data': 'd', 'encodings': { 'values': [{ 'field': 'y' }], 'category': { 'field': 'x' } },
                'config': { 'overlays': [{ 'type': 'barline' }] } }]
        }", out var svg);
        var bars = svg.Descendants(Svg + "g").Single(g => (string)g.Attribute("class") == "PlotView").Elements(Svg + "rect").ToList();
        // Lines with stroke none are invisible, so they are left out.
        var lines = svg.Descendants(Svg + "line").Where(l => (string)l.Attribute("stroke") != "none").ToList();
        Assert.Equal(2, lines.Count);
        for (var i = 0; i < 2; i++)
        {
            // Each connector runs from bar i's top right corner to bar i+1's top left corner. An
            // SVG rect's y is its top edge.
            Assert.Equal(Number(bars[i], "x") + Number(bars[i], "width"), Number(lines[i], "x1"), 2);
            Assert.Equal(Number(bars[i], "y"), Number(lines[i], "y1"), 2);
            Assert.Equal(Number(bars[i + 1], "x"), Number(lines[i], "x2"), 2);
            Assert.Equal(Number(bars[i + 1], "y"), Number(lines[i], "y2"), 2);
        }
    }

    // Each error type's bar ends on 10, 20, 15, from the formula the calculators hold: Fixed 3 either side;
    // StandardDeviation σ (n - 1) = 5 times value 2 about the mean 15 at every bar; StandardError
    // 5 / √3 = 2.8868 either side; Percentage 0.1 of each value; Custom plus/minus in order, the last
    // repeated; direction Plus draws no minus half.
    [Theory]
    [InlineData("'Fixed', 'value': 3", new[] { 13.0, 23, 18 }, new[] { 7.0, 17, 12 })]
    [InlineData("'StandardDeviation', 'value': 2", new[] { 25.0, 25, 25 }, new[] { 5.0, 5, 5 })]
    [InlineData("'StandardError'", new[] { 12.8868, 22.8868, 17.8868 }, new[] { 7.1132, 17.1132, 12.1132 })]
    [InlineData("'Percentage', 'value': 0.1", new[] { 11.0, 22, 16.5 }, new[] { 9.0, 18, 13.5 })]
    [InlineData("'Custom', 'errorValues': [{ 'positive': 1, 'negative': 2 }, { 'positive': 3, 'negative': 1 }]", new[] { 11.0, 23, 18 }, new[] { 8.0, 19, 14 })]
    [InlineData("'Fixed', 'value': 2, 'direction': 'Plus'", new[] { 12.0, 22, 17 }, new[] { 10.0, 20, 15 })]
    public void ErrorBarsEndWhereTheirTypeComputes(string errorType, double[] upper, double[] lower)
    {
        // TYPE is replaced by the theory's errorType fragment, so each case differs only in the
        // overlay's settings.
        var chart = Paint(@"{
            'data': [{ 'name': 'd', 'values': [ { 'x': 'a', 'y': 10 }, { 'x': 'b', 'y': 20 }, { 'x': 'c', 'y': 15 } ] }],
            'plots': [{ 'type': 'bar', 'data': 'd', 'encodings': { 'values': [{ 'field': 'y' }], 'category': { 'field': 'x' } },
                'config': { 'overlays': [{ 'type': 'error-bar', 'errorType': TYPE }] } }]
        }".Replace("TYPE", errorType), out var svg);
        // The first bar's value is 10, matching the Scale calibration.
        var (x, y) = Scale(chart, 10);
        // The plus and minus halves of a bar's error bar share one transform.
        var bars = svg.Descendants(Svg + "g").Where(g => g.Elements(Svg + "line").Any(l => (string)l.Attribute("stroke") == "#000000"))
            .GroupBy(g => (string)g.Attribute("transform")).ToList();
        // One transform group per bar, three in all.
        Assert.Equal(3, bars.Count);
        // The overlay's items, in the same order as the bars, used below to check HitTest's
        // identity.
        var items = ((IEnumerableOverlayModel)chart.Model.plotAreas.Single().plotsPanes.Single().plots.Single().overlays.Single()).overlayItems;
        for (var i = 0; i < 3; i++)
        {
            // The transform reads "matrix(1 0 0 1 tx ty)". Trimming the ")" and skipping the first
            // four tokens leaves the translation tx, ty.
            var at = bars[i].Key.Trim(')').Split(' ').Skip(4)
                .Select(n => double.Parse(n, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            // The error bar stands on the category centre x(i + 1).
            Assert.Equal(x(i + 1), at[0], 2);
            // Line coordinates are relative to the group's translation, so ty is added to each
            // endpoint.
            var ends = bars[i].Elements(Svg + "line").SelectMany(l => new[] { Number(l, "y1"), Number(l, "y2") }).Select(v => at[1] + v).ToList();
            // The smallest screen y is the upper end, and the largest on the next line is the
            // lower end.
            Assert.Equal(y(upper[i]), ends.Min(), 0.01);
            Assert.Equal(y(lower[i]), ends.Max(), 0.01);
            // HitTest on the upper half above the bar (and below the chart's top at 20.5) answers the item the model lists.
            var hit = Assert.IsAssignableFrom<IErrorBarOverlayItemModel>(chart.HitTest(new _Point(x(i + 1), y(Math.Min(upper[i], 20.5))))?.model);
            Assert.Equal(ElementType.ErrorBarOverlayItem, hit.type);
            // Assert.Same requires the very item instance the model lists, not an equal copy.
            Assert.Same(items[i], hit);
        }
    }

    // A dot stands centred on its value, so its error bar (1.5 either side) is centred on the dot, not on its top.
    [Fact]
    public void ErrorBarOnASymbolIsCentredOnIt()
    {
        var (_, engine) = Paint(@"{
            'data': [{ 'name': 'd', 'values': [ { 'x': 'a', 'y': 6 }, { 'x': 'b', 'y': 14 }, { 'x': 'c', 'y': 9 } ] }],
            'plots': [{ 'type': 'Scatter', 'data': 'd', 'encodings': { 'values': [{ 'field': 'y' }], 'category': { 'field': 'x' } },
                'config': { 'style': { 'symbolShape': 'dot' }, 'overlays': [{ 'type': 'error-bar', 'errorType': 'Fixed', 'value': 1.5 }] } }]
        }");
        // Builds the translation string each dot centre would give. It must match the error bar
        // transforms text for text, so number formatting matters.
        var dots = Marks(engine, "ellipse").Select(e => "matrix(1 0 0 1 " + (string)e.Attribute("cx") + " " + (string)e.Attribute("cy") + ")");
        var bars = engine.Document.Descendants(Svg + "g").Where(g => g.Elements(Svg + "line").Any(l => (string)l.Attribute("stroke") == "#000000"))
            .Select(g => (string)g.Attribute("transform")).Distinct();
        // The distinct error bar translations must equal the dot centres, in the same order.
        Assert.Equal(dots, bars);
    }

    /// <summary>
    /// Shared by the trendline tests. OVERLAY is replaced with one overlay object. The x values are
    /// 1 to 4 and y is 1, 8, 3, 9.
    /// </summary>
    private const string TrendlineData = @"{
        'data': [{ 'name': 'd', 'values': [ { 'x': 1, 'y': 1 }, { 'x': 2, 'y': 8 }, { 'x': 3, 'y': 3 }, { 'x': 4, 'y': 9 } ] }],
        'plots': [{ 'type': 'bar', 'data': 'd', 'encodings': { 'values': [{ 'field': 'y' }], 'category': { 'field': 'x' } },
            'config': { 'overlays': [ OVERLAY ] } }]
    }";

    // Each kind's line passes through its fit (least squares on 1, 8, 3, 9) or its moving value (period 2)
    // between two bars, and not one unit above it.
    [Theory]
    [InlineData("linearTrendline", 1.5, 3.35)]
    [InlineData("exponentialTrendline", 1.5, 2.1874)]
    [InlineData("logarithmicTrendline", 1.5, 3.5876)]
    [InlineData("powerTrendline", 1.5, 2.3002)]
    [InlineData("polynomialTrendline", 1.5, 3.4125)]
    [InlineData("simpleMovingAverageTrendline", 2.5, 5.0)]
    [InlineData("weightedMovingAverageTrendline", 2.5, 5.1667)]
    [InlineData("exponentialMovingAverageTrendline", 1.5, 2.4)]
    [InlineData("cumulativeMovingAverageTrendline", 3.5, 4.625)]
    [InlineData("movingAnnualTotalTrendline", 2.5, 10)]
    public void TrendlineFollowsTheFitOfThePoints(string type, double at, double expected)
    {
        // Period 2 is added to every kind, including the fitted ones.
        var chart = Paint(TrendlineData.Replace("OVERLAY", "{ 'type': '" + type + "', 'period': 2 }"), out var svg);
        // Calibrated on the first bar, whose value is 1. For linear: mean x 2.5 and mean y 5.25
        // give slope 9.5/5 = 1.9 and intercept 0.5, so x = 1.5 gives 3.35. For the simple moving
        // average: 4.5 at x=2 and 5.5 at x=3 give 5.0 at 2.5.
        var (x, y) = Scale(chart, 1);
        // Precision 0 compares to whole pixels.
        Assert.Equal(y(expected), PolylineY(svg, x(at)), 0);
        // The hit is taken on the drawn line itself at that x.
        Assert.Equal(ElementType.TrendLineOverlayItem, HitType(chart, x(at), PolylineY(svg, x(at))));
        Assert.IsAssignableFrom<ITrendlineOverlayItemModel>(chart.HitTest(new _Point(x(at), PolylineY(svg, x(at)))).model);
        // One data unit above the fit must miss the trendline.
        Assert.NotEqual(ElementType.TrendLineOverlayItem, HitType(chart, x(at), y(expected + 1)));
    }

    [Fact]
    public void TrendlineWithANegativePeriodIsRefused()
    {
        // The negative period is refused with OptionError when painting.
        Assert.Throws<OptionError>(() => Paint(TrendlineData.Replace("OVERLAY", "{ 'type': 'simpleMovingAverageTrendline', 'period': -1 }"), out _));
    }

    // The least-squares line through 1, 8, 3, 9 is 1.9x + 0.5 with R² 0.4033 (one digit shown); the
    // two lines of text stand above the start of the trendline, their left edge and last bottom on it.
    [Fact]
    public void TrendlineExpressionShowsTheFittedEquation()
    {
        Paint(TrendlineData.Replace("OVERLAY", "{ 'type': 'linearTrendline', 'text': { 'equation': true, 'rSquaredValue': true } }"), out var svg);
        // The trendline text is selected by its blue fill, which keeps axis and label texts out.
        var texts = svg.Descendants(Svg + "text").Where(t => (string)t.Attribute("fill") == "blue").ToList();
        // The text nodes joined in order. The squared R is written as plain "R2" in the text
        // values.
        Assert.Equal("f(x)=1.9x+0.5R2=0.4", string.Concat(texts.Select(t => t.Value)));
        // The trendline's first vertex, where the text block is anchored.
        var start = ((string)svg.Descendants(Svg + "polyline").Single().Attribute("points")).Split(' ')[0].Split(',')
            .Select(n => double.Parse(n, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        // The leftmost text x must equal the start x, and the lowest text y must equal the start
        // y, to whole pixels.
        Assert.Equal(start[0], texts.Min(t => Number(t, "x")), 0);
        Assert.Equal(start[1], texts.Max(t => Number(t, "y")), 0);
    }

    // On prices that rise evenly the linear fit of each price (high, low, open, close) passes through
    // the ends of the candles' wicks and bodies, first and last day, drawn in the series colour.
    [Fact]
    public void StockTrendlineFollowsEachPriceOfTheCandles()
    {
        // Every price rises by exactly 2 a day, so each linear fit passes exactly through its
        // prices.
        Paint(@"{
            'data': [{ 'name': 'p', 'values': [ { 'day': 'a', 'high': 12, 'low': 8, 'open': 9, 'close': 11 },
                { 'day': 'b', 'high': 14, 'low': 10, 'open': 11, 'close': 13 }, { 'day': 'c', 'high': 16, 'low': 12, 'open': 13, 'close': 15 } ] }],
            'plots': [{ 'type': 'candlestickPlot', 'data': 'p',
                'encodings': { 'values': [{ 'field': { 'high': 'high', 'low': 'low', 'open': 'open', 'close': 'close' } }], 'category': { 'field': 'day' } },
                'config': { 'overlays': [{ 'type': 'linearStockTrendline' }] } }]
        }", out var svg);
        // Direct line children of PlotView are the wicks, two per candle, so day d's wicks are at
        // 2d and 2d+1.
        var wicks = svg.Descendants(Svg + "g").Single(g => (string)g.Attribute("class") == "PlotView").Elements(Svg + "line").ToList();
        // Every trendline polyline is stroked like the first wick.
        Assert.All(svg.Descendants(Svg + "polyline"), l => Assert.Equal((string)wicks[0].Attribute("stroke"), (string)l.Attribute("stroke")));
        Assert.NotEqual("none", (string)wicks[0].Attribute("stroke"));
        var lines = svg.Descendants(Svg + "polyline").Select(l => ((string)l.Attribute("points")).Split(' ')
            .Select(p => p.Split(',').Select(n => Math.Round(double.Parse(n, System.Globalization.CultureInfo.InvariantCulture), 1)).ToArray()).ToList()).ToList();
        // One trendline for each of high, low, open and close.
        Assert.Equal(4, lines.Count);
        // Day 0 is checked at each line's first vertex and day 2 at its last.
        foreach (var (day, end) in new[] { (0, 0), (2, 1) })
        {
            // The four y ends of the day's two wicks are the high, the two body edges and the low.
            // They are rounded to 0.1 and sorted.
            var ends = wicks.Skip(day * 2).Take(2).SelectMany(w => new[] { Number(w, "y1"), Number(w, "y2") }).Select(v => Math.Round(v, 1)).OrderBy(v => v);
            var at = lines.Select(l => end == 0 ? l.First() : l.Last()).ToList();
            // Every line's end stands at that day's wick x.
            Assert.All(at, p => Assert.Equal(Math.Round(Number(wicks[day * 2], "x1"), 1), p[0]));
            // The sorted line ends must equal the sorted wick ends, one price each.
            Assert.Equal(ends, at.Select(p => p[1]).OrderBy(v => v));
        }
    }

    // A stock reference line on the price axis stands at its value, 12 (the last day's low); one from the
    // prices' maximum stands at each price's top: the last day's wick ends and body edges.
    [Fact]
    public void StockReferenceLineStandsAtItsPrice()
    {
        // A fixed line at 12 on the price axis, plus a line from the Max aggregate.
        Paint(@"{
            'data': [{ 'name': 'p', 'values': [ { 'day': 'a', 'high': 12, 'low': 8, 'open': 9, 'close': 11 },
                { 'day': 'b', 'high': 14, 'low': 10, 'open': 11, 'close': 13 }, { 'day': 'c', 'high': 16, 'low': 12, 'open': 13, 'close': 15 } ] }],
            'plots': [{ 'type': 'candlestickPlot', 'data': 'p',
                'encodings': { 'values': [{ 'field': { 'high': 'high', 'low': 'low', 'open': 'open', 'close': 'close' } }], 'category': { 'field': 'day' } },
                'config': { 'overlays': [{ 'type': 'referenceLine', 'axis': 'y', 'value': 12 }, { 'type': 'referenceLine', 'axis': 'y', 'aggregate': 'Max' }] } }]
        }", out var svg);
        var plot = svg.Descendants(Svg + "g").Single(g => (string)g.Attribute("class") == "PlotView");
        // Skip(4) passes the first two days' wicks, leaving the last day's two. The last rect is
        // the last day's body.
        var (wicks, body) = (plot.Elements(Svg + "line").Skip(4).ToList(), plot.Elements(Svg + "rect").Last());
        // Horizontal lines whose x1 exceeds x2 by more than 300 pixels, which keeps only the
        // reference lines.
        var lines = svg.Descendants(Svg + "line").Where(l => Number(l, "y1") == Number(l, "y2") && Number(l, "x1") - Number(l, "x2") > 300).ToList();
        Assert.All(lines, l => Assert.Equal((string)wicks[0].Attribute("stroke"), (string)l.Attribute("stroke")));
        Assert.NotEqual("none", (string)wicks[0].Attribute("stroke"));
        // Five expected y values: 12 at the last low (wicks[1].y1), and the maxima high 16, low
        // 12, open 13 (the body's bottom) and close 15 (the body's top).
        var tops = new[] { Number(wicks[1], "y1"), Number(wicks[0], "y1"), Number(wicks[1], "y1"), Number(body, "y") + Number(body, "height"), Number(body, "y") };
        // Compared as sorted lists rounded to 0.1, since the two lines at 12 share a height.
        Assert.Equal(tops.Select(v => Math.Round(v, 1)).OrderBy(v => v), lines.Select(l => Math.Round(Number(l, "y1"), 1)).OrderBy(v => v));
    }

    // On a radial bar a fitted trendline is laid out and drawn as a curve through more points than the four values.
    [Fact]
    public void TrendlineOnARadialPlotIsDrawnAsACurve()
    {
        // The first Replace puts radial axis mode into the plot's config ahead of its existing
        // overlays entry.
        Paint(TrendlineData.Replace("'config': {", "'config': { 'axisMode': 'radial',").Replace("OVERLAY", "{ 'type': 'exponentialTrendline' }"), out var svg);
        // More than four vertices shows the curve was sampled between the four data points.
        Assert.True(((string)svg.Descendants(Svg + "polyline").Single().Attribute("points")).Split(' ').Length > 4);
    }
}
