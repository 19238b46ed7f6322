/*
 * Legend item for one node of an itemized hierarchical legend, identified by a key path. Its data
 * point key joins the path segments with no separator. Its related point views take each
 * hierarchical point view from the base lookup and expand it into that view plus all its
 * descendants.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemizedHierarchicalPointLegendItemDataModel : _BaseDataPointLegendItemDataModel
    {
        private List<string> _pathItems;
        public List<string> _path
        {
            get => _pathItems;
            private set { _pathItems = value; }
        }
        public _ItemizedHierarchicalPointLegendItemDataModel(_HierarchicalDataPointItemizedLegendDataModel legend, string key, string title, List<string> path, IStringFormatting stringFormatting) : base(legend, title, stringFormatting)
        {
            _path = path.slice();
        }
        public override DataValueType _dataPointKey()
        {
            return _generateKey(_path);
        }
        /// <summary>
        /// Segments are concatenated directly, so path ["A", "B"] gives "AB", and an empty path
        /// gives an empty key.
        /// </summary>
        public static DataValueType _generateKey(List<string> path)
        {
            return path.join("");
        }
        /// <summary>
        /// Calls back on the node before recursing into its children, which gives a depth-first,
        /// pre-order visit; context is passed unchanged to every call.
        /// </summary>
        void _traverseOnHierarchicalPointView<TContext>(IHierarchicalPointView pointView, ITraverseCallbackWithContext<IHierarchicalPointView, TContext> callback, TContext context)
        {
            callback(pointView, context);
            foreach (var child in pointView._children)
            {
                _traverseOnHierarchicalPointView(child, callback, context);
            }
        }
        /// <summary>
        /// Point views from the base that are not hierarchical are dropped. The null context is
        /// only forwarded to the callback, which ignores it and collects each visited view.
        /// </summary>
        public override List<IPointView> _getRelatedPointViews()
        {
            var pointViews = base._getRelatedPointViews();
            var results = new List<IPointView>();
            foreach (var pointView in pointViews)
            {
                if (pointView is IHierarchicalPointView)
                {
                    var hierarchicalPointView = pointView as IHierarchicalPointView;
                    _traverseOnHierarchicalPointView<ITraverseContext>(hierarchicalPointView, (v, ctx) => results.push(v), null);
                }
            }
            return results;
        }
    }
}
