/*
 * Flattens a list of parsed JSON values into plain .NET objects for data rows. Each JSON object
 * becomes a Dictionary keyed by property name, and any other value is wrapped in a one-entry
 * Dictionary under the key "". Scalars become null, string, double or bool, arrays go back through
 * this same method, and nested objects stay as JsonElement.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using TypeScript;
    using System.Text.Json;
    using GrapeCity.DataVisualization.Options;

    partial class JsonOption
    {
        /// <summary>
        /// Example: [{"a":1,"b":[2]}, 3] gives [{a: 1.0, b: [{"": 2.0}]}, {"": 3.0}], because array
        /// items come back wrapped as well.
        /// </summary>
        public static List<object> _toData(List<JsonElement> data)
        {
            var result = new List<object>();

            foreach (var datum in data)
            {
                // The Null test is already implied by the Object test, so only objects take this
                // branch.
                if (datum.ValueKind != JsonValueKind.Null && datum.ValueKind == JsonValueKind.Object)
                {
                    var map = new Dictionary<string, object>();
                    foreach (var property in datum.EnumerateObject())
                    {
                        var d = property.Value;
                        var name = property.Name;
                        // Numbers are always read as double, and a property whose kind is not
                        // listed here adds no entry.
                        if (d.ValueKind == JsonValueKind.Null)
                            map.set(name, null);
                        else if (d.ValueKind == JsonValueKind.String)
                            map.set(name, d.GetString());
                        else if (d.ValueKind == JsonValueKind.Number)
                            map.set(name, d.GetDouble());
                        else if (d.ValueKind == JsonValueKind.True || d.ValueKind == JsonValueKind.False)
                            map.set(name, d.GetBoolean());
                        else if (d.ValueKind == JsonValueKind.Array)
                            map.set(name, _toData(d.EnumerateArray().ToList()));
                        else if (d.ValueKind == JsonValueKind.Object)
                            map.set(name, d);
                    }

                    result.push(map);
                }
                else
                {
                    // Non-object values, including null and arrays, are wrapped so that every
                    // result item is a dictionary; an element of an unlisted kind yields an empty
                    // dictionary.
                    var map = new Dictionary<string, object>();
                    var name = "";

                    if (datum.ValueKind == JsonValueKind.Null)
                        map.set(name, null);
                    else if (datum.ValueKind == JsonValueKind.String)
                        map.set(name, datum.GetString());
                    else if (datum.ValueKind == JsonValueKind.Number)
                        map.set(name, datum.GetDouble());
                    else if (datum.ValueKind == JsonValueKind.True || datum.ValueKind == JsonValueKind.False)
                        map.set(name, datum.GetBoolean());
                    else if (datum.ValueKind == JsonValueKind.Array)
                        map.set(name, _toData(datum.EnumerateArray().ToList()));

                    result.push(map);
                }
            }

            return result;
        }
    }
}
