/*
 * Label view for overlay legend items that calls _resetTextView before each inner-content measure,
 * then measures the text view against the suggested size.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayLegendItemLabelView : _LegendItemLabelView
    {
        #region constructor

        public _OverlayLegendItemLabelView(IView ownerView) : base(ownerView)
        {
        }

        #endregion

        #region override methods

        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            _resetTextView();
            return _textView()._measure(render, suggestedSize);
        }

        #endregion
    }
}
