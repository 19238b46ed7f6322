/*
 * Builds and tracks the annotation overlay for a Cartesian plot. _buildOverlayItemViews walks the
 * owning plot's Cartesian group views and wraps each one in an overlay group view. The item views
 * list is the set that useData initializes and that the bounds and box queries read. Both lists
 * are created empty in the constructor, so reads made before any build see empty lists rather than
 * null. Asking queryInterface for IBoxBounded returns a box-bounded wrapper over this view, and
 * its bounds come from _getBoundingRectangle.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _CartesianAnnotationOverlayView<TPlotView> : _BaseAnnotationOverlayView<TPlotView, IAnnotationOverlayDefinition, IAnnotationOverlayItemView>, IAnnotationCartesianOverlayView where TPlotView : class, ICartesianPlotView
    {
        /// <summary>
        /// The same list instance serves every item query, every useData pass and every bounds
        /// union for the life of the view.
        /// </summary>
        private readonly List<IAnnotationOverlayItemView> _annotationOverlayItemViews;
        /// <summary>
        /// Replaced as a whole on each _buildOverlayItemViews call, never appended to.
        /// </summary>
        private List<ICartesianOverlayGroupView> _overlayGroupViews;

        public _CartesianAnnotationOverlayView(TPlotView ownerView, IAnnotationOverlayDefinition definition) : base(ownerView, definition)
        {
            _annotationOverlayItemViews = new List<IAnnotationOverlayItemView>();
            _overlayGroupViews = new List<ICartesianOverlayGroupView>();
        }

        public override void useData()
        {
            // Each item is initialized before its conditional format rules run, so the rules work
            // on an initialized item.
            foreach (var overlay in _getAnnotationOverlayItemViews())
            {
                overlay.initialize();
                overlay._runConditionalFormatRules();
            }
        }

        public List<ICartesianOverlayGroupView> _getGroupViews()
        {
            return _overlayGroupViews.asArray();
        }

        public override List<IAnnotationOverlayItemView> _getAnnotationOverlayItemViews()
        {
            return _annotationOverlayItemViews;
        }

        public override void _buildOverlayItemViews()
        {
            // Rebuilding discards the previous group views and yields one group view per Cartesian
            // group the plot holds at that moment.
            _overlayGroupViews = _createCartesianOverlayGroupViews();
        }

        protected List<ICartesianOverlayGroupView> _createCartesianOverlayGroupViews()
        {
            var overlayGroupViews = new List<ICartesianOverlayGroupView>();
            // The traversal is given a null context, and the callback uses only the group view
            // argument.
            _owner._traverseCartesianGroupView<ITraverseContext>((cartesianGroupView, context) => {
                var groupView = _createOverlayGroupView(cartesianGroupView);
                if (groupView != null)
                {
                    overlayGroupViews.push(groupView);
                }
            }, null);

            return overlayGroupViews;
        }

        protected ICartesianOverlayGroupView _createOverlayGroupView(ICartesianGroupView cartesianGroupView)
        {
            return new _CartesianOverlayGroupView(this, cartesianGroupView);
        }

        public IRectangle _getBoundingRectangle()
        {
            var rects = new List<IRectangle>();
            foreach (var view in _getAnnotationOverlayItemViews())
            {
                // Hidden items and items that do not answer IBoxBounded add nothing to the union.
                if (view._isVisible())
                {
                    if (view.queryInterface("IBoxBounded") is IBoxBounded boxBounded)
                    {
                        rects.push(boxBounded._getBoundingRectangle());
                    }
                }
            }

            // With no contributing item the result is null, not an empty rectangle. Two visible
            // boxed items give the smallest rectangle that covers both.
            if (rects.Count > 0)
            {
                return _RectangleUtility._unionOfRectangles(rects.toArray());
            }

            return null;
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IBoxBounded")
            {
                return BoxBounded._pack(this);
            }

            return base.queryInterface(name);
        }

        public ICartesianPlotView _getCartesianPlotView()
        {
            // TPlotView is constrained to ICartesianPlotView, so this cast holds for any owner the
            // constructor accepted.
            return (ICartesianPlotView)_owner;
        }

        public IOverlayRangePolicy buildRangePolicy()
        {
            // A new range policy bound to this view is built on every call.
            return new _CartesianAnnotationOverlayRangePolicy(this);
        }
    }
}
