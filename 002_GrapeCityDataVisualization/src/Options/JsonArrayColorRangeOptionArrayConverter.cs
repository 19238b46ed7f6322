/*
 * Turns a JSON array into a list of color range options. _canConvert delegates to
 * _validateJsonObjectArray. _fromJson builds one _ColorRangeOption per item, created with no JSON
 * and the context's strict mode, then passes it, the item and the context to d.b.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{public class _JsonArrayColorRangeOptionArrayConverter:GrapeCity.DataVisualization.Chart._BaseJsonArrayConverter<System.Collections.Generic.List<IColorRangeOption>>
{
public _JsonArrayColorRangeOptionArrayConverter(bool strictMode):base(strictMode)
{
}

public override bool _canConvert(System.Text.Json.JsonElement json,GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
{
return _validateJsonObjectArray(json,context);
}

public override System.Collections.Generic.List<IColorRangeOption> _fromJson(System.Text.Json.JsonElement json,GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
{
 IColorRangeOption option=default;

var options=new System.Collections.Generic.List<IColorRangeOption>();
foreach (var item in ah.o(json))
{
// These checks break rather than continue. The first item that matches ah.h, fails ah.e or matches
// ah.i ends the loop, so that item and every later one are left out.
if ((((ah.h(item)))==true))
{
break;
}

if ((ah.e(item)==false))
{
break;
}

if ((((ah.i(item)))==true))
{
break;
}

var optionJson=default(System.Text.Json.JsonElement?);
option=new _ColorRangeOption(optionJson,context._strictMode);
d.b<IColorRangeOption>(option,new System.Text.Json.JsonElement?(item),context);
options.push(option);
}

return options;
}

protected override GrapeCity.DataVisualization.Chart.IJsonSchemaArrayDescription _createJsonSchemaDescription()
{
var descriptions=new System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IJsonSchemaDescription>();
// Items are described by a single reference schema, and both numeric bounds of the array
// description are passed as null.
descriptions.push(new GrapeCity.DataVisualization.Chart._JsonSchemaRefDescription(dq.j("",61580)));
return new GrapeCity.DataVisualization.Chart._JsonSchemaArrayDescription(descriptions,default(double?),default(double?));
}}}
