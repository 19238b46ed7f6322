/*
 * Error bar item view in a cartesian overlay, tied to an error bar overlay view and a cartesian
 * point view. It has a variability calculator, a settable filtered flag and a current variability,
 * with methods to bind the point view and to update data from a new variability.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IErrorBarCartesianOverlayItemView :
        ICartesianOverlayItemView,
        IOverlayItemView,
        IView,
        IQueryInterface,
        IModelView,
        IViewWithHitTest,
        IViewModel,
        IModel,
        IHoverView,
        IIdentityView,
        ISupportConditionalFormattingRuleView,
        ISupportConditionalFormattingRuleActionPropertyAccessor
    {
        IVariabilityCalculator _variabilityCalculator { get; }
        IErrorBarCartesianOverlayView _errorBarOverlayView();

        bool _filtered { get; set; }
        ICartesianPointView _pointView();
        bool _attached();
        IVariability _varibility();
        void _bindPointView();
        void _updateData(IVariability varibility);
    }
}
