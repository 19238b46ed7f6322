/*
 * Checks and converts a JSON element into a symbol item option that holds a shape, an optional
 * data value and a type of Index or Data. In strict mode, _canConvert rejects an unknown "type", a
 * "shape" given as an object or array, and a "data" or "index" form whose "dataX"/"dataY" are not
 * strings, and it reports each failure through _processError. _fromJson reads "shape", or treats
 * the whole element as a shape when it has "name" instead. It chooses Data only when the type is
 * absent or Data and "data" exists, and Index otherwise.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonObjectSymbolItemOptionConverter : _BaseJsonObjectConverter<ISymbolItemOption>
    {
        public _JsonObjectSymbolItemOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (!base._canConvert(json, context)) return false;
            // Outside strict mode every field check is skipped once the base check passes.
            if (!_isStrictMode(context)) return true;
            // A null "type" is accepted; only a non-null value that matches no SymbolItemType
            // member fails.
            if (_JsonElementExtension._hasProperty(json, "type") && !_JsonElementExtension._isNull(_JsonElementExtension._getProperty(json, "type"))) {
                var type = _JsonElementExtension._getProperty(json, "type");
                if (_EnumExtension._toEnumValueOrNull(type, typeof(SymbolItemType)) is null) {
                    _processError(type, context, ErrorCode.InvalidFormat);
                    return false;
                }
            }
            if (_JsonElementExtension._hasProperty(json, "shape")) {
                var shape = _JsonElementExtension._getProperty(json, "shape");
                // Only object and array shapes are rejected here, so strings, numbers and null
                // pass this check.
                if (_JsonElementExtension._isObject(shape) || _JsonElementExtension._isArray(shape)) {
                    _processError(shape, context, ErrorCode.InvalidFormat);
                    return false;
                }
            }
            if (_JsonElementExtension._hasProperty(json, "data")) {
                var data = _JsonElementExtension._getProperty(json, "data");
                // Returning here means an "index" property is never checked when "data" is
                // present.
                if (_JsonElementExtension._isNull(data) || _JsonElementExtension._isString(data)) {
                    return true;
                }
                if (_JsonElementExtension._isObject(data)) {
                    return _canConvertDataProperty(data, context);
                }
                _processError(data, context, ErrorCode.InvalidFormat);
                return false;
            }

            // Without "data", the element's own "dataX"/"dataY" are checked instead.
            if (_JsonElementExtension._hasProperty(json, "index")) {
                return _canConvertDataProperty(json, context);
            }
            return true;
        }

        bool _canConvertDataProperty(JsonElement prop, IJsonDeserializerContext context)
        {
            // Each of dataX and dataY must be a string when present and not null, and the first
            // one that is not stops the check with an error.
            JsonElement? dataXProp = _JsonElementExtension._hasProperty(prop, "dataX") ? _JsonElementExtension._getProperty(prop, "dataX") : (JsonElement?)null;
            if (!_JsonElementExtension._isNull(dataXProp) && !_JsonElementExtension._isString(dataXProp.Value)) {
                _processError(dataXProp, context, ErrorCode.InvalidFormat);
                return false;
            }
            JsonElement? dataYProp = _JsonElementExtension._hasProperty(prop, "dataY") ? _JsonElementExtension._getProperty(prop, "dataY") : (JsonElement?)null;
            if (!_JsonElementExtension._isNull(dataYProp) && !_JsonElementExtension._isString(dataYProp.Value)) {
                _processError(dataYProp, context, ErrorCode.InvalidFormat);
                return false;
            }
            return true;
        }


        public override ISymbolItemOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            return _fromJsonFunc(json, context);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription() => new _JsonSchemaRefDescription("SymbolItemOption");

        ISymbolItemOption _fromJsonFunc(JsonElement json, IJsonDeserializerContext context)
        {
            // The result stays null when neither "shape" nor "name" yields a shape.
            ISymbolItemOption result = null;
            int? typeEnumValue = null;
            if (_JsonElementExtension._hasProperty(json, "type")) {
                typeEnumValue = _EnumExtension._toEnumValueOrNull(_JsonElementExtension._getProperty(json, "type"), typeof(SymbolItemType));
            }

            if (_JsonElementExtension._hasProperty(json, "shape")) {
                var shapeFromJson = _fromShapeJson(_JsonElementExtension._getProperty(json, "shape"), context);
                // The stored enum value is turned back into SymbolItemType, and an unrecognised
                // type string leaves this null, the same as an absent type.
                SymbolItemType? type = typeEnumValue is null ? (SymbolItemType?)null : _EnumExtension._enumValueToEnum<SymbolItemType>(typeEnumValue.Value, typeof(SymbolItemType));
                // A shape that resolves to null, such as "shape": null, gives a null result even
                // when "data" is present.
                if (shapeFromJson != null) {
                    if (type != null && type.Value == SymbolItemType.Index) {
                        result = new _SymbolItemOption(null, context._strictMode);
                        result.data = null;
                        result.shape = shapeFromJson;
                        result.type = SymbolItemType.Index;
                    } else if ((type == null || type.Value == SymbolItemType.Data) && _JsonElementExtension._hasProperty(json, "data")) {
                        result = new _SymbolItemOption(null, context._strictMode);
                        // The data converter is built with strict mode off, whatever this
                        // converter's mode.
                        result.data = new _JsonDataValueTypeConverter(false)._fromJson(_JsonElementExtension._getProperty(json, "data"), context);
                        result.type = SymbolItemType.Data;
                        result.shape = shapeFromJson;
                    } else {
                        result = new _SymbolItemOption(null, context._strictMode);
                        result.data = null;
                        result.shape = shapeFromJson;
                        result.type = SymbolItemType.Index;
                    }
                }
            } else if (_JsonElementExtension._hasProperty(json, "name")) {
                // Here the whole element is the shape, so {"name":"star"} gives an Index item with
                // the shape name "star".
                var shape = _fromShapeJson(json, context);
                if (shape != null) {
                    result = new _SymbolItemOption(null, context._strictMode);
                    result.data = null;
                    result.shape = shape;
                    result.type = SymbolItemType.Index;
                }
            }


            return result;
        }

        /// <summary>
        /// A string becomes a shape with only a name, and an object needs a string "name" plus a
        /// "content" that is a string, null or absent. Any other input returns null.
        /// </summary>
        ISymbolShapeOption _fromShapeJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (_JsonElementExtension._isNull(json)) {
                return null;
            }
            if (_JsonElementExtension._isString(json)) {
                return new _SymbolShapeOption(null, context._strictMode) { name = _JsonElementExtension._getString(json), content = null };
            } else if (_JsonElementExtension._isObject(json)) {
                JsonElement? nameProp = _JsonElementExtension._hasProperty(json, "name") ? _JsonElementExtension._getProperty(json, "name") : (JsonElement?)null;
                JsonElement? contentProp = _JsonElementExtension._hasProperty(json, "content") ? _JsonElementExtension._getProperty(json, "content") : (JsonElement?)null;
                if (!_JsonElementExtension._isNull(nameProp) && _JsonElementExtension._isString(nameProp.Value)) {
                    if (!_JsonElementExtension._isNull(contentProp) && _JsonElementExtension._isString(contentProp.Value)) {
                        return new _SymbolShapeOption(null, context._strictMode) { name = _JsonElementExtension._getString(nameProp.Value), content = _JsonElementExtension._getString(contentProp.Value) };
                    }
                    else if (_JsonElementExtension._isNull(contentProp)) {
                        return new _SymbolShapeOption(null, context._strictMode) { name = _JsonElementExtension._getString(nameProp.Value), content = null };
                    }
                }
            }
            return null;
        }

    }
}
