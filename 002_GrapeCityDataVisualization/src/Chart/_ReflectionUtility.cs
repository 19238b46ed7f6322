/*
 * Wraps the reflection and type tests the JSON converters rely on: whether a value is written as a
 * scalar, whether it is a dictionary, which interface name describes a type, whether a member
 * carries an attribute, and which instance fields and properties an object has. The listing
 * helpers include both public and non-public instance members and return only names. Converters
 * read the values and filter them separately.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _ReflectionUtility
    {
        public static bool _isPrimitiveType(object obj)
        {
            // Number, boolean, string and date tests come first, then JsonElement and char, and
            // finally any CLR primitive type such as int or double.
            if(obj == null) return false;
            if(_NativeExtension._anyObjectIsNumber(obj)) return true;
            if(_NativeExtension._anyObjectIsBoolean(obj)) return true;
            if(_NativeExtension._anyObjectIsString(obj)) return true;
            if(_NativeExtension._anyObjectIsDate(obj)) return true;
            if(obj is JsonElement) return true;
            if(obj is char) return true;
            return (obj.GetType()).IsPrimitive;
        }
        public static bool _isIDictionary(object obj)
        {
            if (obj == null) return false;
            return obj is IDictionary;
        }
        /// <summary>
        /// Returns the name of the first interface in the type's interface list that its base type
        /// does not also implement, or null when the type adds none. When there is no base type,
        /// every implemented interface counts.
        /// </summary>
        public static string? _getBaseTypeName(object? obj)
        {
            if(obj == null) return null;
            var type = obj.GetType();
            var interfaces = type.GetInterfaces();
            var baseType = type.BaseType;
            var baseInterfaces = baseType == null ? null : baseType.GetInterfaces();
            var delts = interfaces.Except(baseInterfaces?? Enumerable.Empty<Type>()).ToArray();
            if(delts.Length > 0)
            {
                return delts[0].Name;
            }
            return null;
        }
        public static bool _hasAttribute(object a, string name, Type attributeType)
        {
            // GetMember can return several members for one name, and a match on any one of them is
            // enough.
            var members = a.GetType().GetMember(name);
            for (var i = 0; i < members.Length; i++)
            {
                if (members[i].GetCustomAttribute(attributeType) != null)
                {
                    return true;
                }
            }
            return false;
        }
        public static List<string> _getFieldNames(object? a, bool ignoreReadonlyFields)
        {
            var fields = new List<string>();
            var bindingFlags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            var fieldInfos = a!.GetType().GetFields(bindingFlags);
            for (var j = 0; j < fieldInfos.Length; j++)
            {
                var field = fieldInfos[j];
                // With ignoreReadonlyFields set, fields declared readonly (IsInitOnly) are
                // skipped. Constants are not returned because only instance fields are requested.
                if (ignoreReadonlyFields)
                {
                    if(field.IsInitOnly)
                    {
                        continue;
                    }
                }
                fields.Add(field.Name);
            }
            return fields;
        }

        public static List<string> _getPropertyNames(object? a, bool ignoreReadonlyProperties)
        {
            var properties = new List<string>();
            var bindingFlags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            var propertyInfos = a!.GetType().GetProperties(bindingFlags);
            for (var j = 0; j < propertyInfos.Length; j++)
            {
                var property = propertyInfos[j];
                // With ignoreReadonlyProperties set, only properties that have a getter but no
                // setter are skipped; write-only properties are still listed.
                if (ignoreReadonlyProperties)
                {
                    if (property.CanRead)
                    {
                        if (!property.CanWrite)
                        {
                            continue;
                        }
                    }
                }
                properties.Add(property.Name);
            }
            return properties;
        }
    }

}
