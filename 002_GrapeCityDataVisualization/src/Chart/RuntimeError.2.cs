/*
 * Error whose message is the localized runtime prompt followed by the given code's formatted text.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class RuntimeError : BaseError
    {
        public RuntimeError(ErrorCode errorCode, params object[] values)
            : base(ExceptionLocalization._errorMessage(ErrorCode._RUNTIME_ERROR), errorCode, values)
        {
        }
    }
}
