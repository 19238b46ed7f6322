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
            if (!_isStrictMode(context)) return true;
            if (_JsonElementHelper._hasProperty(json, "type") && !_JsonElementHelper._isNullOrUndefined(_JsonElementHelper._getProperty(json, "type"))) {
                var type = _JsonElementHelper._getProperty(json, "type");
                if (_EnumExtension._toEnumValueOrNull(type, typeof(SymbolItemType)) is null) {
                    _processError(type, context, ErrorCode.InvalidFormat);
                    return false;
                }
            }
            if (_JsonElementHelper._hasProperty(json, "shape")) {
                var shape = _JsonElementHelper._getProperty(json, "shape");
                if (_JsonElementHelper._isObject(shape) || _JsonElementHelper._isArray(shape)) {
                    _processError(shape, context, ErrorCode.InvalidFormat);
                    return false;
                }
            }
            if (_JsonElementHelper._hasProperty(json, "data")) {
                var data = _JsonElementHelper._getProperty(json, "data");
                if (_JsonElementHelper._isNullOrUndefined(data) || _JsonElementHelper._isString(data)) {
                    return true;
                }
                if (_JsonElementHelper._isObject(data)) {
                    return _canConvertDataProperty(data, context);
                }
                _processError(data, context, ErrorCode.InvalidFormat);
                return false;
            }

            if (_JsonElementHelper._hasProperty(json, "index")) {
                return _canConvertDataProperty(json, context);
            }
            return true;
        }

        bool _canConvertDataProperty(JsonElement prop, IJsonDeserializerContext context)
        {
            JsonElement? dataXProp = _JsonElementHelper._hasProperty(prop, "dataX") ? _JsonElementHelper._getProperty(prop, "dataX") : (JsonElement?)null;
            if (!_JsonElementHelper._isNullOrUndefined(dataXProp) && !_JsonElementHelper._isString(dataXProp.Value)) {
                _processError(dataXProp, context, ErrorCode.InvalidFormat);
                return false;
            }
            JsonElement? dataYProp = _JsonElementHelper._hasProperty(prop, "dataY") ? _JsonElementHelper._getProperty(prop, "dataY") : (JsonElement?)null;
            if (!_JsonElementHelper._isNullOrUndefined(dataYProp) && !_JsonElementHelper._isString(dataYProp.Value)) {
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
            ISymbolItemOption result = null;
            int? typeEnumValue = null;
            if (_JsonElementHelper._hasProperty(json, "type")) {
                typeEnumValue = _EnumExtension._toEnumValueOrNull(_JsonElementHelper._getProperty(json, "type"), typeof(SymbolItemType));
            }

            if (_JsonElementHelper._hasProperty(json, "shape")) {
                var shapeFromJson = _fromShapeJson(_JsonElementHelper._getProperty(json, "shape"), context);
                SymbolItemType? type = typeEnumValue is null ? (SymbolItemType?)null : _EnumExtension._enumValueToEnum<SymbolItemType>(typeEnumValue.Value, typeof(SymbolItemType));
                if (shapeFromJson != null) {
                    if (type != null && type.Value == SymbolItemType.index) {
                        result = new _SymbolItemOption(null, context._strictMode);
                        result.data = null;
                        result.shape = shapeFromJson;
                        result.type = SymbolItemType.index;
                    } else if ((type == null || type.Value == SymbolItemType.symbol) && _JsonElementHelper._hasProperty(json, "data")) {
                        result = new _SymbolItemOption(null, context._strictMode);
                        result.data = new _JsonDataValueTypeConverter(false)._fromJson(_JsonElementHelper._getProperty(json, "data"), context);
                        result.type = SymbolItemType.symbol;
                        result.shape = shapeFromJson;
                    } else {
                        result = new _SymbolItemOption(null, context._strictMode);
                        result.data = null;
                        result.shape = shapeFromJson;
                        result.type = SymbolItemType.index;
                    }
                }
            } else if (_JsonElementHelper._hasProperty(json, "name")) {
                var shape = _fromShapeJson(json, context);
                if (shape != null) {
                    result = new _SymbolItemOption(null, context._strictMode);
                    result.data = null;
                    result.shape = shape;
                    result.type = SymbolItemType.index;
                }
            }


            return result;
        }

        ISymbolShapeOption _fromShapeJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (_JsonElementHelper._isNullOrUndefined(json)) {
                return null;
            }
            if (_JsonElementHelper._isString(json)) {
                return new _SymbolShapeOption(null, context._strictMode) { name = _JsonElementHelper._getString(json), content = null };
            } else if (_JsonElementHelper._isObject(json)) {
                JsonElement? nameProp = _JsonElementHelper._hasProperty(json, "name") ? _JsonElementHelper._getProperty(json, "name") : (JsonElement?)null;
                JsonElement? contentProp = _JsonElementHelper._hasProperty(json, "content") ? _JsonElementHelper._getProperty(json, "content") : (JsonElement?)null;
                if (!_JsonElementHelper._isNullOrUndefined(nameProp) && _JsonElementHelper._isString(nameProp.Value)) {
                    if (!_JsonElementHelper._isNullOrUndefined(contentProp) && _JsonElementHelper._isString(contentProp.Value)) {
                        return new _SymbolShapeOption(null, context._strictMode) { name = _JsonElementHelper._getString(nameProp.Value), content = _JsonElementHelper._getString(contentProp.Value) };
                    }
                    else if (_JsonElementHelper._isNullOrUndefined(contentProp)) {
                        return new _SymbolShapeOption(null, context._strictMode) { name = _JsonElementHelper._getString(nameProp.Value), content = null };
                    }
                }
            }
            return null;
        }

    }
}
