/*
 * Base of the option classes: it keeps the strict-mode flag and the JSON element it was built
 * from, and deserializes that element into itself when one is given.
 */
#pragma warning disable 109
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
    public partial class _Option: IOptionStrictMode
		,IOption
    {
		JsonElement? _option = default(JsonElement?);
		bool? _strictModeValue = default(bool?);
        [JsonIgnore]
        public bool? _strictMode => this._strictModeValue;
		public _Option(JsonElement? option = null, bool? strictMode = null)
        {
            // The derived classes here pass null, so option() returns null for them unless
            // _setOption is called later.
            this._strictModeValue = strictMode;this._setOption(option);
		    if (option != null)
		    {
			    deserialize(this, option, strictMode);
		    }
        }
		public void _setOption(JsonElement? option)
		{
			this._option = option;
		}
		public JsonElement? option()
		{
			return this._option;
		}
    }
}
