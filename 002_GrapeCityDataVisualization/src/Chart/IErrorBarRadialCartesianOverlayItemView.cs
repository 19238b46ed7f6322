
/*
 * Error bar item view that adds _plus and _minus shape prototypes to the base error bar item view;
 * its long base list repeats interfaces IErrorBarCartesianOverlayItemView already inherits.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IErrorBarRadialCartesianOverlayItemView :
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
        IShapePrototype _plus();
        IShapePrototype _minus();
    }
}
