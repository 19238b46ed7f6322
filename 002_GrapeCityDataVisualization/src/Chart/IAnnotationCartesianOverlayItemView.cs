/*
 * Extends annotation and cartesian overlay item views with accessor methods returning lists of x
 * values and y values.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAnnotationCartesianOverlayItemView : IAnnotationOverlayItemView, ICartesianOverlayItemView
    {
        List<double> _xs();

        List<double> _ys();
    }
}
