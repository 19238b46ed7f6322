/*
 * Builds JSON text in memory. Callers emit object and array markers, property names and values in
 * JSON order through the _write methods, which forward to a Utf8JsonWriter over a MemoryStream.
 * Each value is mapped by its runtime type to a JSON string, number, boolean or null. ToString
 * flushes the writer and decodes the buffered bytes as UTF-8. Dispose releases both the writer and
 * the stream, and after that ToString no longer returns the JSON.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.IO;
    using System.Text;
    using System.Text.Encodings.Web;
    using System.Text.Json;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;

    public class _JsonWriter : IJsonWriter
    {
        private MemoryStream stream;
        private Utf8JsonWriter writer;

        public _JsonWriter()
        {
            this.stream = new MemoryStream();
            var options = new JsonWriterOptions
            {
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            };
            this.writer = new Utf8JsonWriter(this.stream, options);
        }

        /// <summary>
        /// Utf8JsonWriter validates structure, so a name is accepted only inside an object, where
        /// it must come before its value.
        /// </summary>
        public void _writeName(string name)
        {
            this.writer.WritePropertyName(name);
        }

        /// <summary>
        /// The type checks run in a fixed order and the first match wins. Enums are tested before
        /// the numeric cases, so they are written as strings from ToString, which is the member
        /// name.
        /// </summary>
        public void _writeValue(object value)
        {
            if (value == null)
            {
                this.writer.WriteNullValue();
                return;
            }

            if (value.GetType().IsEnum)
            {
                this.writer.WriteStringValue(value.ToString());
                return;
            }

            if (value is bool)
            {
                this.writer.WriteBooleanValue((bool)value);
                return;
            }

            if (value is string)
            {
                this.writer.WriteStringValue((string)value);
                return;
            }

            if (value is char)
            {
                char theValue = (char)value;
                this.writer.WriteStringValue(theValue.ToString());
                return;
            }
            if (value is double)
            {
                double theValue = (double)value;
                // JSON has no number form for NaN or the infinities, so these values are rejected
                // with _invalidJSONValue, and the error carries the offending value.
                if (Double.IsNaN(theValue) || Double.IsInfinity(theValue)) {
                    throw new RuntimeError(ErrorCode._invalidJSONValue, new Object[] { theValue });
                }
                this.writer.WriteNumberValue((double)value);
                return;
            }
            // Small signed types are widened to int first. For example, a short 5 becomes int 5
            // and is written as 5.
            if (value is int || value is short || value is sbyte)
            {
                this.writer.WriteNumberValue(Convert.ToInt32(value));
                return;
            }
            if (value is long)
            {
                this.writer.WriteNumberValue((long)value);
                return;
            }
            // A JsonElement is written as it stands, including any nested objects or arrays.
            if (value is JsonElement)
            {
                JsonElement theValue = (JsonElement)value;
                theValue.WriteTo(this.writer);
                return;
            }
            // Unwraps Value and recurses, so the inner value goes through the same chain of type
            // checks.
            if (value is DataValueType dataValueType)
            {
                this._writeValue(dataValueType.Value);
                return;
            }
            // Dates are written as strings in _Constants.isoTimeFormat, not as numbers.
            if (value is DateTime dateTime)
            {
                this.writer.WriteStringValue(dateTime.ToString(_Constants.isoTimeFormat));
                return;
            }
            if (value is Date date)
            {
                this.writer.WriteStringValue(date.ToString(_Constants.isoTimeFormat));
                return;
            }
            //unsigned
            if (value is uint || value is ushort || value is byte)
            {
                this.writer.WriteNumberValue(Convert.ToUInt32(value));
                return;
            }
            if (value is ulong)
            {
                this.writer.WriteNumberValue((ulong)value);
                return;
            }
            if (value is float)
            {
                this.writer.WriteNumberValue((float)value);
                return;
            }
            if (value is decimal)
            {
                this.writer.WriteNumberValue((decimal)value);
                return;
            }
            // Any other type, including arrays and arbitrary objects, fails with _invalidJSONValue
            // and no arguments. Collections have to be written element by element between
            // _writeStartArray and _writeEndArray.
            throw new RuntimeError(ErrorCode._invalidJSONValue, new Object[] { });
        }

        public void _writeStartArray()
        {
            this.writer.WriteStartArray();
        }

        public void _writeEndArray()
        {
            this.writer.WriteEndArray();
        }

        public void _writeStartObject()
        {
            this.writer.WriteStartObject();
        }

        public void _writeEndObject()
        {
            this.writer.WriteEndObject();
        }

        /// <summary>
        /// Lower-case alias that simply calls Dispose.
        /// </summary>
        public void dispose()
        {
            this.Dispose();
        }

        /// <summary>
        /// Each field is set to null after it is disposed, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (this.writer != null)
            {
                this.writer.Dispose();
                this.writer = null;
            }
            if (this.stream != null)
            {
                this.stream.Dispose();
                this.stream = null;
            }
        }

        /// <summary>
        /// Flush pushes buffered bytes into the stream before they are read, so the text includes
        /// every write made so far. Calling this partway through gives partial JSON. After Dispose
        /// it falls back to the object's default string, which is the type name.
        /// </summary>
        public override string ToString()
        {
            if (this.stream != null && this.writer != null)
            {
                this.writer.Flush();
                return Encoding.UTF8.GetString(this.stream.ToArray());
            }
            return base.ToString();
        }
    }
}
