/*
 * Builds and manages annotation overlays on a cartesian plot. _buildOverlayItemViews walks the
 * owner's cartesian groups and creates one overlay group view per group. Derived classes then add
 * item views to the shared list returned by _getAnnotationOverlayItemViews, and useData prepares
 * those items. The view reports its bounds as the union of its visible boxed items, answers the
 * IBoxBounded query for itself, and supplies a range policy built over itself.
 */
using GrapeCity.DataVisualization.Chart.DataModel;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition>
        : _BaseAnnotationOverlayView<TOwnerView, TOption, TDefinition>,
        IAnnotationCartesianOverlayView, ICartesianOverlayView, IBoxBounded, IOverlayRangeBuilder
        where TOwnerView : class, ICartesianPlotView
        where TOption : class, GrapeCity.DataVisualization.Options.IAnnotationOverlayOption
        where TDefinition : class, IOverlayDefinition, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {
        /// <summary>
        /// Filled by derived classes; _getAnnotationOverlayItemViews returns this list itself, so
        /// callers push into it directly.
        /// </summary>
        private readonly System.Collections.Generic.List<IAnnotationOverlayItemView> _annotationOverlayItemViews = new System.Collections.Generic.List<IAnnotationOverlayItemView>();
        /// <summary>
        /// Replaced as a whole on each _buildOverlayItemViews call, so group views from an earlier
        /// build are dropped.
        /// </summary>
        private System.Collections.Generic.List<ICartesianOverlayGroupView> _groupViews = new System.Collections.Generic.List<ICartesianOverlayGroupView>();

        public _BaseAnnotationCartesianOverlayView(TOwnerView ownerView, TDefinition definition) : base(ownerView, definition) { }

        public override void useData()
        {
            // For every item, initialization comes before its conditional format rules are run.
            foreach (var itemView in this._getAnnotationOverlayItemViews())
            {
                itemView.initialize();
                itemView._runConditionalFormatRules();
            }
        }
        public System.Collections.Generic.List<ICartesianOverlayGroupView> _getGroupViews()
        {
            return this._groupViews.asArray();
        }

        public override System.Collections.Generic.List<IAnnotationOverlayItemView> _getAnnotationOverlayItemViews()
        {
            return this._annotationOverlayItemViews;
        }

        public override void _buildOverlayItemViews()
        {
            this._groupViews = this._createCartesianOverlayGroupViews();
        }

        protected System.Collections.Generic.List<ICartesianOverlayGroupView> _createCartesianOverlayGroupViews()
        {
            var groupViews = new System.Collections.Generic.List<ICartesianOverlayGroupView>();
            // The context argument is null, so the callback relies only on the group view it is
            // handed; one overlay group view is collected per traversed cartesian group.
            this._owner._traverseCartesianGroupView<ITraverseContext>(
                (cartesianGroupView, ctx) =>
                {
                    var groupView = this._createOverlayGroupView(cartesianGroupView);
                    if (groupView != null)
                    {
                        groupViews.push(groupView);
                    }
                },
                null);
            return groupViews;
        }

        protected ICartesianOverlayGroupView _createOverlayGroupView(ICartesianGroupView cartesianGroupView)
        {
            return new _CartesianOverlayGroupView(this, cartesianGroupView);
        }

        public IRectangle _getBoundingRectangle()
        {
            var rects = new System.Collections.Generic.List<IRectangle>();
            // Hidden items and items that do not answer the IBoxBounded query add nothing; for
            // example, two visible boxed items give the union of their two rectangles.
            foreach (var itemView in this._getAnnotationOverlayItemViews())
            {
                if (itemView._isVisible())
                {
                    var boundedView = itemView.queryInterface("IBoxBounded") as IBoxBounded;
                    if (boundedView != null)
                    {
                        rects.push(boundedView._getBoundingRectangle());
                    }
                }
            }
            // Returns null rather than an empty rectangle when no item contributed.
            return rects.Count > 0 ? _RectangleUtility._unionOfRectangles(rects.toArray()) : null;
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IBoxBounded")
            {
                // The boxed-bounds query is answered with this view packed by _BoxBounded; any
                // other name falls through to the base class.
                return _BoxBounded._pack(this);
            }
            return base.queryInterface(name);
        }

        public ICartesianPlotView _getCartesianPlotView()
        {
            return (ICartesianPlotView)this._owner;
        }

        public IOverlayRangePolicy buildRangePolicy()
        {
            return new _CartesianAnnotationOverlayRangePolicy(this);
        }
    }
}
