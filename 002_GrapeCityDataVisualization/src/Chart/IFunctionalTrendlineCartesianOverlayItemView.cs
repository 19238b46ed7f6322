
/*
 * Trendline cartesian item view that also returns an expressions label view; all other members
 * come from ITrendlineCartesianOverlayItemView and the listed base interfaces.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IFunctionalTrendlineCartesianOverlayItemView :
        ITrendlineCartesianOverlayItemView,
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
        IExpressionsLabelView _getExpressionsLabelView();
    }
}
