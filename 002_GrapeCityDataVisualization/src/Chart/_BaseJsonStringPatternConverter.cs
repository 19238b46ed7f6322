/*
 * Accepts a JSON string when it matches an optional regular expression, optionally
 * case-insensitive, and reports UnexpectedValue otherwise. The pattern also feeds a schema
 * description that is built once and cached.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseJsonStringPatternConverter<T> : _JsonDeserializerConverter<T>, IWithJsonSchemaDescription
	{
		private readonly string? __pattern;
		private readonly bool __ignoreCase;

        private IJsonSchemaDescription _jsonSchemaDescription;

		public _BaseJsonStringPatternConverter(bool strictMode, string? pattern = null, bool ignoreCase = false) : base(strictMode)
		{
			this.__pattern = pattern;
			this.__ignoreCase = ignoreCase;

			this._jsonSchemaDescription = null!;
		}

		/// <summary>
		/// Non-string elements return false without reporting an error, and with no pattern every
		/// string is accepted. Otherwise a RegExp is built on each call, with flag "i" when
		/// __ignoreCase is set, so pattern "^a" accepts "Abc" only in that mode. A failed test
		/// reports UnexpectedValue and returns false.
		/// </summary>
		public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
		{
			string text = default!, pattern = default!;

            if (JsonElementExtension.IsString(json))
            {
                text = JsonElementExtension.ToString_1(json);
                pattern = this.__pattern!;

                if (pattern != null)
                {
                    if (this.__ignoreCase)
                    {
                        if (!new RegExp(pattern, "i").test(text))
                        {
                            this._processError(json, context, ErrorCode.UnexpectedValue);
                            return false;
                        }
                    }
                    else if (!new RegExp(pattern, "").test(text))
                    {
                        this._processError(json, context, ErrorCode.UnexpectedValue);
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

		/// <summary>
		/// This is virtual so subclasses can replace the cached lookup as well as the description
		/// it creates.
		/// </summary>
		public virtual IJsonSchemaDescription _getJsonSchemaDescription()
		{
			if (this._jsonSchemaDescription == null)
			{
				this._jsonSchemaDescription = this._createJsonSchemaDescription();
			}

			return this._jsonSchemaDescription;
		}

		protected virtual IJsonSchemaDescription _createJsonSchemaDescription()
		{
			return new _JsonSchemaStringPatternDescription(this.__pattern);
		}
	}
}
