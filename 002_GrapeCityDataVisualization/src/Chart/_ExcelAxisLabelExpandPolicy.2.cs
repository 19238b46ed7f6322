/*
 * An opt-in plugin that widens a horizontal line axis's label area to the left by its widest
 * visible label. The builder method turns it on only when the options contain an entry whose type
 * and name match this plugin's, and the axis is a line axis. _expand then merges the visible label
 * rectangles and moves the left edge outward.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelAxisLabelExpandPolicy : IAxisLabelExpandPolicy, IQueryInterface, IAxisLabelExpandPolicyBuilder, IPlugin
    {
        /// <summary>
        /// Shared instance used both as the plugin and as the policy it builds.
        /// </summary>
        public static readonly _ExcelAxisLabelExpandPolicy excelAxisLabelExpandPolicy = new _ExcelAxisLabelExpandPolicy();

        public string name
        {
            get
            {
                return "excel";
            }
        }

        public string type
        {
            get
            {
                // Same text as the expand collection's plugin type, so the collection and options
                // can match this plugin.
                return "AxisLabelExpandPolicy";
            }
        }

        public double priority
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Vertical axes return null, which the caller must treat as no change.
        /// </summary>
        public IRectangle _expand(ILineAxisView axisView)
        {
            if (axisView._getDefinition()._orientation == AxisOrientation.vertical)
            {
                return null;
            }

            IRectangle labelRect = null;
            double w = 0;
            // Hidden labels add nothing to the union or to the widest width.
            foreach (var labelView in axisView._labelViews())
            {
                if (labelView._isVisible())
                {
                    var rect = axisView._getLabelViewRectangle(labelView);
                    // Cloning the first rectangle matters, because with one visible label the
                    // later left and width writes would otherwise change the rectangle returned by
                    // _getLabelViewRectangle.
                    labelRect = labelRect != null ? _RectangleUtility._unionOfRectangles(labelRect, rect) : rect.clone();
                    w = Math.max(w, rect.width);
                }
            }
            // The result keeps its top and height from the label union, or from the axis when no
            // label is visible, and only left and width are replaced.
            var axisRect = axisView._rectangle();
            var ret = labelRect != null ? labelRect : axisRect.clone();
            // With axis left 100 and width 400 and a widest label of 60, the result gets left 40
            // and width 460, so its right edge stays at 500.
            ret.left = axisRect.left - w / 1;
            ret.width = axisRect.width + w;
            return ret;
        }
        /// <summary>
        /// Returns this only for a line axis whose options list an entry with this type and name.
        /// Null options, empty options and options without a match all give null.
        /// </summary>
        public IAxisLabelExpandPolicy _buildAxisLabelExpandPolicy(IAxisView axisView, List<IConfigPluginOption> pluginOptions)
        {
            if (pluginOptions != null)
            {
                if (ArrayExtension.filter(pluginOptions, option => option.type == this.type && option.name == this.name).Count > 0 && axisView is ILineAxisView)
                {
                    return this;
                }
                if (pluginOptions.Count > 0)
                {
                    return null;
                }
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case QueryInterface.IAxisLabelExpandPolicyBuilder:
                case QueryInterface.IPlugin:
                case QueryInterface.IQueryInterface:
                    return this;
                default:
                    return null;
            }
        }
    }
}
