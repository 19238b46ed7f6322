/*
 * Built-in axis label layout policy that gives fixed answers. Word wrap is always allowed, the
 * automatic angle is always -90 whatever the current angle, and the layout count is 3. It offers
 * no automatic overflow and no wrap separators, returning null for both. As a builder it returns
 * itself for any axis and options. It answers interface queries by its own name and by
 * "AxisLabelLayoutPolicy".
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;

    public class _DefaultAxisLabelLayoutPolicy : IAxisLabelLayoutPolicy, IQueryInterface, IAxisLabelLayoutPolicyBuilder
    {
        public static readonly _DefaultAxisLabelLayoutPolicy defaultAxisLabelLayoutPolicy = new _DefaultAxisLabelLayoutPolicy();

        public bool _canWordWrap(string word, double size, IRender render)
        {
            return true;
        }

        public double _autoChangeAngle(double? angle)
        {
            return -90;
        }

        public double _layoutCount()
        {
            //Excel style, it is always 3.
            return 3;
        }

        public TextOverflow? _autoOverflow(double? angle)
        {
            return null;
        }

        public List<string> _wordWrapSeparators()
        {
            return null;
        }

        public IAxisLabelLayoutPolicy _buildAxisLabelLayoutPolicy(IAxisView axisView, List<IConfigPluginOption> pluginOptions)
        {
            return this;
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "DefaultAxisLabelLayoutPolicy" || name == "AxisLabelLayoutPolicy")
                return this;
            return null;
        }
    }
}
