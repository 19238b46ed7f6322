/*
 * Builds the plus and minus error-bar shapes for points on rectangular x-y plots. _createContent
 * makes one shape for each non-NaN side, passing the minus amount negated. _buildPrototype then
 * picks the X or Y axis according to the overlay's _isYRelated and measures the bar as the scaled
 * distance between the join value and the join plus the offset. The direction and orientation go
 * into the prototype, with the length stored as a magnitude. Two rectangular attachment agents
 * place the shapes against the point view.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ErrorBarXyCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseErrorBarCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, IErrorBarCartesianOverlayItemView, ICartesianOverlayItemView, IOverlayItemView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IErrorBarXyCartesianOverlayItemView where TOption : class, GrapeCity.DataVisualization.Options.IErrorBarOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IErrorBarCartesianOverlayView, IWithDefinition<TDefinition>, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {
        public _ErrorBarXyCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, IVariabilityCalculator variabilityCalculator, IVariability varibility, ICartesianPointView pointView) : base(overlayView, overlayGroupView, variabilityCalculator, varibility, pointView)
        {
        }
        protected override _AttachmentAgentManager _getAttachmentAgentManagerByView(ICartesianPointView pointView)
        {
            // The replace-join agent is listed before the plain rectangular agent.
            return new GrapeCity.DataVisualization.Chart._AttachmentAgentManager(new _AttachmentAgent[] { new GrapeCity.DataVisualization.Chart._RectangularReplaceJoinErrorBarPointAttachmentAgent(pointView, this), new GrapeCity.DataVisualization.Chart._RectangularErrorBarPointAttachmentAgent(pointView, this) });
        }
        public IAxisView _getAxisBy(bool isYRelated)
        {
            IAxisView axisView;
            ICartesianGroupView groupView = this._overlayGroupView._getCartesianGroupView();
            if (isYRelated)
            {
                // Y-related bars are measured on the group's Y axis, and all others on its X axis.
                axisView = groupView._yAxisView();
            }
            else
            {
                axisView = groupView._xAxisView();
            }
            return axisView;
        }
        protected override void _createContent()
        {
            if (!Functions.isNaN(this._varibility().plus))
            {
                this._plusAnnotation._setContent(this._buildPrototype(this._varibility().plus));
            }
            if (!Functions.isNaN(this._varibility().minus))
            {
                // Negated so that _buildPrototype gets a signed offset below the join.
                this._minusAnnotation._setContent(this._buildPrototype(-this._varibility().minus));
            }
        }
        private IShapePrototype _buildPrototype(double variability)
        {
            bool endCap = this._getOption().endCap;
            bool isYRelated = this._errorBarOverlayView()._isYRelated();
            IAxisView axis = this._getAxisBy(isYRelated);
            double? join = this._varibility().join;
            var errorBarPrototype = new GrapeCity.DataVisualization.Chart._RectangularErrorBarPrototype(isYRelated, variability >= 0, endCap);
            var start = axis._scaleModel._value(join);
            // A null join is taken as 0 here, so the end point is still scaled.
            var end = axis._scaleModel._value(new double?(_Utility._toNonNullNumber(join, 0) + variability));
            // Traced example: a scale that maps join 20 to 100 and join minus 4 (16) to 80 gives a
            // len of -20. Any scaled value that comes back null counts as 0.
            double len = _Utility._toNonNullNumber(end, 0) - _Utility._toNonNullNumber(start, 0);
            // The length is stored as a magnitude, so -20 becomes 20; the false direction flag in
            // the constructor records which side the bar is on.
            errorBarPrototype.barLen = Math.abs(new double?(len));
            return errorBarPrototype;
        }
    }
}
