/*
 * Describes one symbol item as a data value, a shape and an item type. The constructor resets all
 * three and then hands any JSON element to JsonOption.to under the given strict mode. The data and
 * type properties carry deserializer converters; shape carries none. The base constructor receives
 * no JSON, so the resets here cannot overwrite values read from it.
 */
namespace GrapeCity.DataVisualization.Options
{
    using GrapeCity.DataVisualization.Chart;
    using System.Text.Json;

    public class _SymbolItemOption : _Option, ISymbolItemOption, IOption
    {
        private DataValueType _data;

        private ISymbolShapeOption _shape;

        private SymbolItemType _type;

        [_JsonDeserializerConverter(typeof(_JsonDataValueTypeConverter), new object[] { false })]
        public DataValueType data
        {
            get
            {
                return _data;
            }

            set
            {
                if (_data != value)
                {
                    _data = value;
                }
            }
        }

        public ISymbolShapeOption shape
        {
            get
            {
                return _shape;
            }

            // != on the interface type is a reference comparison. The shape object is held as
            // given, not copied; a separate copy of a _SymbolShapeOption can be made with its
            // clone method.
            set
            {
                if (_shape != value)
                {
                    _shape = value;
                }
            }
        }

        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), new object[] { true, typeof(SymbolItemType) })]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(SymbolItemType) })]
        public SymbolItemType type
        {
            get
            {
                return _type;
            }

            set
            {
                if (_type != value)
                {
                    _type = value;
                }
            }
        }

        public _SymbolItemOption(JsonElement? option = default, bool? strictMode = default) : base(default, strictMode)
        {
            _data = default;
            _shape = default;
            // type starts at the enum's zero value rather than at a named member chosen here.
            _type = default;
            if (option != null)
            {
                JsonOption.to(this, option, strictMode);
            }
        }
    }
}
