/*
 * Renders a whole list of data label views in one call.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataLabelsRender
    {
        void _render(IRender render, List<IDataLabelView> labels, IRenderContext context);
    }
}
