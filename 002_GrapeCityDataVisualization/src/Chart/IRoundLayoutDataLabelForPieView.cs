/*
 * Data label for a pie view that keeps a settable list of line points, links to its radial bar
 * point view, can refresh itself with a render, and reports its size and rectangle.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Utils;
using GrapeCity.DataVisualization.Infra.FlatJson;
using GrapeCity.DataVisualization.TypeInference;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRoundLayoutDataLabelForPieView:IDataLabelView
    {
        List<IPoint> linePoints { get; set; }

        IBarRadialCartesianPointView _radialBarPointView();

        void _refresh(IRender render);

        ISize _getSize();

        IRectangle _getRectangle();
    }
}
