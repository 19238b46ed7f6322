/*
 * Disposable JSON writer that emits names, values and the starts and ends of objects and arrays;
 * each start call needs a matching end call.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonWriter : IDisposable
    {
        void _writeName(string name);
        void _writeValue(object value);
        void _writeStartObject();
        void _writeEndObject();
        void _writeStartArray();
        void _writeEndArray();
    }
}
