/*
 * Cartesian overlay view for error bars that returns its error bar groups, reports whether it is
 * Y-related and vertical, and gives an annotation style.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IErrorBarCartesianOverlayView : ICartesianOverlayView, IOverlayView, IView, IQueryInterface, IPlotAdditionView, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView
    {
        bool _isYRelated();
        List<IErrorBarGroup> _groups();
        bool _isVertical();
        IStyle _annotationStyle();
    }
}
