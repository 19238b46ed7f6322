/*
 * Signature for turning one System.Text.Json element into a T, given a deserializer context.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public delegate T _ArrayOptionConverterCallback<T>(JsonElement json, IJsonDeserializerContext option);
}
