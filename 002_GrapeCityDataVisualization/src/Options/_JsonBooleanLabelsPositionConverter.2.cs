#pragma warning disable 1591
using GrapeCity.DataVisualization.Chart;
using static GrapeCity.DataVisualization.Options._JsonValueFunctions;

namespace GrapeCity.DataVisualization.Options {

    /*
    * Converts a boolean value to a labelsPosition value.
    *
    * If true is passed, then return undefined so that the default labelsPosition value applies;
    * Otherwise, then return 0.
    */
    public class _JsonBooleanLabelsPositionConverter : _BaseJsonBooleanConverter<System.Nullable<int>> {
        public _JsonBooleanLabelsPositionConverter(bool strictMode) : base(strictMode) {
        }

        /// <summary>
        /// Truthy returns null so the default position applies, and falsy returns 0.
        /// </summary>
        public override System.Nullable<int> _fromJson(System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            if (isTruthy(json)) {
                return null;
            }

            return 0;
        }
    }
}
#pragma warning restore 1591
