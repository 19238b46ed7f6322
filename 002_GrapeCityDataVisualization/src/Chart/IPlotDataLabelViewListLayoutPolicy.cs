/*
 * Policy that lays out a whole list of data label views in one call, using a render and a render
 * context.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotDataLabelViewListLayoutPolicy
    {
        void _layoutDataLabelViewList(IRender render, List<IDataLabelView> labels, IRenderContext context);
    }
}
