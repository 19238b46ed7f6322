/*
 * Turns parsed JSON option objects into chart transform and value-encoding option instances, and
 * describes their JSON schema. Each converter first runs _canConvert to reject malformed input and
 * report errors through the deserializer context, then _fromJson picks a concrete option class
 * from the object's properties and fills it through JsonOption.to. The array converters do no
 * per-item work of their own and hand each item, and their schema, to the matching object
 * converter. Every option object they build receives the context's strict mode.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Text.Json;
using static GrapeCity.DataVisualization.Chart._Constants;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Picks one of the four transform option classes for a JSON object, using an explicit "type"
    /// when one resolves and otherwise inferring the kind from which keys are present.
    /// </summary>
    public class _JsonObjectTransformOptionConverter : _BaseJsonObjectConverter<ITransformOption>
    {
        /// <summary>
        /// JSON keys read by this converter; several field names differ from the key strings they
        /// hold, so the string value is what the input must contain.
        /// </summary>
        private static readonly string s_propertyName_type = "type";
        private static readonly string s_propertyName_measures = "aggregate";
        private static readonly string s_propertyName_expression = "calculate";
        private static readonly string s_propertyName_as = "outputAs";
        private static readonly string s_propertyName_unpivot = "category";
        private static readonly string s_propertyName_groupBy = "valueFieldAs";
        private static readonly string s_propertyName_group = "field";
        private static readonly string s_propertyName_start = "bin";

        public _JsonObjectTransformOptionConverter(bool strictMode) : base(strictMode) { }

        /// <summary>
        /// Rejects an object only when it fails the base check or names a type this converter
        /// cannot build; an object with no "type" key, or a null one, is accepted here and left for
        /// _fromJson to classify by its keys.
        /// </summary>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                if (_JsonElementExtension._hasProperty(json, s_propertyName_type))
                {
                    var jsonEnumValue = _JsonElementExtension._getProperty(json, s_propertyName_type);
                    if (_JsonElementExtension._isNull(jsonEnumValue))
                        return true;

                    // A "type" value that matches no TransformType member is reported as
                    // InvalidEnumValue before returning false, so the caller learns why the object
                    // was refused.
                    var enumValueOrNull = _EnumExtension._toEnumValueOrNull(jsonEnumValue, typeof(TransformType));
                    var type = enumValueOrNull != null ? _EnumExtension._enumValueToEnum<TransformType>(enumValueOrNull.Value, typeof(TransformType)) : (TransformType?)null;
                    if (type == null)
                    {
                        _processError(jsonEnumValue, context, ErrorCode.InvalidEnumValue);
                        return false;
                    }

                    // Only the four listed kinds are accepted; any other TransformType value falls
                    // through to false without an error being reported.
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
            // Both steps yield null when "type" is absent or cannot be resolved, which sends
            // control to the key-based inference branch below.
            var type = _JsonElementExtension._hasProperty(json, s_propertyName_type) ? _EnumExtension._toEnumValueOrNull(_JsonElementExtension._getProperty(json, s_propertyName_type), typeof(TransformType)) : (Nullable<int>)null;
            var ot = type != null ? _EnumExtension._enumValueToEnum<TransformType>(type.Value, typeof(TransformType)) : (Nullable<TransformType>)null;

            if (ot != null)
            {
                switch (ot)
                {
                    // Bin is the only explicit type built without checking for any required keys.
                    case TransformType.Bin:
                        {
                            return JsonOption.to(new _BinTransformOption(null, context._strictMode), json, context);
                        }
                    case TransformType.Aggregate:
                        {
                            // With an explicit type, a missing required key makes the whole
                            // transform null rather than a partly filled option.
                            if (_JsonElementExtension._hasProperty(json, s_propertyName_measures) == false)
                                return null;
                            return JsonOption.to(new _AggregateTransformOption(null, context._strictMode), json, context);
                        }
                    case TransformType.Calculate:
                        {
                            if (_JsonElementExtension._hasProperty(json, s_propertyName_expression) == false ||
                                _JsonElementExtension._hasProperty(json, s_propertyName_as) == false)
                                return null;
                            return JsonOption.to(new _CalculateTransformOption(null, context._strictMode), json, context);
                        }
                    case TransformType.Unpivot:
                        {
                            // Unpivot needs all three keys: "category", "valueFieldAs" and
                            // "outputAs".
                            if (_JsonElementExtension._hasProperty(json, s_propertyName_unpivot) == false ||
                                _JsonElementExtension._hasProperty(json, s_propertyName_groupBy) == false ||
                                _JsonElementExtension._hasProperty(json, s_propertyName_as) == false)
                                return null;
                            return JsonOption.to(new _UnpivotTransformOption(null, context._strictMode), json, context);
                        }
                }
            }
            else
            {
                // Inference tests keys in a fixed order and the first match wins: an object with
                // both "aggregate" and "calculate" plus "outputAs" becomes an aggregate transform,
                // because "aggregate" is checked first.
                if (_JsonElementExtension._hasProperty(json, s_propertyName_measures))
                {
                    return JsonOption.to(new _AggregateTransformOption(null, context._strictMode), json, context);
                }
                else if (_JsonElementExtension._hasProperty(json, s_propertyName_group) &&
                     _JsonElementExtension._hasProperty(json, s_propertyName_start) &&
                     _JsonElementExtension._hasProperty(json, s_propertyName_as))
                {
                    return JsonOption.to(new _BinTransformOption(null, context._strictMode), json, context);
                }
                else if (_JsonElementExtension._hasProperty(json, s_propertyName_expression) &&
                     _JsonElementExtension._hasProperty(json, s_propertyName_as))
                {
                    return JsonOption.to(new _CalculateTransformOption(null, context._strictMode), json, context);
                }
                else if (_JsonElementExtension._hasProperty(json, s_propertyName_unpivot) &&
                     _JsonElementExtension._hasProperty(json, s_propertyName_groupBy) &&
                     _JsonElementExtension._hasProperty(json, s_propertyName_as))
                {
                    return JsonOption.to(new _UnpivotTransformOption(null, context._strictMode), json, context);
                }
            }
            // Reached when an explicit type is one the switch does not handle, or when no
            // inference rule matches.
            return null;
        }

        /// <summary>
        /// Builds an anyOf schema pointing at the four transform definitions, the same four kinds
        /// _canConvert accepts.
        /// </summary>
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

    /// <summary>
    /// Converts an array of value-encoding options, passing the null-item setting to the base class
    /// and leaving each item to _JsonObjectValueEncodingOptionConverter.
    /// </summary>
    public class _JsonObjectValueEncodingOptionArrayConverter : _BaseJsonOptionArrayConverter<IValueEncodingOption>
    {
        public _JsonObjectValueEncodingOptionArrayConverter(bool strictMode, bool acceptNullItem = false)
            : base(strictMode, acceptNullItem)
        {
        }

        /// <summary>
        /// Returns a new item converter on each call, built with this array converter's strict
        /// mode.
        /// </summary>
        protected override IJsonDeserializerConverter<IValueEncodingOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectValueEncodingOptionConverter(this._strictMode);
        }

        /// <summary>
        /// The array's schema is taken from a fresh item converter, so the item rules are defined
        /// in one place.
        /// </summary>
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonObjectValueEncodingOptionConverter(this._strictMode)._getJsonSchemaDescription();
        }
    }

    /// <summary>
    /// Chooses among three value-encoding option classes according to the JSON type of the object's
    /// "field" value.
    /// </summary>
    public class _JsonObjectValueEncodingOptionConverter : _BaseJsonObjectConverter<IValueEncodingOption>
    {
        private static readonly string s_propertyName_value = "field";

        public _JsonObjectValueEncodingOptionConverter(bool strictMode) : base(strictMode) { }

        /// <summary>
        /// A "field" that is null or is neither a string nor an object is reported as
        /// InvalidJsonType and refused; an object without "field" passes this check.
        /// </summary>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                if (_JsonElementExtension._hasProperty(json, s_propertyName_value))
                {
                    var jsonValue = _JsonElementExtension._getProperty(json, s_propertyName_value);
                    if (_JsonElementExtension._isNull(jsonValue) ||
                        (_JsonElementExtension._isString(jsonValue) == false &&
                        _JsonElementExtension._isObject(jsonValue) == false))
                    {
                        _processError(jsonValue, context, ErrorCode.InvalidJsonType);
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null when "field" is absent or null, and a concrete option otherwise, trying the
        /// more specific classes first.
        /// </summary>
        public override IValueEncodingOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            IFieldsValueEncodingOption fv = null;
            IRangeFieldValueEncodingOption rfv = null;

            if (_JsonElementExtension._hasProperty(json, s_propertyName_value))
            {
                var jsonValue = _JsonElementExtension._getProperty(json, s_propertyName_value);

                if (_JsonElementExtension._isNull(jsonValue))
                {
                    return null;
                }

                // A string "field" yields a fields option, which is returned only if filling it
                // produced a non-null field; otherwise control falls through to the final null.
                if (_JsonElementExtension._isString(jsonValue))
                {
                    System.Nullable<System.Text.Json.JsonElement> strName = null;
                    fv = new _FieldsValueEncodingOption(strName, context._strictMode);
                    JsonOption.to(fv, json, context);
                    if (fv.field != null)
                        return fv;
                }
                else if (_JsonElementExtension._isObject(jsonValue))
                {
                    // For an object "field", a range-field option is tried first and returned if
                    // its field was filled.
                    System.Nullable<System.Text.Json.JsonElement> strName = null;
                    rfv = new _RangeFieldValueEncodingOption(strName, context._strictMode);
                    JsonOption.to(rfv, json, context);
                    if (rfv.field != null)
                        return rfv;

                    strName = null;
                    // Fallback for an object "field" that did not fill the range-field option: a
                    // generic value-encoding option is filled and returned without any further
                    // check.
                    var vv = new _ValueEncodingOption(strName, context._strictMode);
                    JsonOption.to(vv, json, context);
                    return vv;
                }
            }

            return null;
        }

        /// <summary>
        /// Lists the three definitions in the same order _fromJson tries them: fields, range-field,
        /// then generic.
        /// </summary>
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var one = new List<IJsonSchemaDescription>();
            one.push(new _JsonSchemaRefDescription("#/definitions/FieldsValueEncodingOption"));
            one.push(new _JsonSchemaRefDescription("#/definitions/RangeFieldValueEncodingOption"));
            one.push(new _JsonSchemaRefDescription("#/definitions/ValueEncodingOption"));
            return new _JsonSchemaAnyOfDescription(one);
        }
    }

    /// <summary>
    /// Converts an array of value options, forwarding both the strict mode and the empty-object
    /// setting to each item converter it creates.
    /// </summary>
    public class _JsonObjectValueOptionArrayConverter : _BaseJsonOptionArrayConverter<IValueOption>
    {
        /// <summary>
        /// Fixed at construction and given to every item converter and to the schema converter, so
        /// items and schema use the same setting.
        /// </summary>
        private readonly bool emptyJsonObjectAsNull;
        /// <summary>
        /// emptyJsonObjectAsNull defaults to true, while acceptNullItem defaults to false and is
        /// handled by the base class.
        /// </summary>
        public _JsonObjectValueOptionArrayConverter(bool strictMode, bool acceptNullItem = false, bool emptyJsonObjectAsNull = true)
            : base(strictMode, acceptNullItem)
        {
            this.emptyJsonObjectAsNull = emptyJsonObjectAsNull;
        }

        protected override IJsonDeserializerConverter<IValueOption> _createJsonObjectItemConverter()
        {
            // A new item converter is created on each call with the stored settings.
            return new _JsonObjectValueOptionConverter(this._strictMode, this.emptyJsonObjectAsNull);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            // The schema is built from an item converter created with the same arguments as the
            // one that parses items.
            return new _JsonObjectValueOptionConverter(this._strictMode, this.emptyJsonObjectAsNull)._getJsonSchemaDescription();
        }
    }
}
