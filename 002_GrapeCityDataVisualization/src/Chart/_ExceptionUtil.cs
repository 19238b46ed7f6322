namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builds the errors that the chart code throws through its ___E alias.
    /// </summary>
    public static class _ExceptionUtil
    {
        public static RuntimeError _newRenderError(ErrorCode errorCode, params object[] values)
        {
            return new RuntimeError(errorCode, values);
        }

        public static AssertError _newAssertError(ErrorCode errorCode, params object[] values)
        {
            return new AssertError(errorCode, values);
        }
    }
}
