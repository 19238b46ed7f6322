/*
 * Abstract base for annotation overlays on a Cartesian plot. Building replaces the group list: it
 * walks the owner plot's Cartesian group views and wraps each one in an overlay group view.
 * useData initializes each annotation item view and then runs its conditional format rules, in
 * that order. The overlay's bounds are the union of the boxes of visible item views that answer
 * the "boundingRectangle" query. The overlay answers that same query itself, so it can be used in
 * bounds calculations just like its items.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart {
public abstract class _BaseAnnotationCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseAnnotationOverlayView<TOwnerView, TOption, TDefinition>, IAnnotationOverlayView, IOverlayView, IView, IQueryInterface, IPlotAdditionView, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView, IAnnotationCartesianOverlayView, ICartesianOverlayView, IBoxBounded, IOverlayRangeBuilder where TOwnerView : class, ICartesianPlotView where TOption : class, IAnnotationOverlayOption where TDefinition : class, IOverlayDefinition, IWithOption<TOption>
{
    /// <summary>
    /// Created empty here and only read by this class; _getAnnotationOverlayItemViews hands out
    /// this same list instance.
    /// </summary>
    private readonly List<IAnnotationOverlayItemView> _annotationOverlayItemViews;

    /// <summary>
    /// Starts empty, so group views requested before _buildOverlayItemViews runs give no groups.
    /// </summary>
    private List<ICartesianOverlayGroupView> _groupViews;

    public _BaseAnnotationCartesianOverlayView (TOwnerView ownerView, TDefinition definition) : base(ownerView, definition)
    {
    this._annotationOverlayItemViews = new List<IAnnotationOverlayItemView>();
    this._groupViews = new List<ICartesianOverlayGroupView>();
    }

    public override void useData() {
    foreach (var i in this._getAnnotationOverlayItemViews())
    {
        i.initialize();
        i._runConditionalFormatRules();
    }
    }

    public List<ICartesianOverlayGroupView> _getGroupViews() {
    return this._groupViews.asArray();
    }

    public override List<IAnnotationOverlayItemView> _getAnnotationOverlayItemViews() {
    return this._annotationOverlayItemViews;
    }

    public override void _buildOverlayItemViews() {
    // Replaces the whole list rather than adding to it, so repeated builds do not collect
    // duplicate groups.
    this._groupViews = this._createCartesianOverlayGroupViews();
    }

    protected List<ICartesianOverlayGroupView> _createCartesianOverlayGroupViews() {
    var groupViews = new List<ICartesianOverlayGroupView>();
    // The traversal context is ignored and null is passed as the traversal argument; groups are
    // kept in the order the owner visits them.
    _owner._traverseCartesianGroupView<ITraverseContext>((CartesianGroupView, traverseContext) => {
        {
            var overlayGroupView = this._createOverlayGroupView(CartesianGroupView);
            if (overlayGroupView != null)
            {
                groupViews.push(overlayGroupView);
            }
        }
    }
    , null);
    return groupViews;
    }

    protected ICartesianOverlayGroupView _createOverlayGroupView(ICartesianGroupView cartesianGroupView) {
    return new _CartesianOverlayGroupView(this, cartesianGroupView);
    }

    /// <summary>
    /// Hidden items and items without a bounding interface are skipped; if none is left (for
    /// example, every item is hidden), the result is null rather than an empty rectangle.
    /// </summary>
    public IRectangle _getBoundingRectangle() {
    var rectangles = new List<IRectangle>();
    foreach (var i in this._getAnnotationOverlayItemViews())
    {
        if (i._isVisible())
        {
            var boundingRectangle = i.queryInterface("boundingRectangle") as IBoxBounded;
            if (boundingRectangle != null)
            {
                rectangles.push(boundingRectangle._getBoundingRectangle());
            }
        }
    }
    if (rectangles.Count > 0)
    {
        return _RectangleUtility._unionOfRectangles(rectangles.toArray());
    }
    return null;
    }

    /// <summary>
    /// Only "boundingRectangle" is handled here; any other name goes to the base lookup.
    /// </summary>
    public override IQueryInterface queryInterface(string name) {
    if (name == "boundingRectangle")
    {
        return _BoxBounded._pack(this);
    }
    return base.queryInterface(name);
    }

    public ICartesianPlotView _getCartesianPlotView() {
    return (ICartesianPlotView)this._owner;
    }

    public IOverlayRangePolicy buildRangePolicy() {
    return new _CartesianAnnotationOverlayRangePolicy(this);
    }
}
}
