/*
 * Wraps JsonElement with kind checks and strict getters. Each getter throws RuntimeError with
 * ErrorCode.Unreachable when the element has the wrong kind, instead of returning a default. Date
 * support is stubbed out: IsDate always returns false and GetDate always returns null.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    internal class JsonSerializerUtilities {
        public static bool IsBoolean(JsonElement element) => (((JsonValueKind)element.ValueKind) == JsonValueKind.True) || (((JsonValueKind)element.ValueKind) == JsonValueKind.False);

        public static bool IsNumber(JsonElement element) => ((JsonValueKind)element.ValueKind) == JsonValueKind.Number;

        public static bool IsString(JsonElement element) => ((JsonValueKind)element.ValueKind) == JsonValueKind.String;

        public static bool IsDate(JsonElement element) => false;

        public static bool IsObject(JsonElement element) => ((JsonValueKind)element.ValueKind) == JsonValueKind.Object;

        public static bool IsObject(object value) => (value is JsonElement) && (((JsonValueKind)((JsonElement)value).ValueKind) == JsonValueKind.Object);

        public static bool IsArray(JsonElement element) => ((JsonValueKind)element.ValueKind) == JsonValueKind.Array;

        /// <summary>
        /// A missing element counts as null, the same as an explicit JSON null.
        /// </summary>
        public static bool IsNull(JsonElement? element) => !(element.HasValue) || (((JsonValueKind)element.Value.ValueKind) == JsonValueKind.Null);

        /// <summary>
        /// A non-object is never reported as empty; the loop returns false as soon as it finds one
        /// property.
        /// </summary>
        public static bool IsEmptyObject(JsonElement element) {
            if (!IsObject(element)) {
                return false;
            }
            foreach (JsonProperty item in element.EnumerateObject()) {
                return false;
            }
            return true;
        }

        public static double GetNumber(JsonElement element) {
            if (!IsNumber(element)) {
                throw new RuntimeError(ErrorCode.Unreachable);
            }
            return element.GetDouble();
        }

        public static int GetInteger(JsonElement element) {
            if (!IsNumber(element)) {
                throw new RuntimeError(ErrorCode.Unreachable);
            }
            // Reads the number as a double and truncates it toward zero, so 2.9 gives 2 and -2.9
            // gives -2.
            return (int)element.GetDouble();
        }

        public static string GetString(JsonElement element) {
            if (!IsString(element)) {
                throw new RuntimeError(ErrorCode.Unreachable);
            }
            return element.GetString();
        }

        public static bool GetBoolean(JsonElement element) {
            if (!IsBoolean(element)) {
                throw new RuntimeError(ErrorCode.Unreachable);
            }
            return element.GetBoolean();
        }

        public static GrapeCity.DataVisualization.TypeScript.Date GetDate(JsonElement element) =>
            null;

        public static System.Collections.Generic.List<JsonElement> GetArray(JsonElement element) {
            if (!IsArray(element)) {
                throw new RuntimeError(ErrorCode.Unreachable);
            }
            // The list is presized to the array length and filled with each element of the array.
            System.Collections.Generic.List<JsonElement> result = new System.Collections.Generic.List<JsonElement>(element.GetArrayLength());

            foreach (JsonElement item in element.EnumerateArray()) {
                result.push(item);
            }
            return result;
        }

        /// <summary>
        /// Throws when the element is not an object or lacks the named member.
        /// </summary>
        public static JsonElement GetProperty(JsonElement element, string name) {
            if (!HasProperty(element, name)) {
                throw new RuntimeError(ErrorCode.Unreachable);
            }
            return element.GetProperty(name);
        }

        /// <summary>
        /// A missing element yields null, but a present element without the member still throws.
        /// </summary>
        public static JsonElement? GetProperty(JsonElement? element, string name) {
            if (!element.HasValue) {
                return null;
            }
            return GetProperty(element.Value, name);
        }

        /// <summary>
        /// Checks the kind first, because TryGetProperty throws on non-object elements.
        /// </summary>
        public static bool HasProperty(JsonElement element, string name) => !IsObject(element) ? false : element.TryGetProperty(name, out _);

        public static bool HasProperty(JsonElement? element, string name) => !element.HasValue ? false : HasProperty(element.Value, name);

        /// <summary>
        /// Passes each member's value first and its name second, and throws when the element is not
        /// an object or the callback is null.
        /// </summary>
        public static void EnumerateObject(JsonElement element, GrapeCity.DataVisualization.Chart.EnumerateObjectCallback<JsonElement> callback) {
            if ((!IsObject(element)) || (callback == null)) {
                throw new RuntimeError(ErrorCode.Unreachable);
            }
            foreach (JsonProperty item in element.EnumerateObject()) {
                callback(item.Value, item.Name);
            }
        }
    }
}
