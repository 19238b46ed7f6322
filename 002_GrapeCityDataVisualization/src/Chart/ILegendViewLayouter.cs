/*
 * Arranges a list of legend rectangles either horizontally or vertically.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    
    public interface ILegendViewLayouter
    {
        void layoutHorizontal(List<_LegendRect> legends);
        
        void layoutVertical(List<_LegendRect> legends);
    }
}
