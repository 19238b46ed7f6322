/*
 * Owns the bar line overlay of a bar plot. It adds one _BarLineCartesianOverlayItemView per group
 * view and supplies the stroke style those items draw with, built lazily from a gray default
 * stroke with the option's style settings applied on top.
 */
namespace GrapeCity.DataVisualization.Chart {
public class _BarLineCartesianOverlayView<TOwnerView, TOption, TDefinition> : _BaseCartesianOverlayView<TOwnerView, TOption, TDefinition>, ICartesianOverlayView, IOverlayView, IView, IQueryInterface, IPlotAdditionView, IModelView, IViewWithHitTest, IViewModel, IModel, IIdentityView, IBarLineCartesianOverlayView where TOwnerView : class, IBarCartesianPlotView where TOption : class, GrapeCity.DataVisualization.Options.IBarLineOverlayOption where TDefinition : class, IOverlayDefinition, GrapeCity.DataVisualization.Options.IWithOption<TOption> {
    private IStyle _barLineStyle;
    public _BarLineCartesianOverlayView(TOwnerView ownerView, TDefinition definition) : base(ownerView, definition) {
    }
    protected override IStyle _createDefaultStyle() {
        // Gray stroke of width 1; _buildBarLineStyle clones it before applying options, so the
        // default itself stays unchanged.
        return _StyleUtility._buildStrokeStyle(null, "#A9A9A9", 1, null, null);
    }
    protected void _createOverlayItemView(ICartesianOverlayGroupView overlayGroupView) {
        _BarLineCartesianOverlayItemView<TOption, TDefinition, _BarLineCartesianOverlayView<TOwnerView, TOption, TDefinition>> itemView = new _BarLineCartesianOverlayItemView<TOption, TDefinition, _BarLineCartesianOverlayView<TOwnerView, TOption, TDefinition>>(this, overlayGroupView);
        GrapeCity.DataVisualization.TypeScript.ArrayExtension.push<ICartesianOverlayItemView>(_itemViews(), new ICartesianOverlayItemView[] { itemView });
    }
    public override void _buildOverlayItemViews() {
        // Base item views are built first, then one bar line item view is appended for each group
        // view.
        base._buildOverlayItemViews();
        foreach( ICartesianOverlayGroupView groupView in _getGroupViews()) {
            _createOverlayItemView(groupView);
        }
    }
    public override void useData() {
    }
    private IStyle _buildBarLineStyle() {
        IStyle style1 = _StyleCloneMaker._styleCloneMaker._cloneOf(_getDefaultStyle());
        _OptionUtility._applyLineStyleFromStyleOption(style1, _getOption().style);
        return style1;
    }
    public IStyle _getBarLineStyle() {
        // Built on the first call; later calls return the same instance.
        if( this._barLineStyle == null) {
            this._barLineStyle = this._buildBarLineStyle();
        }
        return this._barLineStyle;
    }
}
}
