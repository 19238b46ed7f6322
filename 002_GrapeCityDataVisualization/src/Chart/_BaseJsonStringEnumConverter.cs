/*
 * Accepts a JSON string for an enumeration-like option when it appears in an optional list of
 * allowed values, and reports the configured error code when it does not. Subclasses can instead
 * check against a real enum type with _isValidEnumTypeMember. The schema description is built from
 * the allowed values once, on demand.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Text.Json;


namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseJsonStringEnumConverter<T> : _JsonDeserializerConverter<T>, IWithJsonSchemaDescription
    {
        private readonly List<string>? __enumValues;
        private readonly ErrorCode __errorCode;

        private IJsonSchemaStringEnumDescription _jsonSchemaDescription;

        public _BaseJsonStringEnumConverter(bool strictMode, List<string>? enumValues = null, ErrorCode errorCode = ErrorCode.UnexpectedValue) : base(strictMode)
        {
            this.__enumValues = enumValues != null ? enumValues! : null;
            this.__errorCode = errorCode;

            this._jsonSchemaDescription = null!;
        }

        /// <summary>
        /// Non-strings give false with no error. A string passes when no list was given, or when
        /// indexOf finds an exact, case-sensitive match. For allowed values ["left", "right"],
        /// "Left" fails: it is passed to _processError with __errorCode, and false is returned if
        /// that call returns.
        /// </summary>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            string text = default!;
            List<string>? enumValues = default!;

            if (_JsonElementExtension._isString(json))
            {
                text = _JsonElementExtension._getString(json);
                enumValues = this.__enumValues;

                if ((enumValues == null) || (enumValues.indexOf(text) >= 0))
                {
                    return true;
                }

                this._processError(json, context, this.__errorCode);
                return false;
            }

            return false;
        }

        /// <summary>
        /// Tests a string against enumType through _EnumExtension._toEnumValueOrNull. Failures are
        /// always reported as UnexpectedValue rather than the configured code.
        /// </summary>
        protected bool _isValidEnumTypeMember(Type enumType, JsonElement json, IJsonDeserializerContext context)
        {
            if (_JsonElementExtension._isString(json))
            {
                if ((_EnumExtension._toEnumValueOrNull(json, enumType) != null))
                {
                    return true;
                }

                this._processError(json, context, ErrorCode.UnexpectedValue);
                return false;
            }

            return false;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            if (this._jsonSchemaDescription == null)
            {
                this._jsonSchemaDescription = this._createJsonSchemaDescription();
            }

            return this._jsonSchemaDescription;
        }

        protected virtual IJsonSchemaStringEnumDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaStringEnumDescription(this.__enumValues!);
        }
    }
}
