/*
 * A fallback axis label layout policy that does no smart layout: it allows every word wrap, never
 * rotates, makes one layout pass, sets no overflow mode and gives no wrap separators. It is also
 * its own builder, so the layout collection can hold it directly and always get a policy back.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultAxisLabelLayoutPolicy : IAxisLabelLayoutPolicy, IQueryInterface, IAxisLabelLayoutPolicyBuilder
    {
        /// <summary>
        /// Shared instance that seeds the built-in layout collection.
        /// </summary>
        public static readonly _DefaultAxisLabelLayoutPolicy defaultAxisLabelLayoutPolicy = new _DefaultAxisLabelLayoutPolicy();

        public bool _canWordWrap(string word, double size, IRender render)
        {
            return true;
        }

        /// <summary>
        /// Returns 0 whatever angle is requested, so labels are never rotated automatically.
        /// </summary>
        public double _autoChangeAngle(double? angle)
        {
            return 0;
        }

        /// <summary>
        /// A single layout pass, where the other layout policy makes three.
        /// </summary>
        public double _layoutCount()
        {
            return 1;
        }

        /// <summary>
        /// Null leaves the overflow mode unset for any angle.
        /// </summary>
        public TextOverflow? _autoOverflow(double? angle)
        {
            return null;
        }

        public List<String> _wordWrapSeparators()
        {
            return null;
        }

        /// <summary>
        /// Ignores the axis and options and always returns itself, so it never declines.
        /// </summary>
        public IAxisLabelLayoutPolicy _buildAxisLabelLayoutPolicy(IAxisView axisView, List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions)
        {
            return this;
        }

        /// <summary>
        /// Answers only to the builder and query interface names, not to the plugin name, and
        /// returns null for any other name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case QueryInterface.IAxisLabelLayoutPolicyBuilder:
                case QueryInterface.IQueryInterface:
                    return this;
                default:
                    return null;
            }
        }
    }
}
