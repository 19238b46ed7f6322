/// <summary>
/// Applies option values from a dictionary to a target object's properties by name. Entries holding
/// System.Text.Json elements are unpacked, with leaf values converted to CLR strings, doubles,
/// bools or typed lists. Nested dictionaries and JSON objects recurse into the target's existing
/// child property value, and the branch is skipped when that child is null, so no child objects are
/// created. Leaf values are written with _setPropertyValue. The file also provides a dictionary key
/// check, boolean conversion and element-wise equality for lists of doubles.
/// </summary>
internal class OptionsMergeHelper {
    public static bool ContainsKey<TKey>(object target, TKey key) {
        // Targets that are not an IDictionary always report false.
        System.Collections.IDictionary dictionary = target as System.Collections.IDictionary;
        if (dictionary != null) {
            return dictionary.Contains((object)key);
        }
        return false;
    }
    public static bool ToBoolean(object value) {
        return GrapeCity.DataVisualization.TypeScript.ObjectUtil.ToBoolean(value);
    }
    public static void MergeOptions(object target, object source) {
        // Sources that are not an IDictionary are ignored and nothing is changed.
        System.Collections.IDictionary dictionary = source as System.Collections.IDictionary;
        if (dictionary != null) {
            MergeDictionary(target, dictionary);
        }
    }
    private static void MergeDictionary(object target, System.Collections.IDictionary source) {
        foreach (object key in source.Keys) {
            // Keys are matched to property names through their ToString text.
            string name = key.ToString();
            object value = source[key];
            if (value is System.Text.Json.JsonElement) {
                System.Text.Json.JsonElement element = (System.Text.Json.JsonElement)value;
                MergeJsonElement(target, element, name);
            } else {
                System.Collections.IDictionary nested = value as System.Collections.IDictionary;
                if (nested != null) {
                    // Nested values are merged into the object already held by the property, not
                    // assigned over it.
                    object child = GrapeCity.DataVisualization.Chart._NativeExtension._getPropertyValue(target, name);
                    if (child != null) {
                        MergeDictionary(child, nested);
                    }
                } else {
                    GrapeCity.DataVisualization.Chart._NativeExtension._setPropertyValue(target, name, value);
                }
            }
        }
    }
    private static void MergeJsonElement(object target, System.Text.Json.JsonElement element, string propertyName) {
        if (element.ValueKind == System.Text.Json.JsonValueKind.Object) {
            // The target is replaced by its child property, and every member of the JSON object is
            // merged into that child. A null child skips the whole subtree.
            target = GrapeCity.DataVisualization.Chart._NativeExtension._getPropertyValue(target, propertyName);
            if (target != null) {
                foreach (System.Text.Json.JsonProperty property in element.EnumerateObject()) {
                    MergeJsonElement(target, property.Value, property.Name);
                }
            }
        } else {
            GrapeCity.DataVisualization.Chart._NativeExtension._setPropertyValue(target, propertyName, ConvertJsonValue(element));
        }
    }
    private static object ConvertJsonValue(System.Text.Json.JsonElement element) {
        switch (element.ValueKind) {
        case System.Text.Json.JsonValueKind.Array:
            return ConvertJsonArray(element);
        case System.Text.Json.JsonValueKind.String:
            return element.GetString();
        case System.Text.Json.JsonValueKind.Number:
            return element.GetDouble();
        case System.Text.Json.JsonValueKind.True:
        case System.Text.Json.JsonValueKind.False:
            return element.GetBoolean();
        case System.Text.Json.JsonValueKind.Undefined:
        case System.Text.Json.JsonValueKind.Null:
            return null;
        // Only Object falls through to here and is returned as the element itself.
        // MergeJsonElement recurses on objects instead, so it does not reach this path with one.
        default:
            return element;
        }
    }
    private static object ConvertJsonArray(System.Text.Json.JsonElement element) {
        if (element.ValueKind == System.Text.Json.JsonValueKind.Array) {
            if (element.GetArrayLength() > 0) {
                System.Text.Json.JsonElement first = element[0];
                // The list type is chosen from the first item alone, and every item must be of
                // that kind, since GetString, GetDouble and GetBoolean throw on other kinds. Empty
                // arrays, and arrays whose first item is an object, array or null, give null.
                switch (first.ValueKind) {
                case System.Text.Json.JsonValueKind.String:
                    System.Collections.Generic.List<string> strings = new System.Collections.Generic.List<string>();
                    foreach (System.Text.Json.JsonElement item in element.EnumerateArray()) {
                        strings.Add(item.GetString());
                    }
                    return strings;
                case System.Text.Json.JsonValueKind.Number:
                    System.Collections.Generic.List<double> numbers = new System.Collections.Generic.List<double>();
                    foreach (System.Text.Json.JsonElement item in element.EnumerateArray()) {
                        numbers.Add(item.GetDouble());
                    }
                    return numbers;
                case System.Text.Json.JsonValueKind.True:
                case System.Text.Json.JsonValueKind.False:
                    System.Collections.Generic.List<bool> flags = new System.Collections.Generic.List<bool>();
                    foreach (System.Text.Json.JsonElement item in element.EnumerateArray()) {
                        flags.Add(item.GetBoolean());
                    }
                    return flags;
                }
            }
        }
        return null;
    }
    public static bool AreEqual(System.Collections.Generic.List<double> first, System.Collections.Generic.List<double> second) {
        // Two null lists are also reported as unequal.
        if ((object)first == null || (object)second == null) {
            return false;
        }
        if (first.Count != second.Count) {
            return false;
        }
        for (int i = 0, count = first.Count; i < count; i = i + 1) {
            // Comparison uses double !=, so lists containing NaN at the same position are unequal.
            if (first[i] != second[i]) {
                return false;
            }
        }
        return true;
    }
    public OptionsMergeHelper() {
    }
}
