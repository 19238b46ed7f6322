/*
 * Reflection helpers used to turn loosely typed values into the types that members expect.
 * `_getConstructor` picks a public constructor whose parameters fit a set of arguments.
 * `_getEnumType` and `_isEnum` treat an enum and a nullable enum alike. `_convertType` fills a
 * list type through its Add method and performs a few numeric and enum conversions, returning
 * other values unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    class _Reflect
    {
        public static System.Reflection.ConstructorInfo _getConstructor(Type type, object[] args)
        {
            System.Reflection.ConstructorInfo constructor = null;
            var constructors = type.GetConstructors();
            // When there are several constructors, the first is the fallback if none fits the
            // arguments.
            if (constructors.Length > 1)
            {
                constructor = constructors[0];
                foreach (var ctr in constructors)
                {
                    var pars = ctr.GetParameters();
                    // A constructor is considered only when its parameter count equals the
                    // argument count; default parameter values are not taken into account.
                    if (pars.Length != args.Length)
                    {
                        continue;
                    }
                    bool isMatch = true;
                    for(var i = 0; i < pars.Length; i++)
                    {
                        // A null argument fits any parameter, so with nulls the first constructor
                        // of the right count can be chosen even if a later one fits better.
                        if (args[i] != null)
                        {
                            if (!pars[i].ParameterType.IsInstanceOfType(args[i]))
                            {
                                isMatch = false;
                                break;
                            }
                        }
                    }
                    if (isMatch)
                    {
                        constructor = ctr;
                        break;
                    }
                }
                return constructor;
            }
            else if(constructors.Length == 1)
            {
                // A lone constructor is returned without checking the arguments against it.
                return constructors[0];
            }
            return null;
        }
        public static bool _isEnum(Type type)
        {
            return _getEnumType(type) != null;
        }
        public static Type _getEnumType(Type type)
        {
            if(type.IsEnum)
            {
                return type;
            }
            // Covers Nullable<TEnum>: for int?-style wrappers around an enum, the underlying enum
            // type is returned.
            var lType = Nullable.GetUnderlyingType(type);
            if(lType != null && lType.IsEnum)
            {
                return lType;
            }
            return null;
        }
        public static object _convertType(object val, Type type)
        {
            if(val == null)
            {
                return null;
            }
            if (type != val.GetType())
            {
                // The target type must have a parameterless constructor and an Add method.
                // Elements are added as they are, without being converted themselves.
                if (val is IList)
                {
                    var lCollection = val as IList;
                    var lCollectionType = Activator.CreateInstance(type);
                    var lAddFunc = type.GetMethod("Add");
                    for (var i = 0; i < lCollection.Count; i++)
                    {
                        lAddFunc.Invoke(lCollectionType, new object[] { lCollection[i] });
                    }
                    return lCollectionType;
                }
                if (_Reflect._isEnum(type))
                {
                    // Only a boxed int becomes an enum; for an enum target any other source type
                    // falls through and is returned unchanged.
                    if (val is int){
                        int lValue = (int)val;
                        return Enum.ToObject(_Reflect._getEnumType(type), lValue);
                    }
                }
                else if (_Reflect._isEnum(val.GetType()))
                {
                    // The reverse direction: an enum value (boxed) becomes its int value when an
                    // int or int? is wanted.
                    if (type == typeof(int) || type == typeof(int?))
                    {
                        return Convert.ToInt32(val);
                    }
                }
                else if (type == typeof(double) || type == typeof(double?))
                {
                    if (val is int)
                    {
                        int lValue = (int)val;
                        return (double)lValue;
                    }
                }
                else if(type == typeof(int) || type == typeof(int?))
                {
                    if (val is double)
                    {
                        double lValue = (double)val;
                        // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5
                        // gives 2 and 3.5 gives 4.
                        return Convert.ToInt32(lValue);
                    }
                }
            }
            // Reached when the types already match or no conversion rule applies; the caller gets
            // the original object back.
            return val;
        }
    }
}
