namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Radial error bars on a ring (inner radius above zero): the arc bars run at the ring's mid
    /// radius.
    /// </summary>
    public class _DonutErrorBarPointAttachmentAgent : _PieErrorBarPointAttachmentAgent
    {
        public _DonutErrorBarPointAttachmentAgent(ICartesianPointView pointView, IErrorBarRadialCartesianOverlayItemView itemView) : base(pointView, itemView)
        {
        }

        public override bool _filter(IQueryInterface obj)
        {
            var barView = this._pointView as IBarRadialCartesianPointView;
            return barView != null && barView._getInnerRadius() > 0;
        }

        protected override double _innerRadius(IDonutShape shape)
        {
            return shape.innerRadius;
        }
    }
}
