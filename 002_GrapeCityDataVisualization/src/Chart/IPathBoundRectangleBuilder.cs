/*
 * Builds a path's bounding rectangle, either directly or with a list of matrices taken into
 * account.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPathBoundRectangleBuilder
    {
        IRectangle _buildPathBoundRectangle(IPath path);
        IRectangle _buildPathBoundRectangleByMatrix(IPath path, List<IMatrix> matrixList);
    }
}
