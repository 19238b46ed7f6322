/*
 * A disposable writer of JSON tokens: names, values, and the start and end of objects and arrays,
 * which callers write in matching pairs.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonWriter: IDisposable
    {
        void _writeName(string name);
        void _writeValue(object? value);
        void _writeStartObject();
        void _writeEndObject();
        void _writeStartArray();
        void _writeEndArray();
    }
}
