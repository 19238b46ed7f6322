/*
 * Plugin failure whose message is always the localized Service_PluginError text, with the specific
 * code and values passed to the base.
 */
namespace GrapeCity.DataVisualization.Chart
{
    ///@ignore
    public class PluginError : BaseError
    {
        public PluginError(ErrorCode errorCode, params object[] values)
            :base(ExceptionLocalization._errorMessage(ErrorCode.Service_PluginError), errorCode, values)
        {
        }
    }
}
