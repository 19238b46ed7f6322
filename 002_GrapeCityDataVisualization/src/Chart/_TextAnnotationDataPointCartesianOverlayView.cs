/*
 * Creates and lays out text annotations attached to data points of a cartesian plot. For each
 * point view, _buildOverlayItemView makes either a plain text annotation item or, when the option
 * names a group and the point already carries a text annotation item of that group, a grouped item
 * wrapping the existing one. The new item is then bound to its point. Layout visits only the text
 * annotation items, inside a transform that is restored afterwards.
 */
namespace GrapeCity.DataVisualization.Chart {
public class _TextAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseShapeAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition> where TOwnerView : class, ICartesianPlotView where TOption : class, GrapeCity.DataVisualization.Options.ITextGroupOverlayOption where TDefinition : class, IOverlayDefinition, GrapeCity.DataVisualization.Options.IWithOption<TOption> {
    public _TextAnnotationDataPointCartesianOverlayView(TOwnerView ownerView, TDefinition definition, System.Collections.Generic.List<IDataPointPointPathExpression> dataPointPointPathExpressions) : base(ownerView, definition, dataPointPointPathExpressions) {
    }
    protected override IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICartesianPointView pointView, ICartesianOverlayGroupView overlayGroupView) {
        // A null point view yields no item, so nothing is bound.
        IShapeAnnotationCartesianOverlayItemView textAnnotationOverlayItemView = this._buildOverlayItemView(overlayGroupView, pointView);
        if( textAnnotationOverlayItemView != null) {
            textAnnotationOverlayItemView._bindPointView(pointView);
        }
        return textAnnotationOverlayItemView;
    }
    private ITextAnnotationCartesianOverlayItemView _findGroupedItemView(ICartesianPointView pointView, string groupName) {
        // Returns the first text annotation item on the point whose group name equals groupName,
        // or null when none matches.
        foreach( IOverlayItemView item in pointView._overlayItemViews()) {
            if( item is ITextAnnotationCartesianOverlayItemView) {
                if( (item as ITextAnnotationCartesianOverlayItemView)._groupName() == groupName) {
                    return (item as ITextAnnotationCartesianOverlayItemView);
                }
            }
        }
        return null;
    }
    private IShapeAnnotationCartesianOverlayItemView _buildOverlayItemView(ICartesianOverlayGroupView overlayGroupView, ICartesianPointView pointView) {
        if( pointView != null) {
            string groupName = _getOption().groupName;
            // A grouped item is made only when the point already holds a text annotation item of
            // this group; otherwise a plain item receives the group name, which may be null.
            if( groupName != null) {
                ITextAnnotationCartesianOverlayItemView groupedItemView = this._findGroupedItemView(pointView, groupName);
                if( groupedItemView != null) {
                    return new _GroupedTextAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, _TextAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, pointView, groupedItemView);
                }
            }
            return new _TextAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, _TextAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, pointView, groupName);
        }
        return null;
    }
    protected override void _layoutContent(IRender render, IRenderContext context) {
        // Item layout runs between beginTransform and restoreTransform, so the render transform is
        // restored after all text annotation items are laid out; other annotation item types are
        // skipped.
        render.beginTransform();
        foreach( IAnnotationOverlayItemView item in _getAnnotationOverlayItemViews()) {
            if( item is ITextAnnotationCartesianOverlayItemView) {
                item._layout(render, context);
            }
        }
        render.restoreTransform();
    }
}
}
