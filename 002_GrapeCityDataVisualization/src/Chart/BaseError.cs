/*
 * Builds an error message from a prompt plus the localized text for the code, formats it with the
 * values, and keeps the code as an int.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class BaseError : GrapeCity.DataVisualization.TypeScript.Error
    {
        public int _errorCode { get; private set; }

        public BaseError(string prompt, ErrorCode errorCode, params object[] values)
            : base(_NativeExtension._format(prompt + ExceptionLocalization._errorMessage(errorCode), values))
        {
            _errorCode = (int)errorCode;
        }
    }
}
