/*
 * Provides two stateless default layout policies, one for sunburst plots and one for tree map
 * plots. Each also serves as its own builder: when the plot view is of its kind, the builder
 * returns the shared instance itself. Once chosen, the policy's _shouldFilter decides which point
 * views stay out of the layout. _getLayoutVisualValue gives the size value of each point that
 * stays, taken from the point's data value. Both policies apply the same rules, each checked
 * against its own point view type, and queryInterface lets either be found by its builder name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    #region _DefaultSunburstPointViewLayoutPolicy
    public class _DefaultSunburstPointViewLayoutPolicy : IHierarchicalPointViewLayoutPolicy, IHierarchicalPointViewLayoutPolicyBuilder, IQueryInterface
    {
        #region public
        /// <summary>
        /// A point view is filtered when it is not a sunburst point, or when it sits below depth 1
        /// with a null key, or when its data value is zero or negative. For example, depth 2 with a
        /// null key is dropped. Depth 1 with a null key and value 3 is kept. Any point with value
        /// -1 is dropped.
        /// </summary>
        public bool _shouldFilter(IHierarchicalPointView pointView)
        {
            if (pointView is ISunburstPointView)
            {
                var p = pointView as ISunburstPointView;
                if (p._depth() > 1)
                {
                    if (p._key() == null)
                    {
                        return true;
                    }
                }
                if (_getValue(p) <= 0)
                {
                    return true;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Points of other kinds get 0, which is the same value at which _shouldFilter drops a
        /// point.
        /// </summary>
        public double _getLayoutVisualValue(IHierarchicalPointView pointView)
        {
            if (pointView is ISunburstPointView)
            {
                var p = pointView as ISunburstPointView;
                return _getValue(p);
            }
            return 0;
        }
        #endregion
        #region private
        double _getValue(ISunburstPointView sp)
        {
            return sp._getDataValue();
        }
        #endregion
        #region IHierarchicalPointViewLayoutPolicyBuilder
        /// <summary>
        /// Returning this makes one instance act as both builder and policy. Null tells the
        /// collection to try the next builder.
        /// </summary>
        public IHierarchicalPointViewLayoutPolicy _buildHierarchicalPointViewLayoutPolicy(IPlotView plotView)
        {
            if (plotView is IHierarchicalPlotView)
            {
                if (plotView is ISunburstPlotView)
                {
                    return this;
                }
            }
            return null;
        }
        #endregion
        #region IQueryInterface
        /// <summary>
        /// Both spellings of the builder name, with and without the leading I, return this. Any
        /// other name, including the policy interface's name, returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "IHierarchicalPointViewLayoutPolicyBuilder" || name == "HierarchicalPointViewLayoutPolicyBuilder")
            {
                return this;
            }
            return null;
        }
        #endregion
        #region static
        /// <summary>
        /// This is the single instance placed in the built-in builder collection.
        /// </summary>
        public static readonly _DefaultSunburstPointViewLayoutPolicy _defaultPolicy = new _DefaultSunburstPointViewLayoutPolicy();
        #endregion
    }
    #endregion
    #region _DefaultTreeMapPointViewLayoutPolicy
    public class _DefaultTreeMapPointViewLayoutPolicy : IHierarchicalPointViewLayoutPolicy, IHierarchicalPointViewLayoutPolicyBuilder, IQueryInterface
    {
        #region public
        /// <summary>
        /// The key and depth checks are nested in the opposite order from the sunburst policy, but
        /// the outcome is the same. A null key deeper than depth 1, or a value of 0 or less,
        /// filters the point, as does a point of another kind.
        /// </summary>
        public bool _shouldFilter(IHierarchicalPointView pointView)
        {
            if (pointView is ITreeMapPointView)
            {
                var p = pointView as ITreeMapPointView;
                if (p._key() == null)
                {
                    if (p._depth() > 1)
                    {
                        return true;
                    }
                }
                if (_getValue(p) <= 0)
                {
                    return true;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Non-tree-map points yield 0.
        /// </summary>
        public double _getLayoutVisualValue(IHierarchicalPointView pointView)
        {
            if (pointView is ITreeMapPointView)
            {
                var p = pointView as ITreeMapPointView;
                return _getValue(p);
            }
            return 0;
        }
        #endregion
        #region private
        double _getValue(ITreeMapPointView tp)
        {
            return tp._getDataValue();
        }
        #endregion
        #region IHierarchicalPointViewLayoutPolicyBuilder
        /// <summary>
        /// Only tree map plot views get this policy. Any other view gets null, so the collection
        /// moves on.
        /// </summary>
        public IHierarchicalPointViewLayoutPolicy _buildHierarchicalPointViewLayoutPolicy(IPlotView plotView)
        {
            if (plotView is IHierarchicalPlotView)
            {
                if (plotView is ITreeMapPlotView)
                {
                    return this;
                }
            }
            return null;
        }
        #endregion
        #region IQueryInterface
        public IQueryInterface queryInterface(string name)
        {
            if (name == "IHierarchicalPointViewLayoutPolicyBuilder" || name == "HierarchicalPointViewLayoutPolicyBuilder")
            {
                return this;
            }
            return null;
        }
        #endregion
        #region static
        public static readonly _DefaultTreeMapPointViewLayoutPolicy _defaultPolicy = new _DefaultTreeMapPointViewLayoutPolicy();
        #endregion
    }
    #endregion
}
