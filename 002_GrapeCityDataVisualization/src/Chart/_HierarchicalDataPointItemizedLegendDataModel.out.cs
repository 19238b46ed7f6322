// Copies kept out of the build, moved unchanged from _HierarchicalDataPointItemizedLegendDataModel.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _ItemizedHierarchicalPointLegendItemDataModel : _BaseDataPointLegendItemDataModel
    {
        /// <summary>
        /// Holds the node path that identifies this legend item; it is stored through
        /// ArrayExtension.slice.
        /// </summary>
        public List<string> _path { get; private set; }
        public _ItemizedHierarchicalPointLegendItemDataModel(_HierarchicalDataPointItemizedLegendDataModel legend, string key, string title, List<string> path, IStringFormatting stringFormatting) : base(legend, title, stringFormatting)
        {
            _path = ArrayExtension.slice(path);
        }
        /// <summary>
        /// The key is the path segments joined with an empty separator, so ["A","B"] gives "AB".
        /// Any two paths whose segments concatenate to the same text share a key.
        /// </summary>
        public override DataValueType _dataPointKey()
        {
            return _generateKey(_path);
        }
        #endregion
        public static DataValueType _generateKey(List<string> path)
        {
            return (DataValueType)ArrayExtension.join(path, "");
        }
        #region private
        /// <summary>
        /// Keeps only the hierarchical point views from the base list and adds each node that the
        /// traversal callback visits under them. Non-hierarchical views are left out, so the result
        /// is empty when none are hierarchical.
        /// </summary>
        override public List<IPointView> _getRelatedPointViews()
        {
            var list = base._getRelatedPointViews();
            var result = new List<IPointView>();
            foreach (var x in list)
            {
                if (x is IHierarchicalPointView)
                {
                    var y = x as IHierarchicalPointView;
                    _traverseTreeNode<ITraverseContext>(y, (a, b) =>
                   {
                       ArrayExtension.push<IPointView>(result, a);
                   }, null);
                }
            }
            return result;
        }
        #endregion
    }
}
