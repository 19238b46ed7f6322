/*
 * Extends _EnumConverter so that a labels position may also be given as a boolean. False gives
 * null, true gives 0, and every other value goes to the base enum conversion with the enum type
 * and default passed to the constructor.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{


    public class _LabelsPositionConverter : _EnumConverter
    {
        public _LabelsPositionConverter(bool strictMode, System.Type enumType, int? defaultValue = null) : base(strictMode, enumType, defaultValue)
        {

        }

        public override int? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.ValueKind == JsonValueKind.True || json.ValueKind == JsonValueKind.False)
            {
                if (json.GetBoolean() == false)
                {
                    return null;
                }
                else
                {
                    // True maps straight to the integer 0 without consulting enumType or the
                    // default value.
                    return 0;
                }
            }
            return base._fromJson(json, context);
        }
    }
}
