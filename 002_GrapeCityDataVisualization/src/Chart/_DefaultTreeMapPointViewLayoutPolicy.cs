/*
 * Default layout policy for treemap plots, which also serves as its own builder; the builder hands
 * back the shared instance only for treemap plot views. The policy decides which point views are
 * laid out and what value sizes them. A point view is filtered out when it is not a treemap view,
 * when it sits deeper than 1 with a null key, or when its data value is zero or negative.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultTreeMapPointViewLayoutPolicy : IHierarchicalPointViewLayoutPolicy, IHierarchicalPointViewLayoutPolicyBuilder, IQueryInterface
    {
        public static readonly _DefaultTreeMapPointViewLayoutPolicy _defaultPolicy = new _DefaultTreeMapPointViewLayoutPolicy();
        public bool _shouldFilter(IHierarchicalPointView pointView)
        {
            if (pointView is ITreeMapPointView)
            {
                var v = pointView as ITreeMapPointView;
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
        /// Returns 0 for views that are not treemap views; treemap views are sized by their raw
        /// data value.
        /// </summary>
        public double _getLayoutVisualValue(IHierarchicalPointView pointView)
        {
            if (pointView is ITreeMapPointView)
            {
                var p = pointView as ITreeMapPointView;
                return _getLayoutVisualValue(p);
            }
            return 0;
        }
        double _getLayoutVisualValue(ITreeMapPointView p)
        {
            return p._getDataValue();
        }
        /// <summary>
        /// The plot view must be both hierarchical and treemap; every other view gets null, which
        /// lets the collection try its next builder.
        /// </summary>
        public IHierarchicalPointViewLayoutPolicy _buildHierarchicalPointViewLayoutPolicy(IPlotView plotView)
        {
            if (plotView is  IHierarchicalPlotView)
            {
                if (plotView is ITreeMapPlotView)
                {
                    return this;
                }
            }
            return null;

        }
        /// <summary>
        /// Answers to both the generic hierarchical layout policy name and the treemap-specific
        /// name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == _HierarchicalPlotUtility.hierarchicalPointViewLayoutPolicy ||
                name == _HierarchicalPlotUtility.treemapPointViewLayoutPolicy)
            {
                return this;
            }
            return null;
        }
    }
}
