/*
 * Holds whether a tree map header is shown, with JSON input going through a null converter and a
 * boolean converter.
 */
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
 public class _SjsTreeMapHeaderPolicyOption : _Option, ISjsTreeMapHeaderPolicyOption, IOption
 {
 bool headerShown;
  [_JsonDeserializerConverter(typeof(_JsonNullConverter), true, false)]
  [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
  public bool showHeader
  {
    get
    {
      return headerShown;
    }
    set
    {
      if (headerShown != value)
      {
        headerShown = value;
      }
    }
  }
  public _SjsTreeMapHeaderPolicyOption(global::System.Text.Json.JsonElement? option = null, bool? strictMode = null) : base(null,strictMode)
  {
    // The default is set first, before the JSON option is handled.
    headerShown = dp.a(0) != 0;
    if (option != null)
    {
    d.a<_SjsTreeMapHeaderPolicyOption>(this, option, strictMode);
    }
  }
 }
}
