/*
 * Reports whether a nullable DataValueType is NaN: null gives false, and any other value gives the
 * result of the TypeScript-style isNaN helper.
 */
using System.Diagnostics.CodeAnalysis;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    public class _DataValueTypeUtility
    {
        public static bool _isNaN(DataValueType? value)
        {
            if (value != null)
            {
                if (TypeScript.Functions.isNaN((DataValueType)value))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
