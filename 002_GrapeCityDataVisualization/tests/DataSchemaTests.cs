/*
 * Builds a schema from one dictionary row and checks three things: each field's type follows its
 * value (text, double, DateTime, bool, null), fields compare by name and type only, and the
 * default comparison filters order numbers and match text. Schema() gives each test a fresh schema
 * from a JSON option naming the source "sales".
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using Xunit;

public class DataSchemaTests
{
    private static IDataSchema Schema()
    {
        // The option's name becomes both the schema's name and each field's _dataSource, as the
        // first test checks at its end.
        var option = new _DataOption(JsonDocument.Parse(@"{ ""name"": ""sales"" }").RootElement, null);
        var items = new List<object>
        {
            new Dictionary<string, object> { { "month", "Jan" }, { "amount", 10.0 }, { "day", new System.DateTime(2020, 1, 5) }, { "ok", true }, { "none", null } },
        };
        return new _DataSchemaBuilder()._buildDataSchema(items, option);
    }

    [Fact]
    public void SchemaGivesEachFieldItsType()
    {
        var schema = Schema();
        Assert.Equal("sales", schema._name);
        Assert.IsAssignableFrom<IStringDataField>(schema._getDataField("month"));
        Assert.IsAssignableFrom<INumberDataField>(schema._getDataField("amount"));
        Assert.IsAssignableFrom<IDateDataField>(schema._getDataField("day"));
        Assert.IsAssignableFrom<IBooleanDataField>(schema._getDataField("ok"));
        Assert.IsAssignableFrom<INullDataField>(schema._getDataField("none"));
        // A name missing from the row gives null, not an exception.
        Assert.Null(schema._getDataField("missing"));
        Assert.Equal("amount", schema._getDataField("amount")._getName());
        Assert.Equal("sales", schema._getDataField("amount")._dataSource);
    }

    [Fact]
    public void FieldsCompareByNameAndType()
    {
        // The sources differ, s against t, yet the fields are equal: the source takes no part in
        // equalsWith.
        Assert.True(new _NumberDataField("a", "s").equalsWith(new _NumberDataField("a", "t")));
        Assert.False(new _NumberDataField("a", "s").equalsWith(new _StringDataField("a", "s")));
        Assert.False(new _NumberDataField("a", "s").equalsWith(new _NumberDataField("b", "s")));
    }

    [Fact]
    public void FilterFunctionsCompareNumbersAndText()
    {
        var ten = (DataValueType)10.0;
        var five = (DataValueType)5.0;
        // filter compares its first argument with its second: 10 > 5 holds, and 10 < 5 does not.
        Assert.True(_GreaterThan._defaultFilter.filter(ten, five, null));
        Assert.False(_LessThan._defaultFilter.filter(ten, five, null));
        Assert.True(_GreaterThanOrEqualsTo._defaultFilter.filter(ten, ten, null));
        Assert.True(_LessThanOrEqualsTo._defaultFilter.filter(five, ten, null));
        Assert.True(_EqualsTo._defaultFilter.filter((DataValueType)"x", (DataValueType)"x", null));
        Assert.True(_NotEqualsTo._defaultFilter.filter((DataValueType)"x", (DataValueType)"y", null));
    }
}
