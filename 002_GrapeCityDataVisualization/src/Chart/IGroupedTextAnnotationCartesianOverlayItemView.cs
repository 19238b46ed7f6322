
/*
 * Grouped text annotation item in a cartesian overlay: a shape annotation that also implements
 * IInnerAndOutterRotateRectLayouter and returns its _RectangleBoxTextSymbolAnnotation.
 * ICartesianOverlayItemView is listed directly among its bases beside the annotation chain.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGroupedTextAnnotationCartesianOverlayItemView :
        IShapeAnnotationCartesianOverlayItemView,
        IAnnotationCartesianOverlayItemView,
        IAnnotationOverlayItemView,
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
        ISupportConditionalFormattingRuleActionPropertyAccessor,
        ICartesianOverlayItemView,
        IInnerAndOutterRotateRectLayouter
    {
        _RectangleBoxTextSymbolAnnotation _rectangleBoxTextSymbolAnnotation();
    }
}
