/*
 * Serializes a narrow set of option objects: only IOption instances whose runtime type name is one
 * of five listed names qualify, and each is written as its stored raw JSON when present, otherwise
 * member by member through the base class.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultOptionJsonSerializerConverter : _BaseJsonSerializerConverter
    {
        public static readonly _DefaultOptionJsonSerializerConverter _defaultConverter =
            new _DefaultOptionJsonSerializerConverter();

        public override bool _canConvert(object value)
        {
            if (value is IOption)
            {
                var typeName = value.GetType().Name;
                // Compares the simple type name, so a subclass under another name is not matched.
                if(typeName == "_Theme" ||
                   typeName == "_SizeOption" ||
                   typeName == "_ColorOption" ||
                   typeName == "_AxisOption" ||
                   typeName == "_PlotConfigOption"
                )
                {
                    return true;
                }
            }

            return false;
        }

        public override void _writeJson(IJsonWriter jsonWriter, object value, IJsonSerializerContext context)
        {
            var option = value as IOption;
            var js = option.option();
            if (js != null)
                jsonWriter._writeValue(js);
            else
                _writeObjectMembers(jsonWriter, option, context);
        }
    }
}
