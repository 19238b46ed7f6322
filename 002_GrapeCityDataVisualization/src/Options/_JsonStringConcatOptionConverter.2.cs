using System.Text.Json;
using GrapeCity.DataVisualization.Chart;


namespace GrapeCity.DataVisualization.Options
{
    /// <summary>   A JSON string concatenate option converter. </summary>

    public class _JsonStringConcatOptionConverter : _BaseJsonStringEnumConverter<IConcatOption>
    {
        /// <summary>   Constructor. </summary>
        ///
        /// <param name="strictMode">   true to strict mode. </param>

        public _JsonStringConcatOptionConverter(bool strictMode) : base(strictMode, _EnumExtension._getEnumStringValues(typeof(ConcatType)), ErrorCode.Options_ConcatTypeInvalidalid) {}

        /// <summary>   From JSON converter ,convert JsonElement to object. </summary>
        ///
        /// <param name="json">     The JSON. </param>
        /// <param name="context">  The context. </param>
        ///
        /// <returns>   Converted value. </returns>

        public override IConcatOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var concat = default(_ConcatOption);
            var otherOption = default(JsonElement?);
            
            var type = json._toEnumValueOrNull(typeof(ConcatType));
            if (type != null)
            {
                ConcatType? tmpType = type.Value._enumValueToEnum<ConcatType>(typeof(ConcatType));
                {
                    concat = new _ConcatOption(otherOption, context._strictMode);
                    if (tmpType != null)
                        concat.type = tmpType.Value;
                    return concat;
                }
            } 
            else
                throw new RuntimeError(ErrorCode.OtherError, json);
            
        }
    }
}
