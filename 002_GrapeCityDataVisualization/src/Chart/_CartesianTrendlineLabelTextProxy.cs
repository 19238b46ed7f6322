/*
 * Supplies values to trendline label templates. The tokens _y and _group become data values that
 * share one string formatter, and "@" and identifiers with the series-Y prefix resolve against the
 * trendline overlay view. When no formatter is given, one is built from the built-in builders and
 * the overlay definition's plugin collection. queryInterface exposes this same object under three
 * names.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart;

public class _CartesianTrendlineLabelTextProxy : ITemplateProxy, ITokenProxy, IQueryInterface, IIdentifierProxy, ITextFormatProxy
{
    private readonly ITrendlineCartesianOverlayView trendlineContext;
    private readonly DataValueType groupKey;
    private readonly string yFieldName;
    private readonly IStringFormatting stringFormatting;

    public _CartesianTrendlineLabelTextProxy(ITrendlineCartesianOverlayView context, DataValueType groupKey, string valueFieldName, IStringFormatting stringFormatting)
    {
        this.trendlineContext = context;
        this.groupKey = groupKey;
        // A null field name is stored as empty, so yFieldName is never null and the _y branch
        // below always applies.
        this.yFieldName = valueFieldName ?? "";

        // This fallback reads the overlay definition, so the context must be non-null whenever no
        // formatter is passed.
        this.stringFormatting = stringFormatting ?? _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this.trendlineContext._getOverlayDefinition()._pluginCollection);
    }

    public string _getDefaultFormat(ISyntaxExpression syntaxExpression)
    {
        return stringFormatting.defaultFormat(DataType.Number, true);
    }

    public string _getDefaultFormatType()
    {
        return null;
    }

    public IStringFormatting _getStringFormatting()
    {
        return stringFormatting;
    }

    /// <summary>
    /// path and index are not used, and a null or unknown token yields null.
    /// </summary>
    public IValue getTokenValue(string token, string path, double? index)
    {
        if (token == null)
        {
            return null;
        }

        if ("_y" == token && this.yFieldName != null)
        {
            // The field name itself is wrapped as the value, not a value looked up by that name.
            return new _DataValueInfo((DataValueType)yFieldName, stringFormatting);
        }
        else if ("_group" == token && this.groupKey != null)
        {
            return new _DataValueInfo(this.groupKey, stringFormatting);
        }
        else
        {
            return null;
        }
    }

    public object getIdentifierValue(string identifier)
    {
        if ("@" == identifier)
        {
            return trendlineContext;
        }
        else if (identifier.Length > 31 && identifier.Substring(0, 31) == "$$Chart.CartesianPlot.Series.Y.")
        {
            if (this.trendlineContext != null)
            {
                _AnyValueBinding binding = new _AnyValueBinding(identifier.Substring(31));
                return binding._getValue(this.trendlineContext);
            }
        }

        return null;
    }

    public IQueryInterface queryInterface(string name)
    {
        // Only these three names return this proxy, and any other name gives null.
        if (name == "DataValueInfo" || name == "TokenValue" || name == "diagnostics")
        {
            return this;
        }
        return null;
    }
}
