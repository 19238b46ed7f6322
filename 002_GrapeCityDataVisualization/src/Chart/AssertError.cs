/*
 * Error whose message is the localized assert prompt followed by the given code's formatted text.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class AssertError : BaseError
    {
        public AssertError(ErrorCode errorCode, params object[] values)
            : base(ExceptionLocalization._errorMessage(ErrorCode._ASSERT_ERROR), errorCode, values)
        {
        }
    }
}
