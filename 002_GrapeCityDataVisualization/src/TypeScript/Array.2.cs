/*
 * Reports whether an object's runtime type is named Array, with null counting as false.
 */
using System;
namespace GrapeCity.DataVisualization.TypeScript
{
    public sealed class Array
    {
        public static bool isArray(object obj)
        {
            if (null == obj)
            {
                return System.Convert.ToBoolean(0);
            }
            // Only the simple name is compared, so a class named Array in any namespace matches.
            return obj.GetType().Name == @"Array";
        }
    }
}
