/*
 * Pie data label view with settable line points, a link to its radial bar point view, and refresh,
 * size and rectangle access.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRoundLayoutDataLabelForPieView : IDataLabelView, IOverlapLabelView, ILabelView, IView, IQueryInterface,  IViewModel
    {
        List<IPoint> linePoints { get; set; }
        IBarRadialCartesianPointView _radialBarPointView();
        void _refresh(IRender render);
        ISize _getSize();
        IRectangle _getRectangle();
    }
}
