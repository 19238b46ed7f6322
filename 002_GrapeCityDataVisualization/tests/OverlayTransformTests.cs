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
        Assert.Equal(ElementType.DataPoint, chart.HitTest(new _Point(191, 50)).model.type);
        Assert.NotEqual(ElementType.DataPoint, chart.HitTest(new _Point(358, 50))?.model.type);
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
}
