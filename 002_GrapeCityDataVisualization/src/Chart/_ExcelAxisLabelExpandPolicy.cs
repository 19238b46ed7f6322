/*
 * Excel-style expand policy that widens the area taken by a horizontal line axis's labels. It is
 * chosen only when the plugin options name it explicitly. Vertical axes get null from _expand. For
 * a horizontal axis, the vertical extent comes from the union of the visible label rectangles, or
 * from the axis rectangle if no label is visible. The horizontal extent comes from the axis
 * rectangle widened according to the widest visible label.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _ExcelAxisLabelExpandPolicy : IAxisLabelExpandPolicy, IQueryInterface, IAxisLabelExpandPolicyBuilder, IPlugin
    {
        public static readonly _ExcelAxisLabelExpandPolicy excelAxisLabelExpandPolicy = new _ExcelAxisLabelExpandPolicy();

        public string name => "Excel";

        public string type => "AxisLabelExpandPolicy";

        public double priority => 0;

        /// <summary>
        /// Suppose the axis has left 100 and width 400, and the widest visible label is 60 wide.
        /// Then left becomes 80 and width becomes 460. The right edge moves from 500 to 540, so the
        /// area grows by a third of the label width on the left and two thirds on the right.
        /// </summary>
        public IRectangle _expand(ILineAxisView axisView)
        {
            if (axisView._getDefinition()._orientation == Orientation.Vertical)
                return null;

            IRectangle labelsRect = null;
            double maxLabelWidth = 0;
            foreach (var ll in axisView._labelViews())
            {
                if (ll._isVisible())
                {
                    IRectangle llRect = axisView._getLabelViewRectangle(ll);
                    // The first rectangle is cloned, so the later writes to left and width do not
                    // change that label's own rectangle.
                    labelsRect = (labelsRect != null) ? _RectangleUtility._unionOfRectangles(labelsRect, llRect) : llRect.clone();
                    maxLabelWidth = System.Math.Max(maxLabelWidth, llRect.width);
                }
            }
            var defaultRect = axisView._rectangle();
            // With no visible labels, maxLabelWidth stays 0, and the result is a copy of the axis
            // rectangle with the same left and width.
            var rectangle = (labelsRect != null) ? labelsRect : defaultRect.clone();
            rectangle.left = defaultRect.left - maxLabelWidth / 3;
            rectangle.width = defaultRect.width + maxLabelWidth;
            return rectangle;
        }

        /// <summary>
        /// Returns itself only when the options contain an entry whose type is
        /// "AxisLabelExpandPolicy" and whose name is "Excel", and the axis is a line axis. Null
        /// options, no matching entry, or another axis kind return null, which lets the next
        /// builder be tried.
        /// </summary>
        public IAxisLabelExpandPolicy _buildAxisLabelExpandPolicy(IAxisView axisView, List<IConfigPluginOption> pluginOptions)
        {
            if (pluginOptions != null)
            {
                var filteredOptions = pluginOptions.filter(o => o.type == type && o.name == name);
                if (filteredOptions.Count > 0
                    && axisView is ILineAxisView
                    && pluginOptions.Count > 0
                )
                {
                    return this;
                }
            }
            return null;
        }

        /// <summary>
        /// Answers to its own name and to the expand policy and plugin interfaces, and returns null
        /// for any other name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "ExcelAxisLabelExpandPolicy" || name == "AxisLabelExpandPolicy" || name == "Plugin")
                return this;
            return null;
        }
    }
}
