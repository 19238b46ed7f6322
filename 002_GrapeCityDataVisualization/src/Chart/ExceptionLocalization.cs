/*
 * Looks up the chart resource string named after errorCode.toString() in the resources' culture,
 * and falls back to that name itself when no string exists.
 */
using System.Resources;
using GrapeCity.DataVisualization.Chart.Resources;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class ExceptionLocalization
    {
        public static string _errorMessage(ErrorCode errorCode)
        {
            var errorName = errorCode.toString();

            return GrapeCity_DataVisualization_Chart.ResourceManager.GetString(errorName, GrapeCity_DataVisualization_Chart.Culture) ?? errorName;
        }
    }
}
