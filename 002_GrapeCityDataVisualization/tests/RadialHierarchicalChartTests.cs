/*
 * Tests radial bars, tree maps, sunbursts and radar (polygonal) lines, the axes drawn around
 * radial plots, and outside data labels placed by a caller-registered plugin. Each test paints a
 * JSON option with the Painting helpers and gets back the chart and its SVG render engine. It then
 * compares mark counts, areas or sweep angles with the data, and hit-tests a point inside a shape
 * to find its item. The sector checks read the IDonutGraphicsShape1 accessors, which give angles
 * in radians as used with Math.Cos and Math.Sin. The Sales fragment supplies the two-level data
 * used by both tree map and sunburst.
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

public class RadialHierarchicalChartTests
{
    /// <summary>
    /// Two regions over five cities: East totals 30+50 = 80, West 40+20+10 = 70.
    /// </summary>
    private const string Sales = @"'data': [{ 'name': 'sales', 'values': [
        { 'region': 'East', 'city': 'Boston', 'amount': 30 }, { 'region': 'East', 'city': 'NYC', 'amount': 50 },
        { 'region': 'West', 'city': 'LA', 'amount': 40 }, { 'region': 'West', 'city': 'SF', 'amount': 20 }, { 'region': 'West', 'city': 'Seattle', 'amount': 10 } ] }]";

    private static List<string> Texts(SvgRenderEngine engine)
    {
        return engine.Document.Descendants(Svg + "text").Select(t => t.Value).ToList();
    }

    private static List<IPointModel> Points(FlexDV chart)
    {
        return chart.Model.plotAreas.Single().plotsPanes.Single().plots.Single().points;
    }

    // The middles of an axis's tick lines, and its label boxes' centres by text ("x-axis" or "y-axis").
    private static List<_Point> AxisTicks(SvgRenderEngine engine, string axis)
    {
        // Tick groups are direct children of the axis group. Each tick's middle is the midpoint of
        // its line.
        return engine.Document.Descendants(Svg + "g").Where(g => (string)g.Attribute("class") == axis).Elements(Svg + "g")
            .Where(g => (string)g.Attribute("class") == "tick").Select(g => g.Element(Svg + "line"))
            .Select(l => new _Point((Number(l, "x1") + Number(l, "x2")) / 2, (Number(l, "y1") + Number(l, "y2")) / 2)).ToList();
    }

    private static Dictionary<string, _Point> AxisLabels(SvgRenderEngine engine, string axis)
    {
        // Each label is keyed by its text, and ToDictionary throws if two labels repeat a text.
        // The label's position is its rect's centre.
        return engine.Document.Descendants(Svg + "g").Where(g => (string)g.Attribute("class") == axis).Elements(Svg + "g")
            .Where(g => (string)g.Attribute("class") == "Text").ToDictionary(g => g.Element(Svg + "text").Value, g => g.Element(Svg + "rect"))
            .ToDictionary(e => e.Key, e => new _Point(Number(e.Value, "x") + Number(e.Value, "width") / 2, Number(e.Value, "y") + Number(e.Value, "height") / 2));
    }

    // A point halfway through the sector's ring and sweep.
    private static _Point Inside(IDonutGraphicsShape1 sector)
    {
        // With a start of 0 and a sweep of π the middle angle is π/2.
        var angle = sector._getStartAngle() + sector._getSweepAngle() / 2;
        var radius = (sector._getRadius() + sector._getInnerRadius()) / 2;
        return new _Point(sector._getCenter().x + Math.Cos(angle) * radius, sector._getCenter().y + Math.Sin(angle) * radius);
    }

    [Fact]
    public void RadialBarDrawsASectorPerCategorySweptByItsValueWithLabelsAndHitTestFindsItsItem()
    {
        var (chart, engine) = Paint(@"{
            'data': [{ 'name': 'sales', 'values': [ { 'month': 'Jan', 'amount': 10 }, { 'month': 'Feb', 'amount': 20 }, { 'month': 'Mar', 'amount': 30 } ] }],
            'plots': [{ 'type': 'bar', 'data': 'sales',
                'encodings': { 'values': [{ 'field': 'amount' }], 'category': { 'field': 'month' }, 'text': [{ 'field': 'amount' }] },
                'config': { 'axisMode': 'radial', 'text': [{ 'template': 'v={amount.value}' }] } }]
        }");
        // One path per category.
        Assert.Equal(3, Marks(engine, "path").Count);
        // No format is given, so values print with two decimals.
        Assert.Contains("v=10.00", Texts(engine));
        Assert.Contains("v=30.00", Texts(engine));

        var sectors = Points(chart).Cast<IDonutGraphicsShape1>().ToList();
        // Sweeps scale with the values: 20/10 and 30/10.
        Assert.Equal(2.0, sectors[1]._getSweepAngle() / sectors[0]._getSweepAngle(), 3);
        Assert.Equal(3.0, sectors[2]._getSweepAngle() / sectors[0]._getSweepAngle(), 3);
        // A point inside Feb's sector must hit Feb's data point.
        var hit = chart.HitTest(Inside(sectors[1]));
        Assert.Equal(ElementType.DataPoint, hit.model.type);
        Assert.Equal("Feb", ((IPointModel)hit.model).item["month"].ToString());
    }

    [Fact]
    public void TreeMapDrawsATilePerLeafSizedByItsValueWithHeadersAndLabelsAndHitTestFindsItsItem()
    {
        // The details field region/city makes regions the parents and cities the leaves, with
        // amounts summed.
        var (chart, engine) = Paint(@"{" + Sales + @",
            'plots': [{ 'type': 'treeMap', 'data': 'sales',
                'encodings': { 'values': [{ 'field': 'amount', 'aggregate': 'sum' }], 'details': [{ 'field': 'region/city' }], 'text': [{ 'field': 'amount' }] },
                'config': { 'text': [{ 'template': '{amount.value}' }] } }]
        }");
        // Leaf tiles (headers are thin, backgrounds unstyled), largest first: NYC 50, LA 40, Boston 30, SF 20, Seattle 10.
        var tiles = Marks(engine, "rect").Where(r => (string)r.Attribute("stroke") != "none" && (double)r.Attribute("height") > 20)
            .Select(r => (double)r.Attribute("width") * (double)r.Attribute("height")).OrderByDescending(a => a).ToList();
        // Five leaf tiles, one per city.
        Assert.Equal(5, tiles.Count);
        // The ratios are NYC/Boston 50/30, LA/SF 40/20 and SF/Seattle 20/10.
        Assert.Equal(5.0 / 3, tiles[0] / tiles[2], 3);
        Assert.Equal(2.0, tiles[1] / tiles[3], 3);
        Assert.Equal(2.0, tiles[3] / tiles[4], 3);
        // 80.00 is East's sum, so the region headers carry labels too.
        Assert.Contains("80.00", Texts(engine));
        Assert.Contains("10.00", Texts(engine));

        // Seattle is the tile whose area equals the smallest leaf area.
        var seattle = Marks(engine, "rect").Single(r => (double)r.Attribute("height") > 20 && (double)r.Attribute("width") * (double)r.Attribute("height") == tiles[4]);
        var hit = chart.HitTest(new _Point((double)seattle.Attribute("x") + (double)seattle.Attribute("width") / 2, (double)seattle.Attribute("y") + (double)seattle.Attribute("height") / 2));
        Assert.Equal(ElementType.DataPoint, hit.model.type);
        Assert.Equal(10.0, (double)((IPointModel)hit.model).item["amount"]);
    }

    [Fact]
    public void SunburstDrawsARingSectorPerNodeSweptByItsValueAndHitTestFindsItsItem()
    {
        var (chart, engine) = Paint(@"{" + Sales + @",
            'plots': [{ 'type': 'sunburst', 'data': 'sales',
                'encodings': { 'values': [{ 'field': 'amount', 'aggregate': 'sum' }], 'details': [{ 'field': 'region/city' }], 'text': [{ 'field': 'amount' }] },
                'config': { 'axisMode': 'radial', 'text': [{ 'template': '{amount.value}' }] } }]
        }");
        // Two region rings plus five city sectors.
        Assert.Equal(7, Marks(engine, "path").Count);
        // 70.00 is West's total.
        Assert.Contains("70.00", Texts(engine));

        // Keyed by amount, which works because all seven amounts (80, 70, 50, 40, 30, 20, 10)
        // differ.
        var sectors = Points(chart).ToDictionary(p => (double)p.item["amount"], p => (IDonutGraphicsShape1)p);
        // East 80 against West 70.
        Assert.Equal(80.0 / 70, sectors[80]._getSweepAngle() / sectors[70]._getSweepAngle(), 3);
        Assert.Equal(2.0, sectors[20]._getSweepAngle() / sectors[10]._getSweepAngle(), 3);
        Assert.True(sectors[10]._getInnerRadius() >= sectors[70]._getRadius() - 1e-6); // the cities ring lies outside the regions ring
        // Hits a region (80) and two cities (30, 20).
        foreach (var amount in new[] { 80.0, 30.0, 20.0 })
        {
            var hit = chart.HitTest(Inside(sectors[amount]));
            Assert.Equal(amount, (double)((IPointModel)hit.model).item["amount"]);
        }
    }

    [Fact]
    public void RadarLineTakesACornerPerCategoryAroundTheTurnAtItsValueRadius()
    {
        var (_, engine) = Paint(@"{ 'data': [{ 'name': 'skills', 'values': [ { 'skill': 'Speed', 'score': 10 }, { 'skill': 'Power', 'score': 20 },
            { 'skill': 'Range', 'score': 30 }, { 'skill': 'Armor', 'score': 15 } ] }],
            'plots': [{ 'type': 'line', 'data': 'skills', 'encodings': { 'values': [{ 'field': 'score' }], 'category': { 'field': 'skill' } },
                'config': { 'axisMode': 'polygonal', 'swapAxes': true } }] }");
        // The first four vertex pairs are the four categories' corners.
        var corners = ((string)Marks(engine, "polygon").Single().Attribute("points")).Split(' ')
            .Select(p => p.Split(',').Select(double.Parse).ToArray()).Take(4).ToList();
        // the first corner points left of the centre and the second up from it
        var cx = corners[1][0];
        var cy = corners[0][1];
        // Distances from the centre must scale with the scores 10, 20, 30 and 15.
        var radii = corners.Select(c => Math.Sqrt((c[0] - cx) * (c[0] - cx) + (c[1] - cy) * (c[1] - cy))).ToList();
        // Four distinct angles, rounded to 3 decimals, mean no two corners share a spoke.
        var angles = corners.Select(c => Math.Round(Math.Atan2(c[1] - cy, c[0] - cx), 3)).Distinct().ToList();
        Assert.Equal(4, angles.Count);
        Assert.Equal(2.0, radii[1] / radii[0], 2);
        Assert.Equal(3.0, radii[2] / radii[0], 2);
        Assert.Equal(1.5, radii[3] / radii[0], 2);
    }

    [Fact]
    public void RadialAxesStandWhereTheMarksPutTheirCategoriesAndValues()
    {
        var (chart, engine) = Paint(@"{ 'data': [{ 'name': 'fruit', 'values': [ { 'kind': 'Apple', 'qty': 12 }, { 'kind': 'Pear', 'qty': 36 }, { 'kind': 'Plum', 'qty': 24 }, { 'kind': 'Fig', 'qty': 6 } ] }],
            'plots': [{ 'type': 'bar', 'data': 'fruit', 'encodings': { 'values': [{ 'field': 'qty' }], 'category': { 'field': 'kind' } }, 'config': { 'axisMode': 'radial' } }] }");
        // along and turn capture c and start as variables, so reassigning those later points them
        // at the radar chart.
        var rings = Points(chart).Cast<IDonutGraphicsShape1>().ToList();
        var c = rings[0]._getCenter();
        var start = rings[0]._getStartAngle();
        // Projects a point onto the start spoke, giving its signed distance from the centre along
        // that spoke.
        Func<_Point, double> along = p => (p.x - c.x) * Math.Cos(start) + (p.y - c.y) * Math.Sin(start);
        // The angle between the point's direction and a, wrapped into 0..π. A difference of 2π -
        // 0.1 becomes 0.1.
        Func<_Point, double, double> turn = (p, a) => Math.Abs(Math.IEEERemainder(Math.Atan2(p.y - c.y, p.x - c.x) - a, 2 * Math.PI));
        // the category axis is the start spoke, a tick at each ring's middle; the value axis goes round, 10 where a sweep of 10 ends
        foreach (var ring in rings)
            Assert.Contains(AxisTicks(engine, "x-axis"), t => Math.Abs(along(t) - (ring._getRadius() + ring._getInnerRadius()) / 2) < 1e-3);
        // Apple's category label sits at the middle of Apple's ring along the start spoke.
        Assert.Equal((rings[0]._getRadius() + rings[0]._getInnerRadius()) / 2, along(AxisLabels(engine, "x-axis")["Apple"]), 3);
        // Apple's sweep stands for 12, so the value 10 lies 10/12 of the way along it.
        var ten = start + rings[0]._getSweepAngle() * 10 / 12;
        Assert.Contains(AxisTicks(engine, "y-axis"), t => turn(t, ten) < 1e-3);
        Assert.True(turn(AxisLabels(engine, "y-axis")["10.00"], ten) < 1e-3);

        // radar: a category tick and label toward each corner, the value ticks at the corners' radii
        var (_, radar) = Paint(@"{ 'data': [{ 'name': 'a', 'values': [ { 'attr': 'Str', 'v': 8 }, { 'attr': 'Dex', 'v': 16 }, { 'attr': 'Con', 'v': 4 }, { 'attr': 'Int', 'v': 12 }, { 'attr': 'Wis', 'v': 20 } ] }],
            'plots': [{ 'type': 'line', 'data': 'a', 'encodings': { 'values': [{ 'field': 'v' }], 'category': { 'field': 'attr' } }, 'config': { 'axisMode': 'polygonal', 'swapAxes': true } }] }");
        // A polygon's first five vertices, one per category.
        Func<XElement, List<_Point>> vertices = e => ((string)e.Attribute("points")).Split(' ').Take(5)
            .Select(p => p.Split(',').Select(double.Parse).ToArray()).Select(p => new _Point(p[0], p[1])).ToList();
        var corners = vertices(Marks(radar, "polygon").Single());
        // The first polyline is the category axis outline.
        var outline = vertices(radar.Document.Descendants(Svg + "polyline").First()); // the category axis, a regular pentagon
        // The mean of a regular pentagon's vertices is its centre.
        c = new _Point(outline.Average(p => p.x), outline.Average(p => p.y));
        var labels = AxisLabels(radar, "x-axis");
        var names = new[] { "Str", "Dex", "Con", "Int", "Wis" };
        for (var i = 0; i < 5; i++)
        {
            var angle = Math.Atan2(corners[i].y - c.y, corners[i].x - c.x);
            Assert.Contains(AxisTicks(radar, "x-axis"), t => turn(t, angle) < 1e-3);
            Assert.True(turn(labels[names[i]], angle) < 0.3); // nearer its corner than the next (1.26 on)
        }
        // along now measures from the radar centre along the outline's first vertex.
        start = Math.Atan2(outline[0].y - c.y, outline[0].x - c.x); // both axes start at the same angle
        foreach (var corner in corners)
            Assert.Contains(AxisTicks(radar, "y-axis"), t => Math.Abs(along(t) - Math.Sqrt(Math.Pow(corner.x - c.x, 2) + Math.Pow(corner.y - c.y, 2))) < 1e-2);
    }

    // A legend left of a radial bar takes width, but the chart is held by its height: the rings keep their radius.
    [Fact]
    public void RadialBarBesideALeftLegendKeepsItsRadius()
    {
        // The largest outer ring radius with config appended to the option, so legend and
        // no-legend layouts compare.
        Func<string, double> outer = config => Points(Paint(@"{ 'data': [{ 'name': 's', 'values': [ { 'm': 'Jan', 'v': 10 }, { 'm': 'Feb', 'v': 20 }, { 'm': 'Mar', 'v': 30 } ] }],
            'plots': [{ 'type': 'bar', 'data': 's', 'encodings': { 'values': [{ 'field': 'v' }], 'category': { 'field': 'm' }, 'color': { 'field': 'm' } }, 'config': { 'axisMode': 'radial' } }]" + config + " }").chart)
            .Cast<IDonutGraphicsShape1>().Max(r => r._getRadius());
        // Equal to three decimals: the left legend must not shrink the rings.
        Assert.Equal(outer(""), outer(@", 'config': { 'plotAreas': [{ 'legends': [{ 'type': 'color', 'position': 'left' }] }] }"), 3);
    }

    // The caller's plugin that puts a radial bar's outside labels in smart data labels.
    private class SmartLabels : IDataLabelDefinitionBuilder, IPlugin
    {
        /// <summary>
        /// The plugin type comes from the built-in data label builder collection, so it registers
        /// under that kind.
        /// </summary>
        public string name => "smart";
        public string type => _BuildInDataLabelDefinitionBuilderCollection._pluginType;
        public double priority => 0;
        public IQueryInterface queryInterface(string name) => null;
        /// <summary>
        /// Builds a smart label definition only for outside labels. Any other position gets null.
        /// </summary>
        public IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plot, IPlotConfigTextOption option, IConfigPluginOption pluginOption)
            => option?.position == TextPosition.Outside ? new _SmartDataPointLabelDefinition(plot, option) : null;
    }

    // Each smart label's text bottom less the rings' centre y (below zero: the label stands above the centre).
    // Jan, Feb and Mar sweep a third, two thirds and the whole turn from the bottom, clockwise.
    private static Dictionary<string, double> SmartLabelHeights()
    {
        // The collection passed to Paint carries the plugin into the chart.
        var plugins = new PluginCollection();
        plugins.register(new SmartLabels());
        var (chart, engine) = Paint(@"{ 'data': [{ 'name': 's', 'values': [ { 'm': 'Jan', 'v': 10 }, { 'm': 'Feb', 'v': 20 }, { 'm': 'Mar', 'v': 30 } ] }],
            'plots': [{ 'type': 'bar', 'data': 's', 'encodings': { 'values': [{ 'field': 'v' }], 'category': { 'field': 'm' }, 'text': [{ 'field': 'v' }] },
                'config': { 'axisMode': 'radial', 'text': [{ 'template': 'v={v.value}', 'position': 'outside' }] } }] }", plugins);
        // Every ring shares the centre, so the first ring's centre y serves for all.
        var cy = Points(chart).Cast<IDonutGraphicsShape1>().First()._getCenter().y;
        // Keyed by label text, with y as the text's baseline taken relative to the centre.
        return engine.Document.Descendants(Svg + "text").Where(t => t.Value.StartsWith("v=")).ToDictionary(t => t.Value, t => Number(t, "y") - cy);
    }

    // Feb's bar is at its middle up on the left: its label stands there, not a 24th of the way round.
    [Fact]
    public void SmartLabelOfARadialBarStandsAtTheBarsMiddleAngle()
    {
        // Feb's label stands above the centre.
        Assert.True(SmartLabelHeights()["v=20.00"] < 0);
    }

    // Mar's middle is straight up; moved left off the centre line, its label keeps to the upper half.
    [Fact]
    public void SmartLabelMovedSidewaysKeepsItsHalfOfTheCircle()
    {
        // Mar's label must stay above the centre after being moved sideways.
        Assert.True(SmartLabelHeights()["v=30.00"] < 0);
    }
}
