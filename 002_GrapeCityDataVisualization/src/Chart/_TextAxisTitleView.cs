/*
 * Line-axis title view that adds nothing to its base except requiring an ILineAxisView.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextAxisTitleView : _LineAxisTitleView
    {
        public _TextAxisTitleView(ILineAxisView axisView) : base(axisView) { }
    }
}
