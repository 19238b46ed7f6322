/*
 * Error type for option problems. Each instance passes BaseError a message looked up for one fixed
 * error code, plus the caller's own error code and format values.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Common.Utilities;
using static GrapeCity.DataVisualization.Chart._GlobalFunctions;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.Enterprise.Data.Common;
using GrapeCity.Data;

namespace GrapeCity.DataVisualization.Chart
{
    public class OptionError : BaseError
    {
        public OptionError(ErrorCode errorCode, params object[] values) : base(ExceptionLocalization._errorMessage(ErrorCode._801401), errorCode, values)
        {
        }
    }
}
