/*
 * Paints sankey, radial sankey, parallel line and area, and rankflow plots into SVG, then checks
 * their geometry. The numbers are read back from rect positions, polyline and polygon point lists,
 * and path data. The local Paint wraps a data fragment and one plot into a full option. Points and
 * Numbers parse SVG attributes with the invariant culture. Radius measures distance from (200,
 * 150), the centre of the 400 by 300 viewport. Hit tests aim at points derived from those numbers,
 * so a change in path layout or point order breaks both the geometry and the hit assertions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using SvgRendering;
using Xunit;
using static Painting;

public class FlowParallelChartTests
{
    // The last trip names no source: the sankey leaves it out.
    private const string Trips = @"""data"": [{ ""name"": ""trips"", ""values"": [ { ""from"": ""A"", ""to"": ""B"", ""amount"": 10 }, { ""from"": ""A"", ""to"": ""C"", ""amount"": 5 }, { ""from"": ""B"", ""to"": ""D"", ""amount"": 8 }, { ""from"": ""C"", ""to"": ""D"", ""amount"": 4 }, { ""to"": ""D"", ""amount"": 7 } ] }]";

    /// <summary>
    /// Three cars with three numeric fields, chosen so every value ratio checked below is a simple
    /// fraction such as 1/2, 3/4 or 1/3.
    /// </summary>
    private const string Cars = @"""data"": [{ ""name"": ""cars"", ""values"": [ { ""car"": ""a"", ""speed"": 100, ""weight"": 10, ""price"": 30 }, { ""car"": ""b"", ""speed"": 200, ""weight"": 40, ""price"": 10 }, { ""car"": ""c"", ""speed"": 150, ""weight"": 20, ""price"": 20 } ] }]";

    /// <summary>
    /// One values field lists speed, weight and price separated by newlines, one per parallel axis;
    /// the car detail splits the rows into one line or area per car.
    /// </summary>
    private const string CarEncodings = @"""encodings"": { ""values"": [{ ""field"": ""speed\nweight\nprice"" }], ""details"": [{ ""field"": ""car"" }] }";

    /// <summary>
    /// Builds { data, "plots": [plot] } and passes it to Painting.Paint, named in full because this
    /// overload hides it.
    /// </summary>
    private static (FlexDV chart, SvgRenderEngine engine) Paint(string data, string plot)
    {
        return Painting.Paint("{ " + data + @", ""plots"": [" + plot + "] }");
    }

    /// <summary>
    /// The points attribute holds space-separated x,y pairs, so "10,20 30,40" gives [(10, 20), (30,
    /// 40)].
    /// </summary>
    private static List<(double x, double y)> Points(XElement element)
    {
        return ((string)element.Attribute("points")).Split(' ')
            .Select(p => p.Split(',')).Select(p => (double.Parse(p[0], CultureInfo.InvariantCulture), double.Parse(p[1], CultureInfo.InvariantCulture))).ToList();
    }

    /// <summary>
    /// Pulls every number out of the path's d attribute in order and drops the command letters, so
    /// "M10,20 L30.5,-4" gives 10, 20, 30.5, -4; the tests then index fixed positions of a path of
    /// known shape.
    /// </summary>
    private static List<double> Numbers(XElement path)
    {
        return Regex.Matches((string)path.Attribute("d"), @"-?\d+(\.\d+)?").Select(m => double.Parse(m.Value, CultureInfo.InvariantCulture)).ToList();
    }

    /// <summary>
    /// Dereferences the hit without a null check, so it is only called where some element is
    /// expected.
    /// </summary>
    private static ElementType Hit(FlexDV chart, double x, double y)
    {
        return chart.HitTest(new _Point(x, y)).model.type;
    }

    /// <summary>
    /// Distance from (200, 150), the centre the radial plots are drawn around.
    /// </summary>
    private static double Radius((double x, double y) p)
    {
        return Math.Sqrt((p.x - 200) * (p.x - 200) + (p.y - 150) * (p.y - 150));
    }

    [Fact]
    public void SankeyDrawsNodesAsTallAsTheirWeightAndFlowsAsWideAsTheirAmount()
    {
        var (chart, engine) = Paint(Trips, @"{ ""type"": ""sankey"", ""data"": ""trips"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""from,to"" } } }");
        // Ordering by x then y gives A, then B above C in the middle column, then D; the ratio
        // checks index into that order.
        var nodes = Marks(engine, "rect").OrderBy(r => (double)r.Attribute("x")).ThenBy(r => (double)r.Attribute("y")).ToList();
        var flows = Marks(engine, "path");
        Assert.Equal(4, nodes.Count);
        // Four nodes A to D and four ribbons: A-B, A-C, B-D and C-D.
        Assert.Equal(4, flows.Count);
        var heights = nodes.Select(r => (double)r.Attribute("height")).ToList();
        // A node is as tall as the larger of its inflow and outflow: A 15, B 10, C 5, D 12 (8 +
        // 4), giving 3, 2 and 2.4 against C.
        Assert.Equal(3.0, heights[0] / heights[2], 3);
        Assert.Equal(2.0, heights[1] / heights[2], 3);
        Assert.Equal(2.4, heights[3] / heights[2], 3);
        Assert.All(nodes, r => Assert.InRange((double)r.Attribute("y"), 0, 300 - (double)r.Attribute("height")));
        // B and C share the second column.
        Assert.Equal((double)nodes[1].Attribute("x"), (double)nodes[2].Attribute("x"));
        var a = nodes[0];
        // 10 px in from A's left edge at half its height must hit the node.
        Assert.Equal(ElementType.Node, Hit(chart, (double)a.Attribute("x") + 10, (double)a.Attribute("y") + (double)a.Attribute("height") / 2));
        // M x0 y0 C .. x1 y1 L x1 y2 C .. x0 y3 Z: the ribbon of A to B is as wide as node B is tall
        var ab = flows.Select(Numbers).Single(n => n[0] == (double)a.Attribute("x") + (double)a.Attribute("width") && Math.Abs(n[7] - (double)nodes[1].Attribute("y")) < 0.01);
        Assert.Equal(heights[1], ab[15] - ab[1], 3);
        // Averaging x0 and x1 and all four end y values gives a point inside the ribbon.
        Assert.Equal(ElementType.Flow, Hit(chart, (ab[0] + ab[6]) / 2, (ab[1] + ab[7] + ab[9] + ab[15]) / 4));
    }

    [Fact]
    public void RadialSankeyDrawsNodeArcsAsWideAsTheirWeightAroundItsFlows()
    {
        var (chart, engine) = Paint(Trips, @"{ ""type"": ""sankeyradial"", ""data"": ""trips"", ""encodings"": { ""values"": [{ ""field"": ""amount"" }], ""category"": { ""field"": ""from,to"" } }, ""config"": { ""axisMode"": ""radial"", ""innerRadius"": 0.8 } }");
        var paths = Marks(engine, "path");
        // Node arcs are told apart from flow paths by their round line join.
        var nodes = paths.Where(p => (string)p.Attribute("stroke-linejoin") == "round").ToList();
        Assert.Equal(4, nodes.Count);
        Assert.Equal(4, paths.Count - nodes.Count);
        // Radii 120 and 150 are the 0.8 inner radius and the full outer radius of 150, half the
        // 300 px height.
        Assert.All(nodes, p => Assert.Contains("A120,120", (string)p.Attribute("d")));
        Assert.All(nodes, p => Assert.Contains("A150,150", (string)p.Attribute("d")));
        // each node arc runs from its first point to the end of its inner arc (M x,y,A r,r,0,0,1,x,y);
        // a node weighs what flows in and out of it: A 15, B 18, C 9, D 12
        var sweeps = nodes.Select(Numbers).Select(n =>
        {
            // The start point is n[0], n[1] and the inner arc ends at n[7], n[8]; adding 2π to a
            // negative difference keeps an arc that crosses the ±π seam positive.
            var sweep = Math.Atan2(n[8] - 150, n[7] - 200) - Math.Atan2(n[1] - 150, n[0] - 200);
            return sweep < 0 ? sweep + 2 * Math.PI : sweep;
        }).ToList();
        // Against C's weight of 9: A 15/9, B 18/9 = 2, D 12/9.
        Assert.Equal(15.0 / 9, sweeps[0] / sweeps[2], 3);
        Assert.Equal(2.0, sweeps[1] / sweeps[2], 3);
        Assert.Equal(12.0 / 9, sweeps[3] / sweeps[2], 3);
        // Radius 135 lies midway between 120 and 150, at 60 degrees above the centre where a node
        // arc lies; the centre itself falls inside the flows.
        Assert.Equal(ElementType.Node, Hit(chart, 200 + 135 * Math.Cos(Math.PI / 3), 150 - 135 * Math.Sin(Math.PI / 3)));
        Assert.Equal(ElementType.Flow, Hit(chart, 200, 150));
    }

    [Fact]
    public void ParallelLinePlotDrawsALinePerItemAcrossItsValueAxes()
    {
        var (chart, engine) = Paint(Cars, @"{ ""type"": ""line"", ""data"": ""cars"", " + CarEncodings + " }");
        var lines = Marks(engine, "polyline").Select(Points).ToList();
        Assert.Equal(3, lines.Count);
        Assert.All(lines, l => Assert.Equal(3, l.Count));
        // Every line crosses the same axis x positions, and these are evenly spaced.
        Assert.All(lines, l => Assert.Equal(lines[0].Select(p => p.x), l.Select(p => p.x)));
        Assert.Equal(lines[0][1].x - lines[0][0].x, lines[0][2].x - lines[0][1].x, 3);
        // speed 100, 200, 150; weight 10, 40, 20; price 30, 10, 20 on axes that start at 0
        var bottom = lines[0][0].y + (lines[0][0].y - lines[1][0].y);
        Assert.Equal(0.5, (bottom - lines[0][0].y) / (bottom - lines[1][0].y), 3);
        // The same baseline serves each axis: speed 150/200 = 0.75, weight 10/40 = 0.25, price
        // 10/30 = 1/3.
        Assert.Equal(0.75, (bottom - lines[2][0].y) / (bottom - lines[1][0].y), 3);
        Assert.Equal(0.25, (bottom - lines[0][1].y) / (bottom - lines[1][1].y), 3);
        Assert.Equal(1.0 / 3, (bottom - lines[1][2].y) / (bottom - lines[0][2].y), 3);
        // A point between two vertices hits the series, while a vertex hits the data point, whose
        // item carries the raw speed.
        Assert.Equal(ElementType.Series, Hit(chart, (lines[0][0].x + lines[0][1].x) / 2, (lines[0][0].y + lines[0][1].y) / 2));
        var hit = chart.HitTest(new _Point(lines[1][0].x, lines[1][0].y));
        Assert.Equal(ElementType.DataPoint, hit.model.type);
        Assert.Equal("200", ((IPointModel)hit.model).item["speed"].ToString());
    }

    [Fact]
    public void RadialParallelLinePlotClosesALinePerItemAtItsValueRadii()
    {
        var (chart, engine) = Paint(Cars, @"{ ""type"": ""lineRadialParallel"", ""data"": ""cars"", " + CarEncodings + " }");
        var lines = Marks(engine, "polyline").Select(Points).ToList();
        Assert.Equal(3, lines.Count);
        // Each line repeats its first point to close the loop, giving four points for three axes.
        Assert.All(lines, l => Assert.Equal(l[0], l[3]));
        // Radius is proportional to value: speed 100/200, weight 20/40, price 10/30.
        Assert.Equal(0.5, Radius(lines[0][0]) / Radius(lines[1][0]), 3);
        Assert.Equal(0.5, Radius(lines[2][1]) / Radius(lines[1][1]), 3);
        Assert.Equal(1.0 / 3, Radius(lines[1][2]) / Radius(lines[0][2]), 3);
        var hit = chart.HitTest(new _Point(lines[0][0].x, lines[0][0].y));
        Assert.Equal(ElementType.DataPoint, hit.model.type);
        Assert.Equal("100", ((IPointModel)hit.model).item["speed"].ToString());
    }

    [Fact]
    public void RadialParallelAreaPlotFillsAnAreaPerItemOutToItsValueRadii()
    {
        var (chart, engine) = Paint(Cars, @"{ ""type"": ""areaRadialParallel"", ""data"": ""cars"", " + CarEncodings + " }");
        var areas = Marks(engine, "polygon").Select(Points).ToList();
        Assert.Equal(3, areas.Count);
        // Speed 150/200, weight 10/40, price 20/30.
        Assert.Equal(0.75, Radius(areas[2][0]) / Radius(areas[1][0]), 3);
        Assert.Equal(0.25, Radius(areas[0][1]) / Radius(areas[1][1]), 3);
        Assert.Equal(2.0 / 3, Radius(areas[2][2]) / Radius(areas[0][2]), 3);
        // The weight-axis vertex of car b carries that car's weight of 40.
        var hit = chart.HitTest(new _Point(areas[1][1].x, areas[1][1].y));
        Assert.Equal(ElementType.DataPoint, hit.model.type);
        Assert.Equal("40", ((IPointModel)hit.model).item["weight"].ToString());
    }

    [Fact]
    public void RankflowPlacesEachNodeInTheRowOfItsRankAndFlowsJoinAnItemsNodes()
    {
        var (chart, engine) = Paint(@"""data"": [{ ""name"": ""teams"", ""values"": [ { ""year"": ""2021"", ""team"": ""a"", ""rank"": 3 }, { ""year"": ""2021"", ""team"": ""b"", ""rank"": 1 }, { ""year"": ""2021"", ""team"": ""c"", ""rank"": 2 }, { ""year"": ""2022"", ""team"": ""a"", ""rank"": 1 }, { ""year"": ""2022"", ""team"": ""b"", ""rank"": 3 }, { ""year"": ""2022"", ""team"": ""c"", ""rank"": 2 }, { ""year"": ""2023"", ""team"": ""a"", ""rank"": 2 }, { ""year"": ""2023"", ""team"": ""b"", ""rank"": 1 }, { ""year"": ""2023"", ""team"": ""c"", ""rank"": 3 } ] }]",
            @"{ ""type"": ""rankflow"", ""data"": ""teams"", ""encodings"": { ""values"": [{ ""field"": ""rank"" }], ""category"": { ""field"": ""year"" }, ""details"": [{ ""field"": ""team"" }] }, ""config"": { ""axisMode"": ""cartesian"", ""rankflow"": {} } }");
        var nodes = Marks(engine, "rect");
        var flows = Marks(engine, "polygon").Select(Points).ToList();
        // One node per team and year, and one flow polygon per team.
        Assert.Equal(9, nodes.Count);
        Assert.Equal(3, flows.Count);
        var rows = nodes.Select(r => (double)r.Attribute("y")).Distinct().OrderBy(y => y).ToList();
        var columns = nodes.Select(r => (double)r.Attribute("x")).Distinct().OrderBy(x => x).ToList();
        Assert.Equal(3, rows.Count);
        Assert.Equal(3, columns.Count);
        Assert.Equal(rows[1] - rows[0], rows[2] - rows[1], 2);
        // team a ranks 3, 1, 2: its nodes stand in rows 3, 1 and 2 of the three columns
        var a = nodes.Where(r => flows[0].Any(p => Math.Abs(p.y - (double)r.Attribute("y")) < 1 && Math.Abs(p.x - (double)r.Attribute("x")) < 1)).OrderBy(r => (double)r.Attribute("x")).Select(r => rows.IndexOf((double)r.Attribute("y"))).ToList();
        Assert.Equal(new[] { 2, 0, 1 }, a);
        // The top row of the 2022 column is rank 1, team a; the hit item exposes the rank under
        // the category value 2022.
        var hit = chart.HitTest(new _Point(columns[1] + 10, rows[0] + 10));
        Assert.Equal(ElementType.DataPoint, hit.model.type);
        Assert.Equal("1", ((IPointModel)hit.model).item["2022"].ToString());
        // The average of polygon points 1, 2, 9 and 10 is taken as a point inside team a's ribbon
        // between two columns.
        Assert.Equal(ElementType.Series, Hit(chart, (flows[0][1].x + flows[0][2].x) / 2, (flows[0][1].y + flows[0][2].y + flows[0][9].y + flows[0][10].y) / 4));
    }

    /// <summary>
    /// Paints a rankflow of the given rows and returns its node rects; aggregate is spliced after
    /// the rank field, for example , "aggregate": "First".
    /// </summary>
    private static List<XElement> RankflowNodes(string values, string aggregate = "")
    {
        var (chart, engine) = Paint(@"""data"": [{ ""name"": ""teams"", ""values"": [" + values + "] }]",
            @"{ ""type"": ""rankflow"", ""data"": ""teams"", ""encodings"": { ""values"": [{ ""field"": ""rank""" + aggregate + @" }], ""category"": { ""field"": ""year"" }, ""details"": [{ ""field"": ""team"" }] }, ""config"": { ""axisMode"": ""cartesian"", ""rankflow"": {} } }");
        return Marks(engine, "rect");
    }

    [Fact]
    public void RankflowLeavesAsMuchRoomBelowTheLastRankAsAboveTheFirst()
    {
        var nodes = RankflowNodes(@"{ ""year"": ""2021"", ""team"": ""a"", ""rank"": 1 }, { ""year"": ""2021"", ""team"": ""b"", ""rank"": 2 }, { ""year"": ""2022"", ""team"": ""a"", ""rank"": 2 }, { ""year"": ""2022"", ""team"": ""b"", ""rank"": 1 }");
        // top is the highest node edge and bottom the lower edge of the lowest node.
        var top = nodes.Min(r => (double)r.Attribute("y"));
        var bottom = nodes.Max(r => (double)r.Attribute("y") + (double)r.Attribute("height"));
        // the rows are laid out over the 300 px height: the last rank ends as far above it as the first starts below 0
        Assert.Equal(top, 300 - bottom, 3);
    }

    [Fact]
    public void RankflowDrawsNoNodeForATextRank()
    {
        // Team a's 2021 rank is the text x, so with First aggregation that cell gets no node,
        // leaving 3 of 4.
        var nodes = RankflowNodes(@"{ ""year"": ""2021"", ""team"": ""a"", ""rank"": ""x"" }, { ""year"": ""2021"", ""team"": ""b"", ""rank"": 2 }, { ""year"": ""2022"", ""team"": ""a"", ""rank"": 2 }, { ""year"": ""2022"", ""team"": ""b"", ""rank"": 1 }", @", ""aggregate"": ""First""");
        Assert.Equal(3, nodes.Count);
    }

    [Fact]
    public void SankeyFlowWithoutAnAmountIsDrawnWithNoWidth()
    {
        // The A to C trip has no amount, yet with First aggregation its flow is still counted
        // among the three paths.
        var (chart, engine) = Paint(@"""data"": [{ ""name"": ""trips"", ""values"": [ { ""from"": ""A"", ""to"": ""B"", ""amount"": 10 }, { ""from"": ""A"", ""to"": ""C"" }, { ""from"": ""C"", ""to"": ""D"", ""amount"": 4 } ] }]",
            @"{ ""type"": ""sankey"", ""data"": ""trips"", ""encodings"": { ""values"": [{ ""field"": ""amount"", ""aggregate"": ""First"" }], ""category"": { ""field"": ""from,to"" } } }");
        var flows = Marks(engine, "path").Select(Numbers).ToList();
        Assert.Equal(3, flows.Count);
        // a flow path runs M x0,y0 C .. .. x1,y1 L x1,y2 C .. .. x0,y3: its ends are y2 - y1 and y3 - y0 wide
        Assert.Single(flows, d => d[7] == d[9] && d[1] == d[15]);
    }
}
