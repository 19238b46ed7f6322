namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Describes the text and border of a text box that is used to represent the data label for a <c>FunnelPoint</c>.
	/// </summary>
	public class _FunnelPointDataLabelView: _XyCartesianPointDataLabelView<IFunnelCartesianPointView>
	{
		/// <summary>
		/// Create an instance of <c>_FunnelPointDataLabelView</c> class.
		/// </summary>
		/// <param name="pointView">an instance of <c>_FunnelCartesianPointView</c> class.</param>
		/// <param name="content">the data label's content.</param>
		/// <param name="option">the option applied to all data label text.</param>
		public _FunnelPointDataLabelView(IFunnelCartesianPointView pointView, IDataLabelContent content, GrapeCity.DataVisualization.Options.IPlotConfigTextOption option)
			: base(pointView, content, option)
		{ }
	}
}
