using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Text.Json;
using static GrapeCity.DataVisualization.Chart._Constants;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonObjectTransformOptionConverter : _BaseJsonObjectConverter<ITransformOption>
    {
        public _JsonObjectTransformOptionConverter(bool strictMode) : base(strictMode) { }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                if (json._hasPropertyValue(s_propertyName_type))
                {
                    var jsonEnumValue = json._getPropertyValue(s_propertyName_type);
                    if (((JsonElement?)jsonEnumValue)._isNullOrUndefined())
                        return true;

                    var enumValueOrNull = jsonEnumValue._toEnumValueOrNull(typeof(TransformType));
                    var type = enumValueOrNull != null ? enumValueOrNull.Value._enumValueToEnum<TransformType>(typeof(TransformType)) : (TransformType?)null;
                    if (type == null)
                    {
                        _processError(jsonEnumValue, context, ErrorCode.InvalidEnumValue);
                        return false;
                    }

                    switch (type)
                    {
                        case TransformType.Bin: return true;
                        case TransformType.Aggregate: return true;
                        case TransformType.Unpivot: return true;
                        case TransformType.Calculate: return true;
                    }

                    return false;
                }
                return true;
            }
            return false;
        }

        public override ITransformOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var type = json._hasProperty(s_propertyName_type) ? json._getPropertyValue(s_propertyName_type)._toEnumValueOrNull(typeof(TransformType)) : (Nullable<int>)null;
            var ot = type != null ? type.Value._enumValueToEnum<TransformType>(typeof(TransformType)) : (Nullable<TransformType>)null;

            if (ot != null)
            {
                switch (ot)
                {
                    case TransformType.Bin:
                        {
                            return new _BinTransformOption(null, context._strictMode)._fromJson(json, context);
                        }
                    case TransformType.Aggregate:
                        {
                            if (json._hasProperty(s_propertyName_measures) == false)
                                return null;
                            return new _AggregateTransformOption(null, context._strictMode)._fromJson(json, context);
                        }
                    case TransformType.Calculate:
                        {
                            if (json._hasProperty(s_propertyName_expression) == false ||
                                json._hasProperty(s_propertyName_as) == false)
                                return null;
                            return new _CalculateTransformOption(null, context._strictMode)._fromJson(json, context);
                        }
                    case TransformType.Unpivot:
                        {
                            if (json._hasProperty(s_propertyName_unpivot) == false ||
                                json._hasProperty(s_propertyName_groupBy) == false ||
                                json._hasProperty(s_propertyName_as) == false)
                                return null;
                            return new _UnpivotTransformOption(null, context._strictMode)._fromJson(json, context);
                        }
                }
            }
            else
            {
                if (json._hasProperty(s_propertyName_measures))
                {
                    return new _AggregateTransformOption(null, context._strictMode)._fromJson(json, context);
                }
                else if (json._hasProperty(s_propertyName_group) &&
                     json._hasProperty(s_propertyName_start) &&
                     json._hasProperty(s_propertyName_as))
                {
                    return new _BinTransformOption(null, context._strictMode)._fromJson(json, context);
                }
                else if (json._hasProperty(s_propertyName_expression) &&
                     json._hasProperty(s_propertyName_as))
                {
                    return new _CalculateTransformOption(null, context._strictMode)._fromJson(json, context);
                }
                else if (json._hasProperty(s_propertyName_unpivot) &&
                     json._hasProperty(s_propertyName_groupBy) &&
                     json._hasProperty(s_propertyName_as))
                {
                    return new _UnpivotTransformOption(null, context._strictMode)._fromJson(json, context);
                }
            }
            return null;
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var oneOf = new List<IJsonSchemaDescription>();
            oneOf.push(new _JsonSchemaRefDescription("#/definitions/BinTransformOption"));
            oneOf.push(new _JsonSchemaRefDescription("#/definitions/CalculateTransformOption"));
            oneOf.push(new _JsonSchemaRefDescription("#/definitions/AggregateTransformOption"));
            oneOf.push(new _JsonSchemaRefDescription("#/definitions/UnpivotTransformOption"));
            return new _JsonSchemaAnyOfDescription(oneOf);
        }
    }

    public class _JsonObjectValueEncodingOptionArrayConverter : _BaseJsonOptionArrayConverter<IValueEncodingOption>
    {
        public _JsonObjectValueEncodingOptionArrayConverter(bool strictMode, bool acceptNullItem = false)
            : base(strictMode, acceptNullItem)
        {
        }

        protected override IJsonDeserializerConverter<IValueEncodingOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectValueEncodingOptionConverter(this._strictMode);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonObjectValueEncodingOptionConverter(this._strictMode)._getJsonSchemaDescription();
        }
    }

    public class _JsonObjectValueEncodingOptionConverter : _BaseJsonObjectConverter<IValueEncodingOption>
    {
        public _JsonObjectValueEncodingOptionConverter(bool strictMode) : base(strictMode) { }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                if (json._hasPropertyValue(s_propertyName_value))
                {
                    var jsonValue = json._getPropertyValue(s_propertyName_value);
                    if (((JsonElement?)jsonValue)._isNullOrUndefined() ||
                        (jsonValue._isString() == false &&
                        jsonValue._isNumber() == false))
                    {
                        _processError(jsonValue, context, ErrorCode.InvalidJsonType);
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        public override IValueEncodingOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            IFieldsValueEncodingOption fv = null;
            IRangeFieldValueEncodingOption rfv = null;

            if (json._hasPropertyValue(s_propertyName_value))
            {
                var jsonValue = json._getPropertyValue(s_propertyName_value);

                if (((JsonElement?)jsonValue)._isNullOrUndefined())
                {
                    return null;
                }

                if (jsonValue._isString())
                {
                    System.Nullable<System.Text.Json.JsonElement> strName = null;
                    fv = new _FieldsValueEncodingOption(strName, context._strictMode);
                    fv._fromJson(json, context);
                    if (fv.field != null)
                        return fv;
                }
                else if (jsonValue._isNumber())
                {
                    System.Nullable<System.Text.Json.JsonElement> strName = null;
                    rfv = new _RangeFieldValueEncodingOption(strName, context._strictMode);
                    rfv._fromJson(json, context);
                    if (rfv.field != null)
                        return rfv;

                    strName = null;
                    var vv = new _ValueEncodingOption(strName, context._strictMode);
                    vv._fromJson(json, context);
                    return vv;
                }
            }

            return null;
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var one = new List<IJsonSchemaDescription>();
            one.push(new _JsonSchemaRefDescription("#/definitions/FieldsValueEncodingOption"));
            one.push(new _JsonSchemaRefDescription("#/definitions/RangeFieldValueEncodingOption"));
            one.push(new _JsonSchemaRefDescription("#/definitions/ValueEncodingOption"));
            return new _JsonSchemaAnyOfDescription(one);
        }
    }

    public class _JsonObjectValueOptionArrayConverter : _BaseJsonOptionArrayConverter<IValueOption>
    {
        private readonly bool emptyJsonObjectAsNull;
        public _JsonObjectValueOptionArrayConverter(bool strictMode, bool acceptNullItem = false, bool emptyJsonObjectAsNull = true)
            : base(strictMode, acceptNullItem)
        {
            this.emptyJsonObjectAsNull = emptyJsonObjectAsNull;
        }

        protected override IJsonDeserializerConverter<IValueOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectValueOptionConverter(this._strictMode, this.emptyJsonObjectAsNull);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonObjectValueOptionConverter(this._strictMode, this.emptyJsonObjectAsNull)._getJsonSchemaDescription();
        }
    }
}
