/*
 * Converters that turn JSON elements into transform options and value-encoding options, plus two
 * array converters that wrap per-item converters. Each object converter follows one pattern:
 * _canConvert first defers to the base class check and then validates a single property, reporting
 * a TypeError through _processError when that value is unusable. _fromJson then picks a concrete
 * option class, builds it with a null first argument and the context's strict mode, and lets
 * _simpleJsonDeserialize fill it from the whole element. The array converters hold no parsing
 * logic of their own; they create a fresh item converter from their stored settings and reuse that
 * converter's schema description. Schemas are built as anyOf unions of schema references.
 */
namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Deserializes a single transform option into the aggregate, bin, calculate or unpivot option
    /// class, chosen from an explicit type value or, when none resolves, from which ac.r checks the
    /// element passes.
    /// </summary>
    public class _JsonObjectTransformOptionConverter : GrapeCity.DataVisualization.Chart._BaseJsonObjectConverter<ITransformOption>
    {
        public _JsonObjectTransformOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        /// <summary>
        /// Returns false when the base check fails, and accepts any element for which the first
        /// ac.r check fails, so only elements that pass it have their value validated here.
        /// </summary>
        public override bool _canConvert(System.Text.Json.JsonElement json, GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                if (ac.r(json, dt.j("", 62502)))
                {
                    var type = ac.p(json, dt.j("", 62502));
                    // A value for which ac.h holds is accepted without being mapped to the enum.
                    if (ac.h(type))
                    {
                        return true;
                    }
                    global::System.Nullable<int> typeInt = GrapeCity.DataVisualization.Chart._EnumExtension._toEnumValueOrNull(type, typeof(TransformType));
                    // A value that does not resolve to a TransformType member is reported as a
                    // TypeError and rejected.
                    if (typeInt == null)
                    {
                        _processError(type, context, GrapeCity.DataVisualization.Chart.ErrorCode.TypeError);
                        return false;
                    }
                    // Only these four members are accepted; any other TransformType value falls
                    // through to the false below without an error being reported.
                    switch (GrapeCity.DataVisualization.Chart._EnumExtension._enumValueToEnum<TransformType>(typeInt.Value, typeof(TransformType)))
                    {
                        case TransformType.Aggregate:
                            return true;

                        case TransformType.Calculate:
                            return true;

                        case TransformType.Unpivot:
                            return true;

                        case TransformType.Bin:
                            return true;
                    }
                    return false;
                }
                return true;
            }
            return false;
        }

        public override ITransformOption _fromJson(System.Text.Json.JsonElement json, GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
        {
            // The type is resolved in two steps, first to a nullable int and then to a nullable
            // TransformType, so an unresolvable value leaves type null and sends control to the
            // property-based inference below.
            var typeInt = (ac.r(json, dt.j("", 59483)) ? GrapeCity.DataVisualization.Chart._EnumExtension._toEnumValueOrNull(ac.p(json, dt.j("", 59483)), typeof(TransformType)) : default(global::System.Nullable<int>));
            var type = (typeInt != null ? GrapeCity.DataVisualization.Chart._EnumExtension._enumValueToEnum<TransformType>(typeInt.Value, typeof(TransformType)) : default(global::System.Nullable<TransformType>));
            if (type != null)
            {
                switch (type.Value)
                {
                    case TransformType.Aggregate:
                        // Aggregate, Calculate and Unpivot still require their own ac.r checks to
                        // pass and return null otherwise, while Bin is built without further
                        // checks once its type resolves.
                        return (!ac.r(json, dt.j("", 62553)) ? null : new _AggregateTransformOption(null, context._strictMode)._simpleJsonDeserialize(json, context));

                    case TransformType.Bin:
                        return new _BinTransformOption(null, context._strictMode)._simpleJsonDeserialize(json, context);

                    case TransformType.Calculate:
                        return ((!ac.r(json, dt.j("", 57957)) || !ac.r(json, dt.j("", 59105))) ? null : new _CalculateTransformOption(null, context._strictMode)._simpleJsonDeserialize(json, context));

                    case TransformType.Unpivot:
                        return ((!ac.r(json, dt.j("", 63580)) || !ac.r(json, dt.j("", 61881)) || !ac.r(json, dt.j("", 59105))) ? null : new _UnpivotTransformOption(null, context._strictMode)._simpleJsonDeserialize(json, context));
                }
                // A resolved member with no case in this switch yields null.
                return null;
            }
            // Without a type, the first passing check wins, so the order Aggregate, Bin,
            // Calculate, Unpivot decides the class for an element that would satisfy several; the
            // last three all test one shared key, so only their other keys tell them apart.
            if (ac.r(json, dt.j("", 62553)))
            {
                return new _AggregateTransformOption(null, context._strictMode)._simpleJsonDeserialize(json, context);
            }
            if (ac.r(json, dt.j("", 58452)) && ac.r(json, dt.j("", 62308)) && ac.r(json, dt.j("", 59105)))
            {
                return new _BinTransformOption(null, context._strictMode)._simpleJsonDeserialize(json, context);
            }
            if (ac.r(json, dt.j("", 57957)) && ac.r(json, dt.j("", 59105)))
            {
                return new _CalculateTransformOption(null, context._strictMode)._simpleJsonDeserialize(json, context);
            }
            if (ac.r(json, dt.j("", 63580)) && ac.r(json, dt.j("", 61881)) && ac.r(json, dt.j("", 59105)))
            {
                return new _UnpivotTransformOption(null, context._strictMode)._simpleJsonDeserialize(json, context);
            }
            // Null means no shape could be inferred, and no error is reported on this path.
            return null;
        }

        protected override GrapeCity.DataVisualization.Chart.IJsonSchemaDescription _createJsonSchemaDescription()
        {
            // Four references are combined into one anyOf description.
            global::System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IJsonSchemaDescription> anyOf = new global::System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IJsonSchemaDescription>();
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<GrapeCity.DataVisualization.Chart.IJsonSchemaDescription>(anyOf, new GrapeCity.DataVisualization.Chart._JsonSchemaRefDescription(dt.j("", 58787)));
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<GrapeCity.DataVisualization.Chart.IJsonSchemaDescription>(anyOf, new GrapeCity.DataVisualization.Chart._JsonSchemaRefDescription(dt.j("", 63104)));
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<GrapeCity.DataVisualization.Chart.IJsonSchemaDescription>(anyOf, new GrapeCity.DataVisualization.Chart._JsonSchemaRefDescription(dt.j("", 63361)));
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<GrapeCity.DataVisualization.Chart.IJsonSchemaDescription>(anyOf, new GrapeCity.DataVisualization.Chart._JsonSchemaRefDescription(dt.j("", 58577)));
            return new GrapeCity.DataVisualization.Chart._JsonSchemaAnyOfDescription(anyOf);
        }
    }

    /// <summary>
    /// Array converter for value-encoding options; acceptNullItem, off by default, goes to the base
    /// array converter together with strict mode.
    /// </summary>
    public class _JsonObjectValueEncodingOptionArrayConverter : GrapeCity.DataVisualization.Chart._BaseJsonOptionArrayConverter<IValueEncodingOption>
    {
        public _JsonObjectValueEncodingOptionArrayConverter(bool strictMode, bool acceptNullItem = false) : base(strictMode, acceptNullItem)
        {
        }

        /// <summary>
        /// A new item converter is made on each call, carrying the array's strict mode.
        /// </summary>
        protected override GrapeCity.DataVisualization.Chart.IJsonDeserializerConverter<IValueEncodingOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectValueEncodingOptionConverter(_strictMode);
        }

        protected override GrapeCity.DataVisualization.Chart.IJsonSchemaDescription _createJsonSchemaDescription()
        {
            // The array's schema is taken from an item converter, so item and array descriptions
            // come from the same source.
            return new _JsonObjectValueEncodingOptionConverter(_strictMode)._getJsonSchemaDescription();
        }
    }

    public class _JsonObjectValueEncodingOptionConverter : GrapeCity.DataVisualization.Chart._BaseJsonObjectConverter<IValueEncodingOption>
    {
        public _JsonObjectValueEncodingOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        public override bool _canConvert(System.Text.Json.JsonElement json, GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                // Only elements that pass this ac.r check are validated: their value must satisfy
                // ac.h, ac.c or ac.e, otherwise a TypeError is reported and the element is
                // rejected.
                if (ac.r(json, dt.j("", 59488)))
                {
                    var value = ac.p(json, dt.j("", 59488));
                    if (!ac.h(value) && !ac.c(value) && !ac.e(value))
                    {
                        _processError(value, context, GrapeCity.DataVisualization.Chart.ErrorCode.TypeError);
                        return false;
                    }
                    return true;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Chooses the option class from the value read by ac.p: null when the ac.r check fails or
        /// ac.h holds, the fields option when ac.c holds, and the range-field or plain option when
        /// ac.e holds. Each candidate deserializes the whole element, not just that value.
        /// </summary>
        public override IValueEncodingOption _fromJson(System.Text.Json.JsonElement json, GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
        {
            if (!ac.r(json, dt.j("", 59939)))
            {
                return null;
            }
            var valueJson = ac.p(json, dt.j("", 59939));
            if (ac.h(valueJson))
            {
                return null;
            }
            if (ac.c(valueJson))
            {
                IFieldsValueEncodingOption fieldsValue = new _FieldsValueEncodingOption(null, context._strictMode);
                fieldsValue._simpleJsonDeserialize(json, context);
                // The fields option is kept only if deserialization set its field; otherwise the
                // result is null.
                return fieldsValue.field == null ? null : fieldsValue;
            }
            if (ac.e(valueJson))
            {
                IRangeFieldValueEncodingOption rangeFieldValue = new _RangeFieldValueEncodingOption(null, context._strictMode);
                rangeFieldValue._simpleJsonDeserialize(json, context);
                // The range-field reading is tried first and kept when it yields a field;
                // otherwise the element is reread as a plain _ValueEncodingOption, which is
                // returned whatever it picks up.
                if (rangeFieldValue.field != null)
                {
                    return rangeFieldValue;
                }
                _ValueEncodingOption valueOption = new _ValueEncodingOption(null, context._strictMode);
                valueOption._simpleJsonDeserialize(json, context);
                return valueOption;
            }
            // Values for which none of ac.h, ac.c and ac.e hold produce null.
            return null;
        }

        protected override GrapeCity.DataVisualization.Chart.IJsonSchemaDescription _createJsonSchemaDescription()
        {
            // Three schema references are offered together as one anyOf union.
            global::System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IJsonSchemaDescription> anyOf = new global::System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.IJsonSchemaDescription>();
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<GrapeCity.DataVisualization.Chart.IJsonSchemaDescription>(anyOf, new GrapeCity.DataVisualization.Chart._JsonSchemaRefDescription(dt.j("", 62807)));
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<GrapeCity.DataVisualization.Chart.IJsonSchemaDescription>(anyOf, new GrapeCity.DataVisualization.Chart._JsonSchemaRefDescription(dt.j("", 59521)));
            GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<GrapeCity.DataVisualization.Chart.IJsonSchemaDescription>(anyOf, new GrapeCity.DataVisualization.Chart._JsonSchemaRefDescription(dt.j("", 60658)));
            return new GrapeCity.DataVisualization.Chart._JsonSchemaAnyOfDescription(anyOf);
        }
    }

    public class _JsonObjectValueOptionArrayConverter : GrapeCity.DataVisualization.Chart._BaseJsonOptionArrayConverter<IValueOption>
    {
        /// <summary>
        /// Forwarded unchanged to every item converter this array creates, including the one built
        /// only for the schema.
        /// </summary>
        private readonly bool _emptyJsonObjectAsNull;

        /// <summary>
        /// emptyJsonObjectAsNull defaults to true, unlike acceptNullItem, which defaults to false.
        /// </summary>
        public _JsonObjectValueOptionArrayConverter(bool strictMode, bool acceptNullItem = false, bool emptyJsonObjectAsNull = true) : base(strictMode, acceptNullItem)
        {
            _emptyJsonObjectAsNull = emptyJsonObjectAsNull;
        }

        protected override GrapeCity.DataVisualization.Chart.IJsonDeserializerConverter<IValueOption> _createJsonObjectItemConverter()
        {
            // Each item converter receives both the strict mode and the empty-object setting.
            return new _JsonObjectValueOptionConverter(_strictMode, _emptyJsonObjectAsNull);
        }

        protected override GrapeCity.DataVisualization.Chart.IJsonSchemaDescription _createJsonSchemaDescription()
        {
            // The schema comes from a throwaway item converter built with the same two settings.
            return new _JsonObjectValueOptionConverter(_strictMode, _emptyJsonObjectAsNull)._getJsonSchemaDescription();
        }
    }
}
