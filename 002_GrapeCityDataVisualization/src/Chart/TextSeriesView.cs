/*
 * Declares a Cartesian series view contract whose per-point views are text point views.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextCartesianSeriesView : ICartesianSeriesView, IWithPointViews<ITextCartesianPointView>
    {
    }
}
