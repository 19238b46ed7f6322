/*
 * An overlay view for text annotations anchored to a coordinate value, with optional grouping by
 * name. Creating an item first searches the whole plot for an existing text item whose overlay has
 * the same group name and an equal coordinate. If one is found, the new item is a grouped item
 * tied to that head; otherwise it is a plain text item carrying the group name. Each created item
 * is then bound to its coordinate value. _OverlayItemTraverseContext carries the found item and a
 * cancel flag out of the traversal callback.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;
namespace GrapeCity.DataVisualization.Chart {
    public class _TextAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseShapeAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>, IAnnotationCartesianOverlayView, ITextAnnotationCoordinateValueCartesianOverlayView
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, ITextGroupOverlayOption
        where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
    {
        public _TextAnnotationCoordinateValueCartesianOverlayView(TOwnerView ownerView, TDefinition definition, ICoordinateValueExpression coordinateValueExpression) : base(ownerView, definition, coordinateValueExpression) { }
        public string _getGroupName() {
            return _getOption().groupName;
        }
        /// <summary>
        /// Binding happens after construction, so the head search sees only items created before
        /// this one.
        /// </summary>
        protected override IShapeAnnotationCartesianOverlayItemView _createOverlayItemView(ICoordinateValue coordinateValue, ICartesianOverlayGroupView overlayGroupView) {
            var overlayItemView = _createTextAnnotationCoordinateValueCartesianOverlayItemView(overlayGroupView, coordinateValue);
            if (overlayItemView != null) {
                overlayItemView._bindCoordinateValue(coordinateValue);
            }
            return overlayItemView;
        }
        /// <summary>
        /// Returns the first matching item in traversal order, or null. Items already built by this
        /// same overlay can match too, since it also meets the type and group checks.
        /// </summary>
        private ITextAnnotationCartesianOverlayItemView _findGroupHeadTextAnnotationView(IPlotView plot, ICoordinateValue coordinateValue,string groupName) {
            var traverseContext = new _OverlayItemTraverseContext<ITextAnnotationCartesianOverlayItemView>();
            plot._traverseOverlayView<_OverlayItemTraverseContext<ITextAnnotationCartesianOverlayItemView>>((overlayView, context) => {
                if (overlayView is IAnnotationOverlayView && overlayView is IAnnotationCartesianOverlayView && overlayView is ITextAnnotationCoordinateValueCartesianOverlayView) {
                    var textAnnotationOverlayView = overlayView as ITextAnnotationCoordinateValueCartesianOverlayView;
                    // Plain string equality; a null name never arrives here because the caller
                    // only searches when the group name is not null.
                    if (textAnnotationOverlayView._getGroupName() == groupName) {
                        foreach (var overlayItemView in textAnnotationOverlayView._getAnnotationOverlayItemViews()) {
                            if (overlayItemView is ITextAnnotationCartesianOverlayItemView) {
                                // Coordinates are matched through the shared comparer, not by
                                // reference, so separately parsed equal values still group.
                                if (_CoordinateValueEqualityComparer._coordinateValueEqualityComparer._equalsWith(coordinateValue, (overlayItemView as ITextAnnotationCartesianOverlayItemView)._coordinateValue())) {
                                    // The return only leaves the callback for this overlay view;
                                    // the _cancel flag is what signals the traversal to stop.
                                    context._cancel = true;
                                    context._foundOverlayItemView = overlayItemView as ITextAnnotationCartesianOverlayItemView;
                                    return;
                                }
                            }
                        }
                    }
                }
            }, traverseContext);
            return traverseContext._foundOverlayItemView;
        }

        private IShapeAnnotationCartesianOverlayItemView _createTextAnnotationCoordinateValueCartesianOverlayItemView(ICartesianOverlayGroupView overlayGroupView, ICoordinateValue coordinateValue) {
            var groupName = _getOption().groupName;
            // With no group name, the item is always plain and carries a null group name.
            if(groupName != null) {
                var headTextAnnotationOverlayView = _findGroupHeadTextAnnotationView(_getCartesianPlotView(), coordinateValue, groupName);
                if(headTextAnnotationOverlayView != null) {
                    // E.g. two overlays both named "g" at equal coordinates: the first finds no
                    // head and becomes a plain item, and the second becomes a grouped item under
                    // it.
                    return new _GroupedTextAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, _TextAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, headTextAnnotationOverlayView);
                }
            }
            return new _TextAnnotationCoordinateValueCartesianOverlayItemView<TOption, TDefinition, _TextAnnotationCoordinateValueCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView, groupName);
        }

        /// <summary>
        /// Only items that are text annotation items are laid out, between one beginTransform and
        /// its matching restoreTransform.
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

    /// <summary>
    /// Traversal state for the group head search; it holds the first match and inherits the cancel
    /// flag.
    /// </summary>
    internal class _OverlayItemTraverseContext<T> : _TraverseContext, ITraverseContext
        where T : class, IOverlayItemView
    {
        public T _foundOverlayItemView { get; set; }

        public _OverlayItemTraverseContext() {
            // Stays null when the traversal finds no match.
            _foundOverlayItemView = default(T);
        }
    }
}
