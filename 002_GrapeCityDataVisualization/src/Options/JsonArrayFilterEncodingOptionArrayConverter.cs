/*
 * Converts a JSON array of filter encoding objects. The per-item work is left to the base
 * array-option converter, which is given an item converter built with the same strict-mode flag.
 * The _fromJson override then keeps only non-null results, so the returned list can be shorter
 * than the array.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{public class _JsonArrayFilterEncodingOptionArrayConverter:GrapeCity.DataVisualization.Chart._BaseJsonArrayOptionArrayConverter<IFilterEncodingOption>
{
public _JsonArrayFilterEncodingOptionArrayConverter(bool strictMode,bool acceptNullItem=true):base(strictMode,acceptNullItem)
{
}

protected override GrapeCity.DataVisualization.Chart.IJsonDeserializerConverter<IFilterEncodingOption> _createJsonObjectItemConverter()
{
return new _JsonObjectFilterEncodingOptionConverter(_strictMode);
}

protected override GrapeCity.DataVisualization.Chart.IJsonSchemaDescription _createJsonSchemaDescription()
{
var descriptions=new System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IJsonSchemaDescription>();
// The schema lists null as an item type whether or not acceptNullItem is set. The object schema
// comes from a fresh converter instance.
descriptions.push(GrapeCity.DataVisualization.Chart._JsonSchemaNullDescription._jsonSchemaNullDescription,new _JsonObjectFilterEncodingOptionConverter(_strictMode)._getJsonSchemaDescription());
return new GrapeCity.DataVisualization.Chart._JsonSchemaArrayDescription(descriptions,default(double?),default(double?));
}

public override System.Collections.Generic.List<IFilterEncodingOption> _fromJson(System.Text.Json.JsonElement json,GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
{
var options=base._fromJson(json,context);
return GrapeCity.DataVisualization.TypeScript.ArrayExtension.filter(options,((x)=>{return x!=null;}));
}}}
