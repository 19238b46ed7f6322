/*
 * Holds the single argument of a null-value text info policy plugin: a DataValueType value that
 * starts as null and is filled by deserialize when the constructor receives a JSON element.
 */
#pragma warning disable 109
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
    public class _NullValueTextInfoPolicyPluginArgumentsOption: _Option
		,INullValueTextInfoPolicyPluginArgumentsOption
    {
        private DataValueType __value = default(DataValueType);
        [_JsonDeserializerConverter(typeof(_JsonDataValueTypeConverter), new object[] { true })]
        public DataValueType value { get => this.__value;
            set {if (this.__value != value)
                {
                    this.__value = value;
                }}}
		public _NullValueTextInfoPolicyPluginArgumentsOption(JsonElement? option = null, bool? strictMode = null)
			:base(null, strictMode)
        {
            // Written straight to the field rather than through the setter, before deserialize
            // runs, so a value from the JSON can replace it.
            this.__value = null;
		    if (option != null)
		    {
			    deserialize<_NullValueTextInfoPolicyPluginArgumentsOption>(this, option, strictMode);
		    }
        }
    }
}
namespace GrapeCity.DataVisualization.Options
{
    public partial interface INullValueTextInfoPolicyPluginArgumentsOption
    {
    }
}
