/*
 * Generic tree node that gives its children list and its parent.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITreeNode<T>
    {
        List<T> _getChildren();
        T _getParent();
    }
}
