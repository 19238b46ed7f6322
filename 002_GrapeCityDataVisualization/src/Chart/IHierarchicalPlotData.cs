using GrapeCity.DataVisualization.Options;
using System.Util;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalPlotData : IPlotData, IQueryInterface
    {
        IHierarchicalPlotDefinition _getHierarchicalPlotDefinition();
        /// <summary>
        /// All data is reached from a single root point.
        /// </summary>
        IRootHierarchicalPointData _getRootPointData();
    }
}
