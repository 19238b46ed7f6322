/*
 * Lays out a list of data label views using a render and a render context.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotDataLabelViewListLayoutPolicy
    {
        void _layoutDataLabelViewList(IRender render, List<IDataLabelView> labels, IRenderContext context);
    }
}
