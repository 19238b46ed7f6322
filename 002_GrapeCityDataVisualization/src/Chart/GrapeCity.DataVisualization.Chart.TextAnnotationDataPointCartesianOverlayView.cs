/*
 * An overlay view for text annotations attached to data points. For each point, the factory checks
 * whether the point already carries a text item with the same group name. If so, the new item is
 * grouped under that head; otherwise it is a plain text item. Created items are bound to their
 * point view, and a null point view yields no item. Layout covers only text annotation items.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    public class _TextAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseShapeAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, ITextGroupOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _TextAnnotationDataPointCartesianOverlayView(TOwnerView ownerView, TDefinition definition, List<IDataPointPointPathExpression> dataPointPointPathExpressions) : base(ownerView, definition, dataPointPointPathExpressions) { }
        /// <summary>
        /// A null result from the factory skips binding and is returned as null.
        /// </summary>
        protected override IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICartesianPointView pointView, ICartesianOverlayGroupView overlayGroupView) {
            var overlayItemView = _createTextAnnotationCartesianOverlayItemView(overlayGroupView, pointView);
            if (overlayItemView != null) {
                overlayItemView._bindPointView(pointView);
            }
            return overlayItemView;
        }

        /// <summary>
        /// The search covers only items already attached to this point, unlike the coordinate
        /// view's plot-wide traversal, and it returns the first item with that group name.
        /// </summary>
        ITextAnnotationCartesianOverlayItemView _findGroupHeadTextAnnotationView(ICartesianPointView cartesianPointView, string groupName) {
            foreach (var overlayItemView in cartesianPointView._overlayItemViews()) {
                if(overlayItemView is ITextAnnotationCartesianOverlayItemView) {
                    if ((overlayItemView as ITextAnnotationCartesianOverlayItemView)._groupName() == groupName) {
                        return overlayItemView as ITextAnnotationCartesianOverlayItemView;
                    }
                }
            }
            return null;
        }

        IShapeAnnotationCartesianOverlayItemView _createTextAnnotationCartesianOverlayItemView(ICartesianOverlayGroupView overlayGroupView,ICartesianPointView pointView) {
            // A null point view produces no item at all.
            if(pointView != null) {
                var groupName = _getOption().groupName;
                if(groupName != null) {
                    var headTextAnnotationOverlayView = _findGroupHeadTextAnnotationView(pointView, groupName);
                    if (headTextAnnotationOverlayView != null) {
                        return new _GroupedTextAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, _TextAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, pointView, headTextAnnotationOverlayView);
                    }
                }
                // Used both when no head exists and when the group name is null, in which case the
                // item carries a null group name.
                return new _TextAnnotationDataPointCartesianOverlayItemView<TOption, TDefinition, _TextAnnotationDataPointCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, pointView, groupName);
            }
            return null;
        }

        /// <summary>
        /// Non-text items in the list are skipped; the transform opened here is restored after the
        /// loop.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context) {
            render.beginTransform();
            foreach (var overlayItemView in _getAnnotationOverlayItemViews()) {
                if (overlayItemView is ITextAnnotationCartesianOverlayItemView) {
                    overlayItemView._layout(render, context);
                }
            }
            render.restoreTransform();
        }
    }
}
