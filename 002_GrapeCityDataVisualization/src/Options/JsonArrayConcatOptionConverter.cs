/*
 * Reads a JSON array of numbers into a custom concat option. _canConvert runs the base array
 * check, then validates each item under the context's strict mode. _fromJson assumes that
 * validation passed: it skips ah.h items, collects the rest through ah.k into customArray and sets
 * the type to Custom.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{public class _JsonArrayConcatOptionConverter:GrapeCity.DataVisualization.Chart._BaseJsonArrayConverter<IConcatOption>
{
public _JsonArrayConcatOptionConverter(bool strictMode):base(strictMode)
{
}

public override bool _canConvert(System.Text.Json.JsonElement json,GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
{
if (((base._canConvert(json,context))==true))
{
foreach (var item in ah.o(json))
{
// An ah.h item raises NullNumberNotAllowed only when strict mode is true. It never returns false,
// so the scan continues.
if ((((ah.h(item)))==true))
{
var strictMode=context._strictMode;
 if (((strictMode.HasValue)==true))
{
if ((context._strictMode.Value==true))
{
_processError(item,context,GrapeCity.DataVisualization.Chart.ErrorCode.NullNumberNotAllowed);
}

}

}
else {
 // A non-ah.h item that fails ah.b is rejected whatever the strict mode.
 if ((((ah.b(item)))==false))
{
_processError(item,context,GrapeCity.DataVisualization.Chart.ErrorCode.NullNumberNotAllowed);
return false;
}

var itemStrictMode=context._strictMode;
 // Only an explicit false skips the integer check. With strict mode unset or true, an item such as
 // 2.5 fails below, while with false it is accepted.
 if (((itemStrictMode.HasValue==true)&&(itemStrictMode==false)))
{
continue;
}

if ((GrapeCity.DataVisualization.Chart._Utility._isInteger(ah.j(item))==false))
{
_processError(item,context,GrapeCity.DataVisualization.Chart.ErrorCode.NonIntegralNumberNotAllowed);
return false;
}

}

}

return true;
}
else {
 return false;
}

}

public override IConcatOption _fromJson(System.Text.Json.JsonElement json,GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
{
var values=new System.Collections.Generic.List<int>();
foreach (var item in ah.o(json))
{
if ((((ah.h(item)))==false))
{
values.push(ah.k(item));
}

}

return new _ConcatOption(default(System.Text.Json.JsonElement?),context._strictMode){@type=ConcatType.Custom,customArray=values};
}

protected override GrapeCity.DataVisualization.Chart.IJsonSchemaArrayDescription _createJsonSchemaDescription()
{
var descriptions=new System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IJsonSchemaDescription>();
descriptions.push(new GrapeCity.DataVisualization.Chart._JsonSchemaIntegerDescription(default(int?),default(int?),false,false));
return new GrapeCity.DataVisualization.Chart._JsonSchemaArrayDescription(descriptions,default(double?),default(double?));
}}}
