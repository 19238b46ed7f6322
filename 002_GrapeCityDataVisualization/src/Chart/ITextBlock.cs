/*
 * Text block that is measured against a suggested size and builds text graphics shapes for a given
 * rectangle.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextBlock
    {
        /// <summary>
        /// 测量文字尺寸
        /// </summary>
        /// <param name="render"></param>
        /// <param name="suggestedSize"></param>
        /// <returns></returns>
        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);

        List<ITextGraphicsShape> _buildGraphicsShapes(IRectangle rectangle);
    }
}
