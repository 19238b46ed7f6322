/*
 * Error type that passes its error code and parameters straight to _Error.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal class BrowserClientNotSupportedError : _Error
    {
        public BrowserClientNotSupportedError(ErrorCode errorCode, object[] _parameters) : base(errorCode, _parameters) { }
    }
}
