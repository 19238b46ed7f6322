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

    // A point halfway through the sector's ring and sweep.
    private static _Point Inside(IDonutGraphicsShape1 sector)
    {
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
        Assert.Equal(3, Marks(engine, "path").Count);
        Assert.Contains("v=10.00", Texts(engine));
        Assert.Contains("v=30.00", Texts(engine));

        var sectors = Points(chart).Cast<IDonutGraphicsShape1>().ToList();
        Assert.Equal(2.0, sectors[1]._getSweepAngle() / sectors[0]._getSweepAngle(), 3);
        Assert.Equal(3.0, sectors[2]._getSweepAngle() / sectors[0]._getSweepAngle(), 3);
        var hit = chart.HitTest(Inside(sectors[1]));
        Assert.Equal(ElementType.DataPoint, hit.model.type);
        Assert.Equal("Feb", ((IPointModel)hit.model).item["month"].ToString());
    }

    [Fact]
    public void TreeMapDrawsATilePerLeafSizedByItsValueWithHeadersAndLabelsAndHitTestFindsItsItem()
    {
        var (chart, engine) = Paint(@"{" + Sales + @",
            'plots': [{ 'type': 'treeMap', 'data': 'sales',
                'encodings': { 'values': [{ 'field': 'amount', 'aggregate': 'sum' }], 'details': [{ 'field': 'region/city' }], 'text': [{ 'field': 'amount' }] },
                'config': { 'text': [{ 'template': '{amount.value}' }] } }]
        }");
        // Leaf tiles (headers are thin, backgrounds unstyled), largest first: NYC 50, LA 40, Boston 30, SF 20, Seattle 10.
        var tiles = Marks(engine, "rect").Where(r => (string)r.Attribute("stroke") != "none" && (double)r.Attribute("height") > 20)
            .Select(r => (double)r.Attribute("width") * (double)r.Attribute("height")).OrderByDescending(a => a).ToList();
        Assert.Equal(5, tiles.Count);
        Assert.Equal(5.0 / 3, tiles[0] / tiles[2], 3);
        Assert.Equal(2.0, tiles[1] / tiles[3], 3);
        Assert.Equal(2.0, tiles[3] / tiles[4], 3);
        Assert.Contains("80.00", Texts(engine));
        Assert.Contains("10.00", Texts(engine));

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
        Assert.Equal(7, Marks(engine, "path").Count);
        Assert.Contains("70.00", Texts(engine));

        var sectors = Points(chart).ToDictionary(p => (double)p.item["amount"], p => (IDonutGraphicsShape1)p);
        Assert.Equal(80.0 / 70, sectors[80]._getSweepAngle() / sectors[70]._getSweepAngle(), 3);
        Assert.Equal(2.0, sectors[20]._getSweepAngle() / sectors[10]._getSweepAngle(), 3);
        Assert.True(sectors[10]._getInnerRadius() >= sectors[70]._getRadius() - 1e-6); // the cities ring lies outside the regions ring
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
        var corners = ((string)Marks(engine, "polygon").Single().Attribute("points")).Split(' ')
            .Select(p => p.Split(',').Select(double.Parse).ToArray()).Take(4).ToList();
        // the first corner points left of the centre and the second up from it
        var cx = corners[1][0];
        var cy = corners[0][1];
        var radii = corners.Select(c => Math.Sqrt((c[0] - cx) * (c[0] - cx) + (c[1] - cy) * (c[1] - cy))).ToList();
        var angles = corners.Select(c => Math.Round(Math.Atan2(c[1] - cy, c[0] - cx), 3)).Distinct().ToList();
        Assert.Equal(4, angles.Count);
        Assert.Equal(2.0, radii[1] / radii[0], 2);
        Assert.Equal(3.0, radii[2] / radii[0], 2);
        Assert.Equal(1.5, radii[3] / radii[0], 2);
    }
}
