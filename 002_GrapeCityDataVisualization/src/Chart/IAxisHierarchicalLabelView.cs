/*
 * Declares an axis label view that is also a tree node. It carries a DataValueType key list and
 * can be given a parent of the same type.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisHierarchicalLabelView : IAxisLabelView, ITreeNode<IAxisHierarchicalLabelView>
    {
        List<DataValueType> _keys { get; }

        void _setParent(IAxisHierarchicalLabelView parent);
    }
}
