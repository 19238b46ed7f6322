/*
 * Validates and deserializes symbol item options from JSON. _canConvert checks the "type", "shape"
 * and "symbolshape" properties only in strict mode, reports _invalidValue through _processError
 * and stops at the first failure. _fromJson builds an _SymbolItemOption from the "shape" property
 * or, when that is absent, from a top-level "name". It chooses a data item or a coordinate item
 * from "type" and "value". In both paths the shape is read by _ISymbolShapeOptionConverter.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonObjectSymbolItemOptionConverter : _BaseJsonObjectConverter<ISymbolItemOption>
    {
        public _JsonObjectSymbolItemOptionConverter(bool strictMode):
            base(strictMode)
        {
        }

        /// <summary>
        /// Outside strict mode, any element the base accepts passes. In strict mode the checks run
        /// in the order type, shape, symbolshape, and the first failing check reports an error and
        /// returns false.
        /// </summary>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                if (_isStrictMode(context))
                {
                    if (json._hasProperty("type"))
                    {
                        JsonElement? p = json._getProperty("type");

                        if (!p._isUndefinedOrNull())
                        {
                            // A present, non-null "type" must map to a SymbolItemType value, while
                            // a null or undefined "type" is allowed.
                            int? type = _EnumExtension._toEnumValueOrNull(p.Value, typeof(SymbolItemType));

                            if (type == null)
                            {
                                _processError(p.Value, context, ErrorCode._invalidValue);

                                return false;
                            }
                        }
                    }

                    // Only an object or array shape is rejected here; strings, numbers and other
                    // kinds pass this check.
                    if(json._hasProperty("shape")){
                        var p = json._getProperty("shape");

                        if(p.ValueKind == JsonValueKind.Object || p.ValueKind == JsonValueKind.Array){
                            _processError(p, context, ErrorCode._invalidValue);

                            return false;
                        }
                    }


                    // When "symbolshape" is present it alone decides the result, so the top-level
                    // name and content checks in the next branch are not run.
                    if (json._hasProperty("symbolshape"))
                    {
                        JsonElement? p = json._getProperty("symbolshape");

                        if (p._isUndefinedOrNull() || p.Value._isJsonString())
                        {
                            return true;
                        }
                        else if(p.Value.ValueKind == JsonValueKind.Object){
                            return _canConvertSymbolShapeOption(p.Value, context);
                        }else{
                            _processError(p.Value, context, ErrorCode._invalidValue);

                            return false;
                        }
                    }
                    else if (json._hasProperty("shape"))
                    {
                        // With only "shape" present, the outer element's own "name" and "content"
                        // are validated, not the shape value itself.
                        return _canConvertSymbolShapeOption(json, context);
                    }
                    else
                    {
                        return true;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Each of "name" and "content" may be missing, null or undefined, or a JSON string. Any
        /// other kind reports _invalidValue on that property and returns false.
        /// </summary>
        private bool _canConvertSymbolShapeOption(JsonElement json, IJsonDeserializerContext context)
        {
            JsonElement? name = null;

            if (json._hasProperty("name")){
                name = json._getProperty("name");
            }

            if(!name._isUndefinedOrNull()){
                if(!name.Value._isJsonString()){
                    _processError(name, context, ErrorCode._invalidValue);

                    return false;
                }
            }

            JsonElement? content = null;

            if(json._hasProperty("content")){
                content = json._getProperty("content");
            }

            if(!content._isUndefinedOrNull()){
                if (!content.Value._isJsonString())
                {
                    _processError(content, context, ErrorCode._invalidValue);

                    return false;
                }
            }

            return true;
        }

        public override ISymbolItemOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            return _fromJsonExt(json, context);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaRefDescription("ISymbolItemOption");
        }

        /// <summary>
        /// Returns null when neither "shape" nor "name" is present or when the shape cannot be
        /// read. Example: {"shape": s, "value": 5} with no "type" gives a data item named s holding
        /// 5, and adding a coordinate type makes it a coordinate item that drops the value.
        /// </summary>
        private ISymbolItemOption _fromJsonExt(JsonElement json, IJsonDeserializerContext context)
        {
            ISymbolItemOption ret = null;

            int? type = null;

            if (json._hasProperty("type")){
                // A null result here is handled by the branches below the same way as a missing
                // "type".
                type = _EnumExtension._toEnumValueOrNull(json._getProperty("type"), typeof(SymbolItemType));
            }

            if (json._hasProperty("shape"))
            {
                var shape = _ISymbolShapeOptionConverter(json._getProperty("shape"), context);

                SymbolItemType? stype = null;

                if(type != null){
                    stype = _EnumExtension._enumValueToEnum<SymbolItemType>(type.Value, typeof(SymbolItemType));
                }

                if(shape != null){
                    // A coordinate type takes precedence over any "value", so data stays null.
                    if(stype == SymbolItemType._coordinateSymbolItemType){
                        ret = new _SymbolItemOption(null, context._strictMode);

                        ret.shape = shape;
                        ret.data = null;
                        ret.type = SymbolItemType._coordinateSymbolItemType;

                        return ret;
                    }
                }

                // A data item needs "value" and a type that is data or absent. A data type without
                // "value" falls through to the coordinate item built below.
                if(shape != null && json._hasProperty("value") && (stype == SymbolItemType._dataSymbolItemType || stype == null)){
                    ret = new _SymbolItemOption(null, context._strictMode);

                    // The value converter is constructed with false for its flag, independent of
                    // this converter's own settings.
                    ret.data = new _JsonDataValueTypeConverter(false)._fromJson(json._getProperty("value"), context);
                    ret.shape = shape;
                    ret.type = SymbolItemType._dataSymbolItemType;

                    return ret;
                }

                if(shape != null){
                    ret = new _SymbolItemOption(null, context._strictMode);

                    ret.type = SymbolItemType._coordinateSymbolItemType;
                    ret.data = null;
                    ret.shape = shape;
                }
            }
            else if (json._hasProperty("name"))
            {
                // Without "shape", the outer object itself is read as the shape, and a readable
                // shape always produces a coordinate item with no data.
                var shape = _ISymbolShapeOptionConverter(json, context);

                if (shape != null)
                {
                    ret = new _SymbolItemOption(null, context._strictMode);
                    ret.data = null;
                    ret.shape = shape;
                    ret.type = SymbolItemType._coordinateSymbolItemType;
                }
            }

            return ret;
        }

        /// <summary>
        /// A string becomes a shape with that name and null content. An object needs a string
        /// "name" and a "content" that is missing, null or a string. Any other input, such as a
        /// number, an object without a string name, or a non-string content, yields null.
        /// </summary>
        private ISymbolShapeOption _ISymbolShapeOptionConverter(JsonElement json, IJsonDeserializerContext context){
            if(new JsonElement?(json)._isUndefinedOrNull()){
                return null;
            }

            if(json._isJsonString()){
                return new _SymbolShapeOption(null, context._strictMode){name = json._jsonStringToString(), content = null};
            }else if(json.ValueKind == JsonValueKind.Object){
                JsonElement? name = json._hasProperty("name") ? new JsonElement?(json._getProperty("name")) : null;
                JsonElement? content = json._hasProperty("content") ? new JsonElement?(json._getProperty("content")) : null;

                if(!name._isUndefinedOrNull()){
                    if(name.Value._isJsonString()){
                        if(content._isUndefinedOrNull()){
                            return new _SymbolShapeOption(null, context._strictMode){name = name.Value._jsonStringToString(), content = null};
                        }else if(content.Value._isJsonString()){
                            string v = content.Value._jsonStringToString();

                            return new _SymbolShapeOption(null, context._strictMode){name = name.Value._jsonStringToString(), content = v};
                        }
                    }
                }
            }

            return null;
        }
    }
}
