/*
 * Holds constant CSS class names for major and minor grid lines, connecting lines and labels.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CssClassName
    {
        public const string _gridLineMajor = "gcdv-gridline-major";
        public const string _gridLineMinor = "gcdv-gridline-minor";
        public const string _connectingLine = "gcdv-connecting-line";
        public const string _label = "gcdv-label";
    }
}
