/*
 * Checks the SVG that cartesian and related plots paint from JSON options. It covers bar, line,
 * area, scatter, candlestick, hloc, waterfall, text, funnel and mirror layouts, colour, size and
 * stock legends, and edge cases such as null values and missing fields. Most tests paint through
 * Painting.Paint, collect marks by SVG tag, and compare ratios of measured sizes so the results do
 * not depend on the absolute scale. Many then hit-test a mark's centre to confirm it maps back to
 * the expected data item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using SvgRendering;
using Xunit;
using static Painting;

public class CartesianChartTests
{
    /// <summary>
    /// Amounts 10, 20 and 15 give bar ratios 1, 2 and 1.5, and costs 4, 8 and 12 rise steadily;
    /// several tests rely on these numbers.
    /// </summary>
    private const string Sales = @"""data"": [{ ""name"": ""sales"", ""values"": [ { ""month"": ""Jan"", ""amount"": 10, ""cost"": 4 }, { ""month"": ""Feb"", ""amount"": 20, ""cost"": 8 }, { ""month"": ""Mar"", ""amount"": 15, ""cost"": 12 } ] }]";

    /// <summary>
    /// Wraps one plot's JSON together with the Sales data into a full option string and paints it.
    /// </summary>
    private static (FlexDV chart, SvgRenderEngine engine) PaintSales(string plot)
    {
        return Paint("{ " + Sales + @", ""plots"": [" + plot + "] }");
    }

    /// <summary>
    /// Parses an SVG points attribute made of space-separated "x,y" pairs; double.Parse here uses
    /// the current culture.
    /// </summary>
    private static List<(double x, double y)> Points(XElement element)
    {
        return ((string)element.Attribute("points")).Split(' ')
            .Select(p => p.Split(',')).Select(p => (double.Parse(p[0]), double.Parse(p[1]))).ToList();
    }

    /// <summary>
    /// Hit-tests a position, asserts that it lands on a data point, and returns that point's month
    /// field.
    /// </summary>
    private static string HitMonth(FlexDV chart, double x, double y)
    {
        var hit = chart.HitTest(new _Point(x, y));
        Assert.Equal(ElementType.DataPoint, hit.model.type);
        return ((IPointModel)hit.model).item["month"].ToString();
    }

    [Fact]
    public void SwappedBarPlotDrawsHorizontalBarsAsLongAsTheirValues()
    {
        var (chart, engine) = PaintSales(@"{ ""type"": ""bar"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" } }, ""config"": { ""swapAxes"": true } }");
        var bars = Marks(engine, "rect");
        Assert.Equal(3, bars.Count);
        var widths = bars.Select(b => (double)b.Attribute("width")).ToList();
        // With swapped axes a bar's length is its width: 20/10 = 2 and 15/10 = 1.5, and every bar
        // starts from the same x.
        Assert.Equal(2.0, widths[1] / widths[0], 3);
        Assert.Equal(1.5, widths[2] / widths[0], 3);
        Assert.All(bars, b => Assert.Equal((double)bars[0].Attribute("x"), (double)b.Attribute("x")));
        var mar = bars[2];
        Assert.Equal("Mar", HitMonth(chart, (double)mar.Attribute("x") + (double)mar.Attribute("width") / 2, (double)mar.Attribute("y") + (double)mar.Attribute("height") / 2));
    }

    [Fact]
    public void LinePlotDrawsALineThroughTheValuesAtTheCategoryCentres()
    {
        var (chart, engine) = PaintSales(@"{ ""type"": ""line"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" } } }");
        var points = Points(Assert.Single(Marks(engine, "polyline")));
        Assert.Equal(3, points.Count);
        // Equal gaps between points show that the category bands are evenly sized.
        Assert.Equal(points[1].x - points[0].x, points[2].x - points[1].x, 3);
        Assert.True(points[1].x - points[0].x > 100, "three categories share the plot's width, each point at the centre of its band");
        // SVG y grows downward, so Feb's 20 has the smallest y and Jan's 10 the largest.
        Assert.True(points[1].y < points[2].y && points[2].y < points[0].y);
        Assert.Equal("Feb", HitMonth(chart, points[1].x, points[1].y));
    }

    [Fact]
    public void BezierLinePlotCurvesThroughPointsBetweenTheValues()
    {
        var (chart, engine) = PaintSales(@"{ ""type"": ""line"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" } }, ""config"": { ""lineAspect"": ""BezierCurve"" } }");
        var points = Points(Assert.Single(Marks(engine, "polyline")));
        Assert.True(points.Count > 3, "the curve is sampled between the three values, not drawn as straight segments");
    }

    [Fact]
    public void MinorGridLinesFallATenthOfTheMajorUnitApart()
    {
        // The minor grid is switched on only for the y axis that carries the bar plot.
        var (chart, engine) = Paint("{ " + Sales + @", ""plots"": [{ ""name"": ""p"", ""type"": ""bar"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" } } }],
            ""config"": { ""plotAreas"": [{ ""axes"": [{ ""type"": ""x"", ""plots"": [""p""] }, { ""type"": ""y"", ""plots"": [""p""], ""minorGrid"": true }] }] } }");
        var minor = engine.Document.Descendants(Svg + "g").Where(g => (string)g.Attribute("class") == "MinorLine").ToList();
        Assert.Equal(20, minor.Count); // ticks 0, 10 and 20, so a minor line at each whole value from 1 to 20
    }

    [Fact]
    public void AreaPlotFillsFromTheValuesDownToTheAxis()
    {
        var (chart, engine) = PaintSales(@"{ ""type"": ""Area"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" } } }");
        var area = Marks(engine, "polygon").First();
        var points = Points(area);
        // Three value points plus two more close the polygon, and those last two share one y, the
        // baseline.
        Assert.Equal(5, points.Count);
        Assert.Equal(points[3].y, points[4].y);
        // Measured from that baseline, Feb's height over Jan's is 20/10 = 2.
        Assert.Equal(2.0, (points[3].y - points[1].y) / (points[3].y - points[0].y), 3);
        Assert.Equal("Jan", HitMonth(chart, points[0].x, points[0].y));
    }

    /// <summary>
    /// Each symbol shape maps to one SVG element kind; plus and x draw two lines per item, so three
    /// items give six.
    /// </summary>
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
        // Cost is the category here, so each item's x comes from its cost.
        var (chart, engine) = PaintSales(@"{ ""type"": ""Scatter"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""cost"" } }, ""config"": { ""style"": { ""symbolShape"": """ + shape + @""" } } }");
        Assert.Equal(count, Marks(engine, tag).Count);
        // No mark of the other three tags may appear.
        Assert.DoesNotContain(Marks(engine, "rect").Concat(Marks(engine, "ellipse")).Concat(Marks(engine, "polygon")).Concat(Marks(engine, "line")), e => e.Name.LocalName != tag);
        if (shape == "dot")
        {
            var dots = Marks(engine, "ellipse");
            var ys = dots.Select(d => (double)d.Attribute("cy")).ToList();
            // Scatter y follows amount: Feb's 20 is highest on screen and Jan's 10 lowest.
            Assert.True(ys[1] < ys[2] && ys[2] < ys[0]);
            var hit = chart.HitTest(new _Point((double)dots[2].Attribute("cx"), ys[2]));
            // The third dot is Mar, whose cost is 12.
            Assert.Equal(12.0, double.Parse(((IPointModel)hit.model).item["cost"].ToString()));
        }
    }

    /// <summary>
    /// Mon opens at 5 and closes at 10 within 3 to 12, Tue falls from 10 to 9, and Wed opens at its
    /// low of 9 and closes at 18.
    /// </summary>
    private const string Prices = @"""data"": [{ ""name"": ""prices"", ""values"": [ { ""day"": ""Mon"", ""high"": 12, ""low"": 3, ""open"": 5, ""close"": 10 }, { ""day"": ""Tue"", ""high"": 15, ""low"": 8, ""open"": 10, ""close"": 9 }, { ""day"": ""Wed"", ""high"": 20, ""low"": 9, ""open"": 9, ""close"": 18 } ] }]";

    private static (FlexDV chart, SvgRenderEngine engine) PaintStock(string type)
    {
        // The values field is an object naming the high, low, open and close fields.
        return Paint("{ " + Prices + @", ""plots"": [{ ""type"": """ + type + @""", ""data"": ""prices"", ""encodings"": { ""values"": [{ ""field"": { ""high"": ""high"", ""low"": ""low"", ""open"": ""open"", ""close"": ""close"" } }], ""category"": { ""field"": ""day"" } } }] }");
    }

    private static double Y(XElement line, string end) => (double)line.Attribute(end);

    [Fact]
    public void CandlestickPlotDrawsABodyFromOpenToCloseAndWicksToHighAndLow()
    {
        var (chart, engine) = PaintStock("candlestickPlot");
        var bodies = Marks(engine, "rect");
        var wicks = Marks(engine, "line");
        Assert.Equal(3, bodies.Count);
        Assert.Equal(5, wicks.Count); // Wed opens at its low, so it has no lower wick
        // Every body is drawn with a stroke width of 1.
        Assert.All(bodies, b => Assert.Equal("1", (string)b.Attribute("stroke-width")));
        // Mon: open 5, close 10, high 12, low 3; the body spans 5 of the 17 units from low to high
        var mon = bodies[0];
        double top = (double)mon.Attribute("y"), height = (double)mon.Attribute("height");
        // The upper wick's lower end meets the body top and the lower wick's upper end meets the
        // body bottom; Max and Min pick the right end whichever way round the line is written.
        Assert.Equal(top, Math.Max(Y(wicks[0], "y1"), Y(wicks[0], "y2")), 3);
        Assert.Equal(top + height, Math.Min(Y(wicks[1], "y1"), Y(wicks[1], "y2")), 3);
        double high = Math.Min(Y(wicks[0], "y1"), Y(wicks[0], "y2")), low = Math.Max(Y(wicks[1], "y1"), Y(wicks[1], "y2"));
        // Body height over the wick span is (10 - 5) / (12 - 3) = 5/9.
        Assert.Equal(5.0 / 9.0, height / (low - high), 3);
        var centre = (double)mon.Attribute("x") + (double)mon.Attribute("width") / 2;
        // The wick runs through the horizontal centre of the body.
        Assert.Equal(centre, (double)wicks[0].Attribute("x1"), 3);
        Assert.Equal("Mon", ((IPointModel)chart.HitTest(new _Point(centre, top + height / 2)).model).item["day"].ToString());
    }

    [Fact]
    public void HlocPlotDrawsAHighLowLineWithOpenAndCloseTicks()
    {
        var (chart, engine) = PaintStock("hloc");
        var lines = Marks(engine, "line");
        // Each of the three days draws a range line, an open tick and a close tick, so Wed's three
        // lines are indices 6 to 8.
        Assert.Equal(9, lines.Count);
        // Wed: high 20, low 9, open 9, close 18
        var range = lines[6];
        Assert.Equal((double)range.Attribute("x1"), (double)range.Attribute("x2"));
        double high = Y(range, "y1"), low = Y(range, "y2");
        var open = lines[7];
        var close = lines[8];
        // Wed opens at its low, so the open tick sits at the low end of the range.
        Assert.Equal(low, Y(open, "y1"), 3);
        // Close 18 lies (20 - 18) / (20 - 9) = 2/11 of the way down from the high.
        Assert.Equal(2.0 / 11.0, (Y(close, "y1") - high) / (low - high), 3);
        // The open tick reaches to the left of the range line and the close tick to its right.
        Assert.True((double)open.Attribute("x1") < (double)range.Attribute("x1") && (double)close.Attribute("x2") > (double)range.Attribute("x1"));
        Assert.Equal("Wed", ((IPointModel)chart.HitTest(new _Point((double)range.Attribute("x1"), (high + low) / 2)).model).item["day"].ToString());
    }

    // Two stock values and a colour encoding on the values' names (field '') give a legend item each,
    // drawn as the stock legend symbol: a line in the item's colour.
    [Theory]
    [InlineData("candlestickPlot")]
    [InlineData("hloc")]
    public void StockLegendItemsDrawALineInTheirColour(string type)
    {
        // The second values entry swaps open and close, so the two value series differ.
        var (_, engine) = Paint("{ " + Prices + @", ""plots"": [{ ""type"": """ + type + @""", ""data"": ""prices"", ""encodings"": { ""values"": [{ ""field"": { ""high"": ""high"", ""low"": ""low"", ""open"": ""open"", ""close"": ""close"" } }, { ""field"": { ""high"": ""high"", ""low"": ""low"", ""open"": ""close"", ""close"": ""open"" } }], ""category"": { ""field"": ""day"" }, ""color"": { ""field"": """" } } }],
            ""config"": { ""plotAreas"": [{ ""legends"": [{ ""type"": ""color"", ""position"": ""bottom"" }] }] } }");
        var symbols = engine.Document.Descendants(Svg + "g").Where(g => (string)g.Attribute("class") == "_LegendItemView").Select(g => g.Elements().Single()).ToList();
        Assert.Equal(new[] { "line", "line" }, symbols.Select(s => s.Name.LocalName));
        // Ignoring strokes of none, the two legend lines use two different colours.
        Assert.Equal(2, symbols.Select(s => (string)s.Attribute("stroke")).Where(s => s != "none").Distinct().Count());
    }

    [Fact]
    public void ValuesNameLegendGivesEachValuesLineItsItemColour()
    {
        var (_, engine) = Paint("{ " + Sales + @", ""plots"": [{ ""type"": ""line"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }, { ""field"": ""cost"" }], ""category"": { ""field"": ""month"" }, ""color"": { ""field"": """" } } }],
            ""config"": { ""plotAreas"": [{ ""legends"": [{ ""type"": ""color"", ""position"": ""bottom"" }] }] } }");
        var items = engine.Document.Descendants(Svg + "g").Where(g => (string)g.Attribute("class") == "_LegendItemView").Select(g => (string)g.Elements().Single().Attribute("fill")).ToList();
        Assert.Equal(2, items.Distinct().Count());
        // Legend fills match the polylines' strokes in order, tying each line to its legend item.
        Assert.Equal(items, Marks(engine, "polyline").Select(l => (string)l.Attribute("stroke")));
    }

    [Fact]
    public void WaterfallPlotDrawsEachBarFromWhereTheLastOneEnded()
    {
        var (chart, engine) = PaintSales(@"{ ""type"": ""waterfall"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" } }, ""config"": { ""bar"": { ""waterfall"": {} } } }");
        var bars = Marks(engine, "rect");
        Assert.Equal(3, bars.Count);
        double Top(XElement b) => (double)b.Attribute("y");
        double Bottom(XElement b) => (double)b.Attribute("y") + (double)b.Attribute("height");
        Assert.Equal(Top(bars[0]), Bottom(bars[1]), 3);
        Assert.Equal(Top(bars[1]), Bottom(bars[2]), 3);
        Assert.Equal(2.0, (double)bars[1].Attribute("height") / (double)bars[0].Attribute("height"), 3);
        Assert.Equal(1.5, (double)bars[2].Attribute("height") / (double)bars[0].Attribute("height"), 3);
        Assert.Equal("Feb", HitMonth(chart, (double)bars[1].Attribute("x") + (double)bars[1].Attribute("width") / 2, (Top(bars[1]) + Bottom(bars[1])) / 2));
    }

    [Fact]
    public void TextPlotWritesEachValueInItsCategoryColumn()
    {
        var (chart, engine) = PaintSales(@"{ ""type"": ""Text"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" } } }");
        var texts = Marks(engine, "g").SelectMany(g => g.Elements(Svg + "text")).ToList();
        Assert.Equal(new[] { "10.00", "20.00", "15.00" }, texts.Select(t => t.Value));
        var columns = engine.Document.Descendants(Svg + "text").Where(t => t.Value == "Jan" || t.Value == "Feb").Select(t => (double)t.Attribute("x")).ToList();
        Assert.Equal(columns[1] - columns[0], (double)texts[1].Attribute("x") - (double)texts[0].Attribute("x"), 3);
        Assert.Equal("Jan", HitMonth(chart, (double)texts[0].Attribute("x") + 18, (double)texts[0].Attribute("y") - 7));
    }

    [Fact]
    public void ColorEncodingGivesEachSeriesItsColourAndALegendItem()
    {
        var (chart, engine) = Paint(@"{
            ""data"": [{ ""name"": ""sales"", ""values"": [ { ""month"": ""Jan"", ""region"": ""N"", ""amount"": 10 }, { ""month"": ""Feb"", ""region"": ""N"", ""amount"": 20 }, { ""month"": ""Jan"", ""region"": ""S"", ""amount"": 5 }, { ""month"": ""Feb"", ""region"": ""S"", ""amount"": 15 } ] }],
            ""plots"": [{ ""type"": ""bar"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" }, ""details"": [{ ""field"": ""region"" }], ""color"": { ""field"": ""region"", ""aggregate"": ""First"" } } }],
            ""config"": { ""plotAreas"": [{ ""legends"": [{ ""type"": ""color"", ""position"": ""right"" }] }] }
        }");
        var bars = Marks(engine, "rect");
        Assert.Equal(4, bars.Count);
        var fills = bars.Select(b => (string)b.Attribute("fill")).ToList();
        // Details split the bars by region: N's two bars share one fill and S's two share another.
        Assert.Equal(fills[0], fills[1]);
        Assert.Equal(fills[2], fills[3]);
        Assert.NotEqual(fills[0], fills[2]);
        var items = engine.Document.Descendants(Svg + "g").Where(g => (string)g.Attribute("class") == "_LegendItemView").ToList();
        // Legend items list the regions in data order, and each item's rect symbol is filled like
        // its bars.
        Assert.Equal(new[] { "N", "S" }, items.Select(g => g.Value));
        Assert.Equal(new[] { fills[0], fills[2] }, items.Select(g => (string)g.Element(Svg + "rect").Attribute("fill")));
        // No title is set in the options, yet the legend model's title is the colour field's name.
        Assert.Equal("region", chart.Model.plotAreas.Single().legends.Single().title);
    }

    [Fact]
    public void ColorLegendWritesThreeLetterNamesWhole()
    {
        var (_, engine) = Paint(@"{
            ""data"": [{ ""name"": ""t"", ""values"": [ { ""q"": ""Q1"", ""team"": ""Ann"", ""pts"": 8 }, { ""q"": ""Q2"", ""team"": ""Ann"", ""pts"": 12 }, { ""q"": ""Q1"", ""team"": ""Bob"", ""pts"": 5 }, { ""q"": ""Q2"", ""team"": ""Bob"", ""pts"": 9 }, { ""q"": ""Q1"", ""team"": ""Cid"", ""pts"": 11 }, { ""q"": ""Q2"", ""team"": ""Cid"", ""pts"": 4 } ] }],
            ""plots"": [{ ""type"": ""bar"", ""data"": ""t"", ""encodings"": { ""values"": [{ ""field"": ""pts"" }], ""category"": { ""field"": ""q"" }, ""details"": [{ ""field"": ""team"" }], ""color"": { ""field"": ""team"", ""aggregate"": ""First"" } } }],
            ""config"": { ""plotAreas"": [{ ""legends"": [{ ""type"": ""color"", ""position"": ""bottom"" }] }] }
        }");
        var items = engine.Document.Descendants(Svg + "g").Where(g => (string)g.Attribute("class") == "_LegendItemView").ToList();
        // Each item's text must be the full three-letter name.
        Assert.Equal(new[] { "Ann", "Bob", "Cid" }, items.Select(g => g.Value));
    }

    [Fact]
    public void ColorEncodingOnALineDrawsEachLineInItsLegendItemsColour()
    {
        var (_, engine) = Paint(@"{
            ""data"": [{ ""name"": ""sales"", ""values"": [ { ""month"": ""Jan"", ""region"": ""N"", ""amount"": 10 }, { ""month"": ""Feb"", ""region"": ""N"", ""amount"": 20 }, { ""month"": ""Jan"", ""region"": ""S"", ""amount"": 5 }, { ""month"": ""Feb"", ""region"": ""S"", ""amount"": 15 } ] }],
            ""plots"": [{ ""type"": ""line"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" }, ""details"": [{ ""field"": ""region"" }], ""color"": { ""field"": ""region"", ""aggregate"": ""First"" } } }],
            ""config"": { ""plotAreas"": [{ ""legends"": [{ ""type"": ""color"" }] }] }
        }");
        // Line series use a polygon legend symbol whose fill matches its line's stroke.
        var symbols = engine.Document.Descendants(Svg + "g").Where(g => (string)g.Attribute("class") == "_LegendItemView").Select(g => (string)g.Element(Svg + "polygon").Attribute("fill")).ToList();
        Assert.Equal(symbols, Marks(engine, "polyline").Select(l => (string)l.Attribute("stroke")));
        Assert.Equal(2, symbols.Distinct().Count());
    }

    [Fact]
    public void ColorEncodingOnNumbersShadesThePointsAlongTheGradientLegend()
    {
        var (chart, engine) = Paint("{ " + Sales + @",
            ""plots"": [{ ""type"": ""Scatter"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" }, ""color"": { ""field"": ""amount"" } } }],
            ""config"": { ""plotAreas"": [{ ""legends"": [{ ""type"": ""color"", ""position"": ""right"" }] }] }
        }");
        // A numeric colour field produces a single gradient, which the legend rect's url fill
        // refers to by id.
        var gradient = engine.Document.Descendants(Svg + "linearGradient").Single();
        var legendFill = engine.Document.Descendants(Svg + "rect").Select(r => (string)r.Attribute("fill")).Single(f => f?.StartsWith("url(") == true);
        Assert.Equal("url(#" + (string)gradient.Attribute("id") + ")", legendFill);
        var stops = gradient.Elements(Svg + "stop").Select(s => (string)s.Attribute("stop-color")).ToList();
        var fills = Marks(engine, "polygon").Select(p => (string)p.Attribute("fill")).ToList();
        // The largest amount, Feb's 20, takes the gradient's last stop colour.
        Assert.Equal(stops.Last(), fills[1]);
        // The three point fills differ from one another and from the first stop colour.
        Assert.Equal(4, fills.Append(stops[0]).Distinct().Count());
        Assert.Equal("amount", chart.Model.plotAreas.Single().legends.Single().title);
        Assert.DoesNotContain(engine.Document.Descendants(Svg + "text"), t => (string)t.Attribute("fill") == "middle");
    }

    [Fact]
    public void MirrorBarPlotDrawsEachMirrorGroupInItsOwnHalf()
    {
        var (chart, engine) = Paint(@"{
            ""data"": [{ ""name"": ""sales"", ""values"": [ { ""month"": ""Jan"", ""region"": ""N"", ""amount"": 10 }, { ""month"": ""Feb"", ""region"": ""N"", ""amount"": 20 }, { ""month"": ""Jan"", ""region"": ""S"", ""amount"": 5 }, { ""month"": ""Feb"", ""region"": ""S"", ""amount"": 15 } ] }],
            ""plots"": [{ ""type"": ""bar"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" }, ""details"": [{ ""field"": ""region"", ""group"": ""mirror"" }] } }]
        }");
        var bars = Marks(engine, "rect");
        Assert.Equal(4, bars.Count);
        var heights = bars.Select(b => (double)b.Attribute("height")).ToList();
        // Heights relative to Jan N's 10: Feb N 20, Jan S 5 and Feb S 15 give 2, 0.5 and 1.5.
        Assert.Equal(new[] { 2.0, 0.5, 1.5 }, new[] { heights[1] / heights[0], heights[2] / heights[0], heights[3] / heights[0] }.Select(h => Math.Round(h, 3)));
        Assert.True((double)bars[1].Attribute("x") + (double)bars[1].Attribute("width") < (double)bars[2].Attribute("x"), "the second group stands beside the first");
        var s = bars[2];
        var hit = chart.HitTest(new _Point((double)s.Attribute("x") + (double)s.Attribute("width") / 2, (double)s.Attribute("y") + (double)s.Attribute("height") / 2));
        // The centre of the third bar is Jan S, whose amount is 5.
        Assert.Equal(5.0, double.Parse(((IPointModel)hit.model).item["amount"].ToString()));
    }

    [Fact]
    public void BarFunnelDrawsEachStageCentredAndAsLongAsItsValueAgainstTheLongest()
    {
        var (chart, engine) = Paint(@"{
            ""data"": [{ ""name"": ""sales"", ""values"": [ { ""stage"": ""Visit"", ""amount"": 30 }, { ""stage"": ""Cart"", ""amount"": 20 }, { ""stage"": ""Buy"", ""amount"": 10 } ] }],
            ""plots"": [{ ""type"": ""pie"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""stage"" } }, ""config"": { ""bar"": { ""funnelType"": ""bar"" } } }]
        }");
        // A pie plot with funnelType bar draws each stage as a polygon.
        var stages = Marks(engine, "polygon").Select(Points).ToList();
        Assert.Equal(3, stages.Count);
        var spans = stages.Select(p => (top: p.Min(q => q.y), bottom: p.Max(q => q.y), width: p.Max(q => q.x) - p.Min(q => q.x))).ToList();
        // Every stage is more than 20 units wide.
        Assert.All(spans, s => Assert.True(s.width > 20));
        // Stage heights relative to Visit's 30: Cart's 20 gives 2/3 and Buy's 10 gives 1/3, and
        // all stages share one vertical centre.
        Assert.Equal(2.0 / 3.0, (spans[1].bottom - spans[1].top) / (spans[0].bottom - spans[0].top), 3);
        Assert.Equal(1.0 / 3.0, (spans[2].bottom - spans[2].top) / (spans[0].bottom - spans[0].top), 3);
        Assert.All(spans, s => Assert.Equal((spans[0].top + spans[0].bottom) / 2, (s.top + s.bottom) / 2, 3));
        var cart = stages[1];
        var hit = chart.HitTest(new _Point(cart.Average(q => q.x), (spans[1].top + spans[1].bottom) / 2));
        Assert.Equal("Cart", ((IPointModel)hit.model).item["stage"].ToString());
    }

    [Fact]
    public void SizeEncodingDrawsBubblesGrowingWithTheirSize()
    {
        var (chart, engine) = Paint(@"{
            ""data"": [{ ""name"": ""sales"", ""values"": [ { ""month"": ""Jan"", ""amount"": 10, ""size"": 3 }, { ""month"": ""Feb"", ""amount"": 20, ""size"": 6 }, { ""month"": ""Mar"", ""amount"": 15, ""size"": 9 } ] }],
            ""plots"": [{ ""type"": ""Scatter"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" }, ""size"": { ""field"": ""size"" } }, ""config"": { ""style"": { ""symbolShape"": ""dot"" } } }],
            ""config"": { ""plotAreas"": [{ ""legends"": [{ ""type"": ""size"", ""position"": ""none"" }] }] }
        }");
        var bubbles = Marks(engine, "ellipse");
        Assert.Equal(3, bubbles.Count);
        var radii = bubbles.Select(b => (double)b.Attribute("rx")).ToList();
        // Radii grow with sizes 3, 6 and 9 and stay under 100.
        Assert.True(radii[0] < radii[1] && radii[1] < radii[2] && radii[2] < 100);
        var ys = bubbles.Select(b => (double)b.Attribute("cy")).ToList();
        Assert.True(ys[1] < ys[2] && ys[2] < ys[0]);
        Assert.Equal("Mar", HitMonth(chart, (double)bubbles[2].Attribute("cx"), ys[2]));
    }

    [Fact]
    public void SizeLegendListsTheSizeRangesWithSymbolsAsLargeAsTheirBubblesInColumnsAtTheRight()
    {
        var (chart, engine) = Paint(@"{
            ""data"": [{ ""name"": ""sales"", ""values"": [ { ""month"": ""Jan"", ""amount"": 10, ""size"": 3 }, { ""month"": ""Feb"", ""amount"": 20, ""size"": 6 }, { ""month"": ""Mar"", ""amount"": 15, ""size"": 9 } ] }],
            ""plots"": [{ ""type"": ""Scatter"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" }, ""size"": { ""field"": ""size"" } }, ""config"": { ""style"": { ""symbolShape"": ""dot"", ""symbolSize"": 8 } } }],
            ""config"": { ""plotAreas"": [{ ""legends"": [{ ""type"": ""size"", ""position"": ""right"", ""orientation"": ""vertical"" }] }] }
        }");
        var items = engine.Document.Descendants(Svg + "g").Where(g => (string)g.Attribute("class") == "_LegendItemView").ToList();
        // The size range 3 to 9 is split into six one-unit bins, labelled with two decimals.
        Assert.Equal(new[] { "3.00-4.00", "4.00-5.00", "5.00-6.00", "6.00-7.00", "7.00-8.00", "8.00-9.00" }, items.Select(i => i.Value));
        var symbols = items.Select(i => i.Element(Svg + "ellipse")).ToList();
        // Each legend radius is 4 times the item's size step of 1 to 6, and bubbles of size 3, 6
        // and 9 use the radii of the first, fourth and sixth steps.
        Assert.Equal(new[] { 4.0, 8, 12, 16, 20, 24 }, symbols.Select(s => (double)s.Attribute("rx")));
        var bubbles = Marks(engine, "ellipse");
        Assert.Equal(new[] { 4.0, 16, 24 }, bubbles.Select(b => (double)b.Attribute("rx")));
        var columns = symbols.GroupBy(s => (double)s.Attribute("cx")).ToList();
        // Grouping by cx gives two columns of symbols, both to the right of every bubble, each
        // ordered top to bottom and ending above y 300.
        Assert.Equal(2, columns.Count);
        Assert.True(columns[0].Key > bubbles.Max(b => (double)b.Attribute("cx") + (double)b.Attribute("rx")));
        Assert.All(columns, c => Assert.True(c.Zip(c.Skip(1), (a, b) => (double)a.Attribute("cy") < (double)b.Attribute("cy")).All(b => b)));
        Assert.True(symbols.All(s => (double)s.Attribute("cy") + (double)s.Attribute("ry") < 300));
        var legend = (IItemizedLegendModel)chart.Model.plotAreas.Single().legends.Single();
        Assert.Equal(new double?[] { 1, 2, 3, 4, 5, 6 }, legend.items.Select(i => i.size));
    }

    [Fact]
    public void ABarWithNoValueIsLeftOutAndTheOthersDraw()
    {
        var (chart, engine) = Paint(@"{
            ""data"": [{ ""name"": ""sales"", ""values"": [ { ""month"": ""Jan"", ""amount"": 10 }, { ""month"": ""Feb"", ""amount"": null }, { ""month"": ""Mar"", ""amount"": 15 } ] }],
            ""plots"": [{ ""type"": ""bar"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" } } }]
        }");
        var bars = Marks(engine, "rect");
        Assert.Equal(2, bars.Count);
        // Feb's null is left out, so the two bars are Jan's 10 and Mar's 15, a ratio of 1.5.
        Assert.Equal(1.5, (double)bars[1].Attribute("height") / (double)bars[0].Attribute("height"), 3);
    }

    [Fact]
    public void AFieldTheDataLacksLeavesThePlotEmpty()
    {
        var (_, engine) = PaintSales(@"{ ""type"": ""line"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""price"" }], ""category"": { ""field"": ""month"" } } }");
        // A values field missing from every item draws no line at all.
        Assert.Empty(Marks(engine, "polyline"));
    }

    [Fact]
    public void ScatterDataLabelIsCentredOnItsSymbol()
    {
        var (chart, engine) = PaintSales(@"{ ""type"": ""Scatter"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""cost"" }, ""text"": [{ ""field"": ""amount"" }] }, ""config"": { ""style"": { ""symbolShape"": ""dot"" }, ""text"": [{ ""template"": ""{amount.value}"", ""format"": { ""value"": ""n0"" } }] } }");
        var cx = Number(Marks(engine, "ellipse")[0], "cx");
        var y = Number(engine.Document.Descendants(Svg + "text").Single(t => t.Value == "10"), "y") - 5;
        // Points 10 units to either side of the dot's centre, just above the "10" label's y, both
        // hit the label, so the label spans the centre.
        Assert.Equal(ElementType.DataPointLabel, chart.HitTest(new _Point(cx - 10, y)).model.type);
        Assert.Equal(ElementType.DataPointLabel, chart.HitTest(new _Point(cx + 10, y)).model.type);
    }

    [Theory]
    [InlineData("vertical")]
    [InlineData("horizontal")]
    public void LegendMaxWidthWiderThanTheLegendKeepsItsItemNames(string orientation)
    {
        var (_, engine) = Paint(@"{
            ""data"": [{ ""name"": ""sales"", ""values"": [ { ""month"": ""Jan"", ""region"": ""N"", ""amount"": 10 }, { ""month"": ""Jan"", ""region"": ""S"", ""amount"": 5 } ] }],
            ""plots"": [{ ""type"": ""bar"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" }, ""details"": [{ ""field"": ""region"" }], ""color"": { ""field"": ""region"", ""aggregate"": ""First"" } } }],
            ""config"": { ""plotAreas"": [{ ""legends"": [{ ""type"": ""color"", ""position"": ""right"", ""maxWidth"": 150, ""orientation"": """ + orientation + @""" }] }] }
        }");
        var items = engine.Document.Descendants(Svg + "g").Where(g => (string)g.Attribute("class") == "_LegendItemView").ToList();
        // Names are compared after trimming surrounding whitespace.
        Assert.Equal(new[] { "N", "S" }, items.Select(g => g.Value.Trim()));
    }

    [Fact]
    public void CandlestickPointWithNoPricesGivesNoTrackers()
    {
        var (chart, _) = Paint(@"{
            ""data"": [{ ""name"": ""prices"", ""values"": [ { ""day"": ""Mon"", ""high"": 12, ""low"": 3, ""open"": 5, ""close"": 10 }, { ""day"": ""Tue"", ""high"": null, ""low"": null, ""open"": null, ""close"": null } ] }],
            ""plots"": [{ ""type"": ""candlestickPlot"", ""data"": ""prices"", ""encodings"": { ""values"": [{ ""field"": { ""high"": ""high"", ""low"": ""low"", ""open"": ""open"", ""close"": ""close"" } }], ""category"": { ""field"": ""day"" } }, ""config"": { ""trackers"": [{ ""type"": ""CrossY"" }] } }]
        }");
        // Reads the laid-out points of the only plot and casts them to the tracker view model.
        var points = chart.Model.plotAreas.Single().plotsPanes.Single().plots.Single().points.Cast<IShowTrackerViewModel>().ToList();
        Assert.Equal(2, points.Count);
        Assert.NotEmpty(points[0]._tracker());
        // Tue's all-null prices give no trackers, while Mon's give some.
        Assert.Empty(points[1]._tracker());
    }

    // A bar fill written as a linear-gradient string is read as a gradient and drawn through its definition.
    [Fact]
    public void BarFillWrittenAsALinearGradientIsDrawnAsOne()
    {
        var (_, engine) = Paint(@"{ 'data': [{ 'name': 'd', 'values': [ { 'x': 'a', 'y': 1 } ] }],
            'plots': [{ 'type': 'bar', 'data': 'd', 'encodings': { 'values': [{ 'field': 'y' }], 'category': { 'field': 'x' } },
                'config': { 'style': { 'fill': 'linear-gradient(red)' } } }] }");
        // The rect fill refers to the single linearGradient by its id, and that gradient's one
        // stop is red, written as #ff0000.
        Assert.Equal("url(#" + (string)engine.Document.Descendants(Svg + "linearGradient").Single().Attribute("id") + ")", (string)Marks(engine, "rect").Single().Attribute("fill"));
        Assert.Equal("#ff0000", (string)engine.Document.Descendants(Svg + "stop").Single().Attribute("stop-color"));
    }

    // The first value axis crosses the categories at Feb; the second, on the left too, stands left of the plot, not over the bars.
    [Fact]
    public void LeftAxisBesideAnAxisAtAnOriginStandsLeftOfThePlot()
    {
        // The first y axis has origin 2, and the second y axis serves only the line plot q.
        var (_, engine) = Paint("{ " + Sales + @", ""plots"": [{ ""name"": ""p"", ""type"": ""bar"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" } } },
            { ""name"": ""q"", ""type"": ""line"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""cost"" }], ""category"": { ""field"": ""month"" } } }],
            ""config"": { ""plotAreas"": [{ ""axes"": [{ ""type"": ""x"", ""plots"": [""p"", ""q""] }, { ""type"": ""y"", ""plots"": [""p""], ""origin"": 2 }, { ""type"": ""y"", ""plots"": [""q""] }] }] } }");
        // The last y-axis group is taken as the second axis, and its line must start at or left of
        // the leftmost bar.
        var axisLine = engine.Document.Descendants(Svg + "g").Where(g => (string)g.Attribute("class") == "y-axis").Last().Element(Svg + "line");
        Assert.True(Number(axisLine, "x1") <= Marks(engine, "rect").Min(r => Number(r, "x")));
    }

    // Laid out only: painting a stacked plot stops earlier, in the view order comparer.
    [Fact]
    public void StackedFunnelStageStaysInsideItsCategoryBand()
    {
        // The chart is built with a 400 by 300 size and laid out without painting.
        var chart = new FlexDV(Option(@"{
            'data': [{ 'name': 's', 'values': [ { 'st': 'Visit', 'r': 'N', 'a': 30 }, { 'st': 'Visit', 'r': 'S', 'a': 20 }, { 'st': 'Cart', 'r': 'N', 'a': 20 }, { 'st': 'Cart', 'r': 'S', 'a': 10 } ] }],
            'plots': [{ 'type': 'pie', 'data': 's', 'encodings': { 'values': [{ 'field': 'a' }], 'category': { 'field': 'st' }, 'details': [{ 'field': 'r', 'group': 'stack' }] },
                'config': { 'bar': { 'topWidth': 0.8, 'bottomWidth': 0.2 } } }] }"), new _Size(400, 300), new SvgRenderEngine(), null, null);
        chart.Layout();
        // A point inside the funnel's band hits a point model, while one near the left edge does
        // not; the ?. covers HitTest returning null there.
        Assert.IsAssignableFrom<IPointModel>(chart.HitTest(new _Point(120, 40)).model);
        Assert.IsNotAssignableFrom<IPointModel>(chart.HitTest(new _Point(10, 40))?.model);
    }

    // A Range aggregate draws each month's bar as tall as its largest minus its smallest value.
    [Fact]
    public void RangeAggregateBarIsTheMaximumLessTheMinimum()
    {
        var (_, engine) = Paint(@"{ 'data': [{ 'name': 'd', 'values': [ { 'm': 'Jan', 'v': 3 }, { 'm': 'Jan', 'v': 10 }, { 'm': 'Feb', 'v': 5 }, { 'm': 'Feb', 'v': 19 } ] }],
            'plots': [{ 'type': 'bar', 'data': 'd', 'encodings': { 'values': [{ 'field': 'v', 'aggregate': 'Range' }], 'category': { 'field': 'm' } } }] }");
        var heights = Marks(engine, "rect").Select(r => Number(r, "height")).ToList();
        // Jan spans 10 - 3 = 7 and Feb spans 19 - 5 = 14, a ratio of 2.
        Assert.Equal(2.0, heights[1] / heights[0], 3);
    }
}
