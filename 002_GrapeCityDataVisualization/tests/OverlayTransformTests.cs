using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using SvgRendering;
using Xunit;

public class OverlayTransformTests
{
    private static _DvOption Option(string json)
    {
        return new _DvOption(JsonDocument.Parse(json.Replace('\'', '"')).RootElement, null);
    }

    private static FlexDV Paint(string json)
    {
        var chart = new FlexDV(Option(json), new _Size(400, 300), new SvgRenderEngine());
        chart.Paint();
        return chart;
    }

    private static List<IPointModel> Points(FlexDV chart)
    {
        return chart.Model.plotAreas.Single().plotsPanes.Single().plots.Single().points;
    }

    // Pixel position of a category index (1-based) and a value, read from the first two bars' rectangles.
    private static (Func<double, double> x, Func<double, double> y) Scale(FlexDV chart, double firstValue)
    {
        var bars = Points(chart).Select(p => ((IBarGraphicsShape)p)._getBarRectangle()).ToList();
        var bottom = bars[0].top + bars[0].height;
        var perValue = bars[0].height / firstValue;
        var x1 = bars[0].left + bars[0].width / 2;
        var step = bars[1].left + bars[1].width / 2 - x1;
        return (i => x1 + (i - 1) * step, v => bottom - v * perValue);
    }

    private static ElementType? HitType(FlexDV chart, double x, double y)
    {
        return chart.HitTest(new _Point(x, y))?.model.type;
    }

    [Fact]
    public void AggregateTransformReadFromJsonGivesTheBarsTheGroupMaximum()
    {
        var json = @"{
            'data': [{ 'name': 'sales', 'values': [ { 'm': 'Jan', 'a': 10 }, { 'm': 'Jan', 'a': 5 }, { 'm': 'Feb', 'a': 20 }, { 'm': 'Mar', 'a': 30 }, { 'm': 'Mar', 'a': 3 } ] }],
            'transform': [{ 'type': 'aggregate', 'groupby': ['m'], 'aggregate': [{ 'op': 'max', 'field': 'a', 'outputAs': 'top' }] }],
            'plots': [{ 'type': 'bar', 'data': 'sales', 'encodings': { 'values': [{ 'field': 'top' }], 'category': { 'field': 'm' } } }]
        }";
        Assert.IsAssignableFrom<IAggregateTransformOption>(Option(json).transform.Single());

        var chart = Paint(json);
        var values = Points(chart).ToDictionary(p => (string)p.item["m"], p => (double)p.item["top"]);
        Assert.Equal(new Dictionary<string, double> { ["Mar"] = 30, ["Feb"] = 20, ["Jan"] = 10 }, values);
        // The tallest bar (Mar, first) reaches high up; the shortest (Jan, last) does not.
        Assert.Equal(ElementType.DataPoint, chart.HitTest(new _Point(122, 50)).model.type);
        Assert.NotEqual(ElementType.DataPoint, chart.HitTest(new _Point(344, 50))?.model.type);
    }

    [Fact]
    public void UnpivotTransformMakesTheDataThePlotNames()
    {
        var chart = Paint(@"{
            'data': [{ 'name': 'wide', 'values': [ { 'm': 'Jan', 'north': 3, 'south': 4 }, { 'm': 'Feb', 'north': 5, 'south': 6 }, { 'm': 'Mar', 'north': 7, 'south': 1 } ] }],
            'transform': [{ 'type': 'unpivot', 'category': { 'from': ['north', 'south'], 'fieldAs': 'region' }, 'valueFieldAs': 'v', 'outputAs': 'long' }],
            'plots': [{ 'type': 'bar', 'data': 'long', 'encodings': { 'values': [{ 'field': 'v' }], 'category': { 'field': 'region' } } }]
        }");
        var values = Points(chart).ToDictionary(p => (string)p.item["region"], p => (double)p.item["v"]);
        Assert.Equal(new Dictionary<string, double> { ["north"] = 15, ["south"] = 11 }, values);
    }

    [Fact]
    public void AggregateTransformWithTwiceTheSameOutputNameIsRefused()
    {
        var error = Assert.ThrowsAny<Exception>(() => Option(@"{
            'data': [{ 'name': 'sales', 'values': [ { 'm': 'Jan', 'a': 10 } ] }],
            'transform': [{ 'type': 'aggregate', 'aggregate': [{ 'op': 'max', 'field': 'a', 'outputAs': 'top' }, { 'op': 'min', 'field': 'a', 'outputAs': 'top' }] }]
        }"));
        Assert.IsType<OptionError>(error);
    }

    [Fact]
    public void DataLabelTemplateShowsEachBarsValue()
    {
        var chart = Paint(@"{
            'data': [{ 'name': 'sales', 'values': [ { 'm': 'Jan', 'a': 10 }, { 'm': 'Feb', 'a': 20 }, { 'm': 'Mar', 'a': 15 } ] }],
            'plots': [{ 'type': 'bar', 'data': 'sales', 'encodings': { 'values': [{ 'field': 'a' }], 'category': { 'field': 'm' }, 'text': [{ 'field': 'a' }] },
                'config': { 'text': [{ 'template': 'v={a.value}', 'format': { 'value': 'n0' } }] } }]
        }");
        Assert.Equal(new[] { "v=10", "v=20", "v=15" }, Points(chart).Select(p => p.dataLabel.text));
    }

    [Fact]
    public void ColorLegendListsTheFieldAndColorsEachSeriesApart()
    {
        var chart = Paint(@"{
            'data': [{ 'name': 'sales', 'values': [ { 'm': 'Jan', 'r': 'north', 'a': 10 }, { 'm': 'Feb', 'r': 'north', 'a': 20 }, { 'm': 'Jan', 'r': 'south', 'a': 15 }, { 'm': 'Feb', 'r': 'south', 'a': 5 } ] }],
            'plots': [{ 'type': 'bar', 'data': 'sales', 'encodings': { 'values': [{ 'field': 'a' }], 'category': { 'field': 'm' }, 'details': [{ 'field': 'r' }], 'color': { 'field': 'r', 'aggregate': 'first' } } }],
            'config': { 'plotAreas': [{ 'legends': [{ 'type': 'color' }] }] }
        }");
        Assert.Equal("r", chart.Model.plotAreas.Single().legends.Single().title);
        var colors = Points(chart).Select(p => ((IPointView)p)._getLegendColor()).ToList();
        Assert.Equal(colors[0], colors[1]);
        Assert.Equal(colors[2], colors[3]);
        Assert.NotEqual(colors[0], colors[2]);
    }

    [Fact]
    public void ReferenceLineStandsAtItsValue()
    {
        var chart = Paint(@"{
            'data': [{ 'name': 'sales', 'values': [ { 'm': 'Jan', 'a': 10 }, { 'm': 'Feb', 'a': 20 }, { 'm': 'Mar', 'a': 15 } ] }],
            'plots': [{ 'type': 'bar', 'data': 'sales', 'encodings': { 'values': [{ 'field': 'a' }], 'category': { 'field': 'm' } },
                'config': { 'overlays': [{ 'type': 'referenceLine', 'axis': 'y', 'value': 12 }] } }]
        }");
        Assert.Single(chart.Model.plotAreas.Single().plotsPanes.Single().plots.Single().overlays);
        var (x, y) = Scale(chart, 10);
        Assert.Equal(ElementType.ReferenceLineOverlayItem, HitType(chart, x(2.5), y(12)));
        Assert.NotEqual(ElementType.ReferenceLineOverlayItem, HitType(chart, x(2.5), y(13)));
    }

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
        var chart = Paint(TrendlineData.Replace("OVERLAY", "{ 'type': '" + type + "', 'period': 2 }"));
        var (x, y) = Scale(chart, 1);
        // half a pixel off the line: a point exactly on it can give no distance (Heron's formula under rounding)
        Assert.Equal(ElementType.TrendLineOverlayItem, HitType(chart, x(at), y(expected) + 0.5));
        Assert.NotEqual(ElementType.TrendLineOverlayItem, HitType(chart, x(at), y(expected + 1)));
    }

    [Fact]
    public void TrendlineWithANegativePeriodIsRefused()
    {
        Assert.Throws<OptionError>(() => Paint(TrendlineData.Replace("OVERLAY", "{ 'type': 'simpleMovingAverageTrendline', 'period': -1 }")));
    }
}
