/*
 * Cartesian encodings: one category encoding, two optional detail encodings for mirror and for
 * cluster or stack display, and the value encodings.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianEncodingsDefinition : IEncodingsDefinition
    {
        ICartesianHierarchicalCategoryEncodingDefinition _getCartesianCategoryEncodingDefinition();
        /// <summary>
        /// 镜像明细编码，用于矩柱图和瀑布图的作为对比的场合
        /// </summary>
        ISingleFieldDetailEncodingDefinition _getMirrorDetailEncodingDefinition();
        /// <summary>
        /// 组合明细编码，用于簇状柱形图、堆积柱形图进行折线图、面积图显示的场合
        /// </summary>
        ISingleFieldDetailEncodingDefinition _getClusterOrStackDetailEncodingDefinition();
        /// <summary>
        /// Returned read-only, so callers get no add or remove through this list.
        /// </summary>
        IReadOnlyList<IValueEncodingDefinition> _getValueEncodingDefinitions();
    }
}
