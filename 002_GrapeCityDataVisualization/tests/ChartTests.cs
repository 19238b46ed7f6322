/*
 * Builds charts from JSON option strings and checks the result end to end. Most tests paint into
 * an SVG render engine at 400 by 300 and assert on the SVG elements' classes and attributes. Some
 * then hit-test the chart at points read back from those elements. The rest inspect the parsed
 * option object directly. Marks, Svg and Number come from the statically imported Painting class;
 * Paint and Option are called the same way.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using Xunit;
using static Painting;

public class ChartTests
{
    /// <summary>
    /// Shared by several tests: two sales rows and one bar plot without encodings, whose config
    /// sets radial axis mode and swapped axes so the option parsing test can read them back as an
    /// enum value and a bool.
    /// </summary>
    private const string BarOption = @"{
        ""data"": [{ ""name"": ""sales"", ""values"": [ { ""month"": ""Jan"", ""amount"": 10 }, { ""month"": ""Feb"", ""amount"": 20 } ] }],
        ""plots"": [{ ""type"": ""bar"", ""data"": ""sales"", ""config"": { ""axisMode"": ""radial"", ""swapAxes"": true } }]
    }";

    [Fact]
    public void PaintDrawsThePlotAreaAtTheViewportSize()
    {
        // Only the engine is used here: its root Document element must carry the viewport size as
        // its width and height attributes.
        var (_, engine) = Paint(BarOption);
        XNamespace svg = "http://www.w3.org/2000/svg";
        Assert.Equal("400", (string)engine.Document.Attribute("width"));
        Assert.Equal("300", (string)engine.Document.Attribute("height"));
        Assert.Contains(engine.Document.Descendants(svg + "g"), g => (string)g.Attribute("class") == "mcd-plot-area-view");
    }

    [Fact]
    public void BarPlotDrawsABarPerCategorySizedByItsValueAndHitTestFindsItsItem()
    {
        var (chart, engine) = Paint(@"{
            ""data"": [{ ""name"": ""sales"", ""values"": [ { ""month"": ""Jan"", ""amount"": 10 }, { ""month"": ""Feb"", ""amount"": 20 }, { ""month"": ""Mar"", ""amount"": 15 } ] }],
            ""plots"": [{ ""type"": ""bar"", ""data"": ""sales"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""month"" } } }]
        }");
        XNamespace svg = "http://www.w3.org/2000/svg";
        // Bars are the rect children of groups with class PlotView; the index-based checks below
        // rely on their order following the data rows Jan, Feb, Mar.
        var bars = engine.Document.Descendants(svg + "g").Where(g => (string)g.Attribute("class") == "PlotView")
            .SelectMany(g => g.Elements(svg + "rect")).ToList();
        Assert.Equal(3, bars.Count);
        var heights = bars.Select(b => (double)b.Attribute("height")).ToList();
        // Amounts 10, 20 and 15 give height ratios 20/10 = 2 and 15/10 = 1.5, checked to three
        // decimals, so bar height is proportional to value from a zero base.
        Assert.Equal(2.0, heights[1] / heights[0], 3);
        Assert.Equal(1.5, heights[2] / heights[0], 3);
        var labels = engine.Document.Descendants(svg + "text").Select(t => t.Value).ToList();
        Assert.Contains("Jan", labels);
        Assert.Contains("Mar", labels);

        var feb = bars[1];
        // Probes the centre of the Feb bar: its x plus half its width, its y plus half its height.
        var hit = chart.HitTest(new _Point((double)feb.Attribute("x") + (double)feb.Attribute("width") / 2, (double)feb.Attribute("y") + (double)feb.Attribute("height") / 2));
        Assert.Equal(ElementType.DataPoint, hit.model.type);
        Assert.Equal("Feb", ((IPointModel)hit.model).item["month"].ToString());
        // The null-conditional accepts either a null hit or a hit on something other than a data
        // point at the origin.
        Assert.NotEqual(ElementType.DataPoint, chart.HitTest(new _Point(0, 0))?.model.type);
    }

    [Fact]
    public void HlocPlotPaintsItsCartesianCoordinateSystem()
    {
        var (_, engine) = Paint(@"{
            ""data"": [{ ""name"": ""prices"", ""values"": [ { ""day"": ""Mon"", ""high"": 12, ""low"": 3 } ] }],
            ""plots"": [{ ""type"": ""hloc"", ""data"": ""prices"" }]
        }");
        XNamespace svg = "http://www.w3.org/2000/svg";
        Assert.Contains(engine.Document.Descendants(svg + "g"), g => (string)g.Attribute("class") == "CartesianCoordinateSystemView");
    }

    [Fact]
    public void HitTestFindsThePlotAreaInsideAndNothingOutside()
    {
        var (chart, _) = Paint(BarOption);
        // (100, 150) lies inside the 400 by 300 view and hits the plot area, while (-50, -50) lies
        // outside and must give null rather than a hit.
        Assert.Equal(ElementType.PlotArea, chart.HitTest(new _Point(100, 150)).model.type);
        Assert.Null(chart.HitTest(new _Point(-50, -50)));
    }

    [Fact]
    public void ModelExposesThePlotArea()
    {
        var (chart, _) = Paint(BarOption);
        Assert.Single(chart.Model.plotAreas);
    }

    [Fact]
    public void HeaderHeightWrittenAsTextWithAUnitLaysOutAsItsNumber()
    {
        // The height is spliced in raw, so callers pass either a bare JSON number or a quoted
        // string; the option text uses single quotes throughout.
        string Chart(string height) => @"{
            'data': [{ 'name': 's', 'values': [ { 'm': 'Jan', 'a': 10 } ] }],
            'plots': [{ 'type': 'bar', 'data': 's', 'encodings': { 'values': [{ 'field': 'a' }], 'category': { 'field': 'm' } } }],
            'config': { 'header': { 'title': 'T', 'height': " + height + " } } }";
        // The header takes room from the plot, so the first bar's height is an indirect measure of
        // how the header height was read.
        string BarHeight(string height) => (string)Marks(Paint(Chart(height)).engine, "rect").First().Attribute("height");
        // '80px' must lay out the same as 80, and '50%' the same as the fraction 0.5.
        Assert.Equal(BarHeight("80"), BarHeight("'80px'"));
        Assert.Equal(BarHeight("0.5"), BarHeight("'50%'"));
    }

    [Fact]
    public void OptionReadsListsAndEnumTextWhateverItsCase()
    {
        var option = Option(BarOption);
        Assert.Equal(2, option.data.Single().values.Count);
        // The JSON holds the lower-case text radial, which must map to the Radial enum member.
        Assert.Equal(AxisMode.Radial, option.plots.Single().config.axisMode);
        Assert.True(option.plots.Single().config.swapAxes);
    }

    [Fact]
    public void OptionOfTheWrongJsonTypeIsRefused()
    {
        // plots must be a list; a number there has to throw, and any exception type passes.
        Assert.ThrowsAny<Exception>(() => Option(@"{ ""plots"": 5 }"));
    }

    [Fact]
    public void ChartTextStyleSizesTheAxisItIsMeasuredFor()
    {
        var (_, engine) = Paint(@"{
            'data': [{ 'name': 's', 'values': [ { 'm': 'Jan', 'a': 10 }, { 'm': 'Feb', 'a': 20 } ] }],
            'plots': [{ 'type': 'bar', 'data': 's', 'encodings': { 'values': [{ 'field': 'a' }], 'category': { 'field': 'm' } } }],
            'config': { 'textStyle': { 'fontSize': 20 } } }");
        // The x-axis group holds the two category labels followed by the axis title, which is the
        // category field name m.
        var texts = engine.Document.Descendants(Svg + "g").Where(g => (string)g.Attribute("class") == "x-axis")
            .SelectMany(g => g.Descendants(Svg + "text")).ToList();
        Assert.Equal(new[] { "Jan", "Feb", "m" }, texts.Select(t => t.Value));
        // With a 20 px font, the title's y must lie at least one font size below the labels' y.
        Assert.True(Number(texts[2], "y") - 20 >= Number(texts[0], "y"), "the axis title stands below its labels, not over them");
    }

    [Fact]
    public void PlotAreaLeftWithoutColumnTakesTheFirstColumn()
    {
        var option = Option(@"{
            'data': [{ 'name': 's', 'values': [ { 'm': 'Jan', 'a': 10 }, { 'm': 'Feb', 'a': 20 } ] }],
            'plots': [{ 'name': 'p', 'type': 'bar', 'data': 's', 'encodings': { 'values': [{ 'field': 'a' }], 'category': { 'field': 'm' } } }],
            'config': { 'plotAreas': [{ 'axes': [{ 'type': 'x', 'plots': ['p'] }, { 'type': 'y', 'plots': ['p'] }] }] } }");
        // Clearing the column after parsing makes the layout handle a plot area with no column;
        // two rects, one per data row, show that the plot still drew.
        option.config.plotAreas.Single().column = null;
        var engine = new SvgRendering.SvgRenderEngine();
        new FlexDV(option, new _Size(400, 300), engine).Paint();
        Assert.Equal(2, Marks(engine, "rect").Count);
    }
}
