/*
 * Adds JavaScript-like map access: get returns default(TValue), such as null or 0, for a missing
 * key instead of throwing, and set adds or overwrites.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.TypeScript {
    public static class DictionaryExtension {
        public static TValue get<TKey, TValue>(this Dictionary<TKey, TValue> dic, TKey key) {
            if (dic.ContainsKey(key)) {
                return dic[key];
            }
            return default;
        }

        public static void set<TKey, TValue>(this Dictionary<TKey, TValue> dic, TKey key, TValue value) {
            dic[key] = value;
        }
    }
}
