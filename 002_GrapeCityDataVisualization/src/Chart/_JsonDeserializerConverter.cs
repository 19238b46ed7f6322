/*
 * Abstract base for JSON deserializer converters. It holds a default strict-mode flag that a
 * context can override, and accepts every element unless a subclass narrows _canConvert. Reported
 * errors become exceptions only in strict mode.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _JsonDeserializerConverter<T> : IJsonDeserializerConverter<T>
    {
        protected readonly bool _strictMode;

        /** 
         @summary
         返回对应json转换出来的class对象。
         @param json
         待转换的json对象
         @param context
         转换上下文。
         */
        public abstract T _fromJson(JsonElement json, IJsonDeserializerContext context);

        public _JsonDeserializerConverter(bool strictMode)
        {
            _strictMode = strictMode;
        }

        public virtual bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            return true;
        }

        /// <summary>
        /// In strict mode this throws OptionError carrying the error code and the offending value.
        /// Otherwise it returns silently, leaving the caller to decide whether to reject the
        /// element.
        /// </summary>
        protected void _processError(object value, IJsonDeserializerContext settings, ErrorCode errorCode = ErrorCode.UnexpectedValue)
        {
            if (this._isStrictMode(settings))
            {
                throw new OptionError(errorCode, value);
            }
        }

        /// <summary>
        /// A non-null context setting wins over the constructor flag. With a null context, or a
        /// context with no setting, the flag given at construction applies.
        /// </summary>
        protected bool _isStrictMode(IJsonDeserializerContext settings)
        {
            if (settings == null || settings._strictMode == null)
            {
                return this._strictMode;
            }
            else
            {
                return (bool)settings._strictMode;
            }
        }
    }
}
