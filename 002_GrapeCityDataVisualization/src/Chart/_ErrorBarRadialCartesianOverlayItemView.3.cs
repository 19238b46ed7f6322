/*
 * Builds the plus and minus error-bar shapes for points on radial plots such as pie and donut
 * charts. _createContent makes one shape for each non-NaN side, and the minus amount is negated so
 * both sides go through _buildPrototype as signed offsets from the join value. When the bar
 * follows the vertical radial axis, the shape is an arc whose sweep is the scaled distance.
 * Otherwise it is a radial line whose length is that distance's absolute value. Donut and pie
 * attachment agents place the shapes against the point view.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ErrorBarRadialCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseErrorBarCartesianOverlayItemView<TOption, TDefinition, TOwnerView>, IErrorBarCartesianOverlayItemView, ICartesianOverlayItemView, IOverlayItemView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportConditionalFormattingRuleActionPropertyAccessor, IErrorBarRadialCartesianOverlayItemView where TOption : class, GrapeCity.DataVisualization.Options.IErrorBarOption where TDefinition : class, IOverlayDefinition where TOwnerView : class, IErrorBarCartesianOverlayView, IWithDefinition<TDefinition>, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {
        public _ErrorBarRadialCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView, IVariabilityCalculator variabilityCalculator, IVariability varibility, ICartesianPointView pointView) : base(overlayView, overlayGroupView, variabilityCalculator, varibility, pointView)
        {
        }
        public IShapePrototype _plus()
        {
            // Returns null when the annotation has not been created.
            if ((this._plusAnnotation != null))
            {
                return this._plusAnnotation._getContent();
            }
            return null;
        }
        public IShapePrototype _minus()
        {
            if ((this._minusAnnotation != null))
            {
                return this._minusAnnotation._getContent();
            }
            return null;
        }
        protected override _AttachmentAgentManager _getAttachmentAgentManagerByView(ICartesianPointView pointView)
        {
            // Two agents are supplied, one for donut point views and one for pie point views.
            return new GrapeCity.DataVisualization.Chart._AttachmentAgentManager(new _AttachmentAgent[] { new GrapeCity.DataVisualization.Chart._DonutErrorBarPointAttachmentAgent(pointView, this), new GrapeCity.DataVisualization.Chart._PieErrorBarPointAttachmentAgent(pointView, this) });
        }
        private IRadialAxisView _verticalRadialAxis()
        {
            // Uses an as-cast, so a non-radial axis view gives null. _buildPrototype dereferences
            // the result directly, which means the group's axes must be radial.
            return (this._overlayGroupView._getCartesianGroupView()._verticalAxisView()) as IRadialAxisView;
        }
        private IRadialAxisView _horizontalRadialAxis()
        {
            return (this._overlayGroupView._getCartesianGroupView()._horizontalAxisView()) as IRadialAxisView;
        }
        protected override void _createContent()
        {
            if (!Functions.isNaN(this._varibility().plus))
            {
                this._plusAnnotation._setContent(this._buildPrototype(this._varibility().plus));
            }
            if (!Functions.isNaN(this._varibility().minus))
            {
                // Negated so that _buildPrototype gets a negative offset, for example minus 3
                // becomes -3.
                this._minusAnnotation._setContent(this._buildPrototype(-this._varibility().minus));
            }
        }
        private IShapePrototype _buildPrototype(double variability)
        {
            bool yRelated = this._errorBarOverlayView()._isYRelated();
            bool endCap = this._getOption().endCap;
            double? joinPosition = this._varibility().join;
            // The arc branch is taken when the plot's swap state matches _isYRelated; otherwise a
            // radial line is built along the horizontal radial axis.
            if ((!this._isSwapedAxes()) == yRelated)
            {
                IRadialAxisView axis = this._verticalRadialAxis();
                double? start = axis._scaleModel._value(joinPosition);
                // A null join makes both end and sweep null, and the prototype then keeps its
                // default sweep.
                double? end = joinPosition.HasValue ? axis._scaleModel._value(new double?(joinPosition.Value + variability)) : default(double?);
                // Traced example: join 10 and offset 5, with a scale that maps 10 to 0.2 and 15 to
                // 0.3, give a sweep of 0.1.
                double? sweep = (start.HasValue && end.HasValue) ? new double?(end.Value - start.Value) : default(double?);
                if (variability >= 0)
                {
                    var errorBarPrototype = new GrapeCity.DataVisualization.Chart._RadErrorBarPrototype(true, endCap);
                    if (sweep.HasValue)
                    {
                        errorBarPrototype.sweep = sweep.Value;
                    }
                    return errorBarPrototype;
                }
                var negativeErrorBarPrototype = new GrapeCity.DataVisualization.Chart._RadErrorBarPrototype(false, endCap);
                if (sweep.HasValue)
                {
                    // For a negative offset on an increasing scale, the raw sweep is negative, for
                    // example -0.1. It is flipped so the stored sweep is positive, and the false
                    // flag in the constructor carries the direction.
                    negativeErrorBarPrototype.sweep = -sweep.Value;
                }
                return negativeErrorBarPrototype;
            }
            IRadialAxisView lineAxis = this._horizontalRadialAxis();
            double? lineStart = lineAxis._scaleModel._value(joinPosition);
            var lineErrorBarPrototype = new GrapeCity.DataVisualization.Chart._RadialLineErrorBarPrototype(variability >= 0, endCap);
            double? lineEnd = joinPosition.HasValue ? lineAxis._scaleModel._value(new double?(joinPosition.Value + variability)) : default(double?);
            if (lineStart.HasValue && lineEnd.HasValue)
            {
                // Only the magnitude is kept; the direction comes from the variability >= 0 flag
                // passed to the constructor.
                lineErrorBarPrototype.len = Math.abs(new double?(lineEnd.Value - lineStart.Value));
            }
            return lineErrorBarPrototype;
        }
    }
}
