/*
 * Maps each item of a JSON array to a DataValueType or null, using the inherited array check
 * unchanged. _fromJson tests ah.h, ah.a, ah.b, ah.c and ah.d in that order. It passes the value
 * read by the matching accessor to _toDataValueTypeOrNull.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{public class _JsonArrayDataValueTypeArrayConverter:GrapeCity.DataVisualization.Chart._BaseJsonArrayConverter<System.Collections.Generic.List<DataValueType>>
{
public _JsonArrayDataValueTypeArrayConverter(bool strictMode):base(strictMode)
{
}

public override System.Collections.Generic.List<DataValueType> _fromJson(System.Text.Json.JsonElement json,GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
{
var types=new System.Collections.Generic.List<DataValueType>();
foreach (var item in ah.o(json))
{
if ((((ah.h(item)))==true))
{
// A null entry is pushed so this item keeps its position in the result.
types.push(null);
continue;
}

if ((ah.a(item)==true))
{
types.push(GrapeCity.DataVisualization.Chart._DataValueTypeUtility._toDataValueTypeOrNull((object)ah.m(item)));
}
else {
 if ((ah.b(item)==true))
{
types.push(GrapeCity.DataVisualization.Chart._DataValueTypeUtility._toDataValueTypeOrNull((object)ah.j(item)));
}
else {
 if ((ah.c(item)==true))
{
types.push(GrapeCity.DataVisualization.Chart._DataValueTypeUtility._toDataValueTypeOrNull(ah.l(item)));
}
else {
 // An item that matches none of the tests adds nothing, so the result can be shorter than the
 // input and later entries shift down. For example, three items where the middle one matches
 // nothing give two entries.
 if ((ah.d(item)==true))
{
types.push(GrapeCity.DataVisualization.Chart._DataValueTypeUtility._toDataValueTypeOrNull(ah.n(item)));
}
}

}

}

}

return types;
}

protected override GrapeCity.DataVisualization.Chart.IJsonSchemaArrayDescription _createJsonSchemaDescription()
{
var descriptions=new System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IJsonSchemaDescription>();
// Items may be a number, a string with no pattern, null or a boolean.
descriptions.push(new GrapeCity.DataVisualization.Chart._JsonSchemaNumberDescription(default(double?),default(double?),false,false),new GrapeCity.DataVisualization.Chart._JsonSchemaStringPatternDescription(null),GrapeCity.DataVisualization.Chart._JsonSchemaNullDescription._jsonSchemaNullDescription,GrapeCity.DataVisualization.Chart._JsonSchemaBooleanDescription._jsonSchemaBooleanDescription);
return new GrapeCity.DataVisualization.Chart._JsonSchemaArrayDescription(descriptions,default(double?),default(double?));
}}}
