/*
 * Error bar item view that fetches an axis view chosen by the isYRelated flag; its base list
 * restates interfaces IErrorBarCartesianOverlayItemView already inherits.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IErrorBarXyCartesianOverlayItemView :
        IErrorBarCartesianOverlayItemView,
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
        IAxisView _getAxisBy(bool isYRelated);
    }
}
