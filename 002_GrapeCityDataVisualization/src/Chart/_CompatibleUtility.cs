/*
 * Reflection helpers used when creating objects and assigning values dynamically. They choose a
 * public constructor that fits a set of arguments and recognise enum or nullable-enum types. They
 * also convert a value toward a target type for the list, enum, int and double cases they handle,
 * returning other values untouched.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    class _CompatibleUtility
    {
        /// <summary>
        /// The first public constructor is the fallback. When more than one exists, the loop picks
        /// the first whose parameter count equals args.Length and where each non-null argument is
        /// an instance of its parameter type; a null argument matches any parameter. If none fits,
        /// cons[0] is returned anyway. A type with no public constructors makes cons[0] throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static System.Reflection.ConstructorInfo _getConstructor(System.Type type, object[] args)
        {
            System.Reflection.ConstructorInfo ret = null;
            var cons = type.GetConstructors();
            ret = cons[0];
            // With a single constructor it is returned without checking the arguments at all.
            if (cons.Length > 1)
            {
                foreach (var c in cons)
                {
                    var ps = c.GetParameters();
                    if(ps.Length != args.Length)
                    {
                        continue;
                    }
                    bool no = false;
                    for(int pi = 0; pi < ps.Length; ++pi)
                    {
                        if(args[pi] != null)
                        {
                            if (!ps[pi].ParameterType.IsInstanceOfType(args[pi]))
                            {
                                no = true;
                                break;
                            }
                        }
                    }
                    if (no)
                    {
                        continue;
                    }
                    ret = c;
                    break;
                }
            }
            return ret;
        }

        public static bool _isEnumNullable(System.Type type)
        {
            return null != _getEnumType(type);
        }

        /// <summary>
        /// An enum type, or Nullable of an enum type, yields the enum type itself; for example
        /// MyEnum? gives MyEnum. Any other type yields null.
        /// </summary>
        public static System.Type _getEnumType(System.Type p)
        {
            if (p.IsEnum)
            {
                return p;
            }
            var ut = System.Nullable.GetUnderlyingType(p);
            if (null != ut)
            {
                if (ut.IsEnum)
                {
                    return ut;
                }
            }
            return null;
        }

        public static object _convertValue(object value, System.Type targetType)
        {
            if(null == value)
            {
                return null;
            }

            // When the types differ and value is an IList, a new target instance is made with the
            // parameterless constructor and each element is passed to its Add method in order.
            // Elements are not converted, so Add must accept them as they are.
            if (targetType != value.GetType())
            {
                var list = value as System.Collections.IList;
                if(null != list)
                {
                    var instance = System.Activator.CreateInstance(targetType);
                    var methodAdd = targetType.GetMethod("Add");
                    for(int i = 0; i < list.Count; ++i)
                    {
                        methodAdd.Invoke(instance, new object[] { list[i] });
                    }
                    return instance;
                }
            }

            // For an Int32 aimed at an enum or nullable-enum target, Enum.ToObject on the
            // underlying enum type gives the member with that numeric value, for example 2 gives
            // the member whose value is 2.
            if(_isEnumNullable(targetType))
            {
                if(value is Int32)
                {
                    int iValue = (Int32)value;
                    var targetEnumValueType = _getEnumType(targetType);
                    return System.Enum.ToObject(targetEnumValueType, iValue);
                }
            }

            // An enum value aimed at int or int? becomes its numeric value.
            if (_isEnumNullable(value.GetType()))
            {
                if (targetType == typeof(int) || targetType == typeof(int?))
                {
                    return Convert.ToInt32(value);
                }
            }

            if(targetType == typeof(double) || targetType == typeof(double?))
            {
                if(value is Int32)
                {
                    int intValue = (Int32)value;
                    return (double)intValue;
                }
            }

            // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 gives 2 and
            // 3.5 gives 4. It throws OverflowException outside the int range.
            if (targetType == typeof(int) || targetType == typeof(int?))
            {
                if (value is double)
                {
                    double doubleValue = (double)value;
                    return Convert.ToInt32(doubleValue);
                }
            }
                            
            // Any other combination returns value unchanged, even when its type does not match
            // targetType.
            return value;
        }

    }
}
