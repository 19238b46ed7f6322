namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// For calculators that replace the join value (the spread is drawn from a computed value, not
    /// from the point's own value): attaches at the join value's position on the related axis.
    /// </summary>
    public class _RectangularReplaceJoinErrorBarPointAttachmentAgent : _RectangularErrorBarPointAttachmentAgent
    {
        public _RectangularReplaceJoinErrorBarPointAttachmentAgent(ICartesianPointView pointView, IErrorBarXyCartesianOverlayItemView itemView) : base(pointView, itemView)
        {
        }

        public override bool _filter(IQueryInterface obj)
        {
            var calculator = this._itemView._variabilityCalculator;
            return calculator != null && calculator._replaceJoin();
        }

        protected override IPoint _joinPoint(IRectangle rect, bool vertical)
        {
            var axis = this._itemView._getAxisBy(this._itemView._errorBarOverlayView()._isYRelated());
            double? position = axis._scaleModel._value(this._itemView._varibility().join);
            if (position == null || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(position))
            {
                return null;
            }
            if (vertical)
            {
                return DrawingFactory.buildPoint(rect.left + rect.width / 2, position.Value);
            }
            return DrawingFactory.buildPoint(position.Value, rect.top + rect.height / 2);
        }
    }
}
