/*
 * Exception whose message comes from looking up the error code in _errorMessages and formatting
 * that template with the given arguments.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    internal partial class RuntimeError : Exception
    {
        public RuntimeError(ErrorCode errorCode, object[] args): base(_getErrorMessage(errorCode, args))
        { }

        private static String _getErrorMessage(ErrorCode errorCode, object[] args)
        {
            String msg = _errorMessages[errorCode];
            return _format(msg, args);
        }
    }
}
