/*
 * Default layout policy for sunburst plots, which also serves as its own builder; the builder
 * hands back the shared instance only for sunburst plot views. The policy decides which point
 * views take part in layout and what value sizes them. A point view is filtered out when it is not
 * a sunburst view, when it sits deeper than 1 with a null key, or when its data value is zero or
 * negative.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultSunburstPointViewLayoutPolicy : IHierarchicalPointViewLayoutPolicy, IHierarchicalPointViewLayoutPolicyBuilder, IQueryInterface
    {
        public static readonly _DefaultSunburstPointViewLayoutPolicy _defaultPolicy = new _DefaultSunburstPointViewLayoutPolicy();
        public bool _shouldFilter(IHierarchicalPointView pointView)
        {
            if (pointView is ISunburstPointView)
            {
                var v = pointView as ISunburstPointView;
                if (v._depth() > 1 && v._key() == null)
                {
                    return true;
                }
                if (_getLayoutVisualValue(v) <= 0)
                {
                    return true;
                }

                return false;
            }
            return true;

        }
        /// <summary>
        /// Returns 0 for views that are not sunburst views; sunburst views are sized by their raw
        /// data value.
        /// </summary>
        public double _getLayoutVisualValue(IHierarchicalPointView pointView)
        {
            if (pointView is ISunburstPointView)
            {
                var p = pointView as ISunburstPointView;
                return _getLayoutVisualValue(p);
            }
            return 0;
        }
        double _getLayoutVisualValue(ISunburstPointView p)
        {
            return p._getDataValue();
        }
        /// <summary>
        /// The plot view must be both hierarchical and sunburst; every other view gets null, which
        /// lets the collection move on to the next builder.
        /// </summary>
        public IHierarchicalPointViewLayoutPolicy _buildHierarchicalPointViewLayoutPolicy(IPlotView plotView)
        {
            if (plotView is  IHierarchicalPlotView)
            {
                if (plotView is ISunburstPlotView)
                {
                    return this;
                }
            }
            return null;

        }
        /// <summary>
        /// Answers to both the generic hierarchical layout policy name and the sunburst-specific
        /// name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == _HierarchicalPlotUtility.hierarchicalPointViewLayoutPolicy ||
                name == _HierarchicalPlotUtility.sunburstPointViewLayoutPolicy)
            {
                return this;
            }
            return null;
        }
    }
}
