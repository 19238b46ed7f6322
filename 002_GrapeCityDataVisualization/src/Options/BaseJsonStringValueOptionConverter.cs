/*
 * Validates and converts option values that are either a pattern-matched string or a zero-length
 * one. _canConvert decides zero-length values itself and sends other ah.c matches to the base
 * pattern check. _fromJson then maps zero length to null and anything else to the subclass's
 * _createValueOption. It does no checks of its own, so it should only see values _canConvert
 * accepted.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{public abstract class _BaseJsonStringValueOptionConverter:GrapeCity.DataVisualization.Chart._BaseJsonStringPatternConverter<IValueOption>
{
private readonly bool _acceptEmptyString;

protected abstract IValueOption _createValueOption(System.Text.Json.JsonElement json,GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context);
public _BaseJsonStringValueOptionConverter(bool strictMode,string pattern,bool acceptEmptyString=true):base(strictMode,pattern,true)
{
this._acceptEmptyString=acceptEmptyString;
}

public override bool _canConvert(System.Text.Json.JsonElement json,GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
{
bool falseValue=default;

// Anything failing ah.c is rejected before its length or pattern is examined.
if ((( ah.c(json))))
{
if ((((ah.l(json).Length)>0)==false))
{
if ((this._acceptEmptyString==false))
{
var strictMode=context._strictMode;
 if (((strictMode.HasValue)==true))
{
// A zero-length value is refused only when acceptEmptyString is false and strict mode is
// explicitly true. With strict mode false or unset, control falls through to return true.
do {
if ((strictMode.GetValueOrDefault()==falseValue&strictMode.HasValue))
{
break;
}
if ((strictMode==true))
{
_processError(json,context,GrapeCity.DataVisualization.Chart.ErrorCode.EmptyStringNotAllowed);
return false;
}
}
 while (false);
}
}
return true;
}
else {
 return base._canConvert(json,context);
}

}
else {
 return false;
}


}

public override IValueOption _fromJson(System.Text.Json.JsonElement json,GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
{
if ((((ah.l(json).Length)>0)==false))
{
return default(IValueOption);
}
else {
 return _createValueOption(json,context);
}

}

protected override GrapeCity.DataVisualization.Chart.IJsonSchemaDescription _createJsonSchemaDescription()
{
if ((this._acceptEmptyString==true))
{
var descriptions=new System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IJsonSchemaDescription>();
// When empty strings are accepted, the schema is anyOf the base pattern description and a string
// enum whose only member is "", so "" validates even if the pattern would not match it.
descriptions.push(base._createJsonSchemaDescription(),new GrapeCity.DataVisualization.Chart._JsonSchemaStringEnumDescription(new System.Collections.Generic.List<string>(){""}));
return new GrapeCity.DataVisualization.Chart._JsonSchemaAnyOfDescription(descriptions);
}
else {
 return base._createJsonSchemaDescription();
}

}}}
