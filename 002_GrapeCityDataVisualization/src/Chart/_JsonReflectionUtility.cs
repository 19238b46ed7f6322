/*
 * Reflection helpers that the converters use to classify a value and to list the names of its
 * public instance members. _isPrimitiveValue and _isDictionary choose how a value is written,
 * _getFieldNames and _getPropertyNames supply the member lists, and _hasAttribute and
 * _getClassName feed the ignore rules.
 */
namespace GrapeCity.DataVisualization.Chart {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    internal class _JsonReflectionUtility {
        /// <summary>
        /// Null is not treated as primitive here; _writeJson handles null before it calls this.
        /// </summary>
        public static bool _isPrimitiveValue(object a) {
            if (a == null) {
                return false;
            }
            if (_NativeExtension._anyObjectIsNumber(a)) {
                return true;
            }
            if (_NativeExtension._anyObjectIsBoolean(a)) {
                return true;
            }
            if (_NativeExtension._anyObjectIsString(a)) {
                return true;
            }
            if (_NativeExtension._anyObjectIsDate(a)) {
                return true;
            }
            // A JsonElement counts as primitive and is handed to _writeValue as it is.
            if (a.GetType() == typeof(System.Text.Json.JsonElement)) {
                return true;
            }
            if (a.GetType() == typeof(char)) {
                return true;
            }
            return be.b(a.GetType());
        }

        public static bool _isDictionary(object a) {
            if (a != null) {
                return a is IDictionary;
            }
            return false;
        }

        /// <summary>
        /// Despite its name, this returns the name of an interface: the first one the runtime type
        /// implements that its base type does not. It returns null when there is no such interface
        /// or the value is null.
        /// </summary>
        public static string _getClassName(object a) {
            if (a == null) {
                return null;
            }
            var t = a.GetType();
            var i = t.GetInterfaces();
            var biTypes = t.BaseType?.GetInterfaces() ?? null;
            var s = i.Except(biTypes ?? Enumerable.Empty<Type>()).ToArray();
            if (s.Length > 0) {
                return s[0].Name;
            }
            return null;
        }

        public static bool _hasAttribute(object a, string name, Type attribute) {
            // GetMember can return several members for one name, such as overloads, and any one of
            // them carrying the attribute counts.
            var members = a.GetType().GetMember(name);
            for (var i = 0; i < members.Length; i++) {
                if (members[i].GetCustomAttribute(attribute) != null) {
                    return true;
                }
            }
            return false;
        }

        public static List<string> _getFieldNames(object a, bool ignoreReadOnly) {
            const BindingFlags PublicInstanceScalarField = BindingFlags.Public | BindingFlags.Instance;
            var fields = a.GetType().GetFields(PublicInstanceScalarField);
            var res = new List<string>();
            for (var i = 0; i < fields.Length; i++) {
                var field = fields[i];
                // IsInitOnly marks readonly fields, so when ignoreReadOnly is set those fields are
                // left out.
                if (ignoreReadOnly && field.IsInitOnly) {
                    continue;
                }
                res.Add(field.Name);
            }
            return res;
        }

        public static List<string> _getPropertyNames(object a, bool ignoreReadOnly) {
            const BindingFlags PublicInstanceScalarField = BindingFlags.Public | BindingFlags.Instance;
            var properties = a.GetType().GetProperties(PublicInstanceScalarField);
            var res = new List<string>();
            for (var i = 0; i < properties.Length; i++) {
                var property = properties[i];
                // A property counts as read-only when it has a getter but no setter, so write-only
                // properties stay in the list.
                if (ignoreReadOnly && property.CanRead && !property.CanWrite) {
                    continue;
                }
                res.Add(property.Name);
            }

            return res;
        }
    }
}
