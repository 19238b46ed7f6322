/*
 * Binds a swapped-bar-alignment label option to a plot definition through the base label
 * definition, and supplies what the base class asks subclasses for: a clone maker for that option
 * type and a label container view.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

	public class _BelrovanSwappedBarAlignmentDataPointLabelDefinition : _BaseDataLabelDefinition<IPlotDefinition, GrapeCity.DataVisualization.Options.IGCESSwappedBarAlignmentDataLabelOption>
	{
		public _BelrovanSwappedBarAlignmentDataPointLabelDefinition(IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IGCESSwappedBarAlignmentDataLabelOption option) : base(plotDefinition, option)
		{
		}

		protected override ICloneMaker<GrapeCity.DataVisualization.Options.IGCESSwappedBarAlignmentDataLabelOption> _createDataLabelOptionCloneMarker()
		{
			return new _BELROVANSwappedBarAlignmentDataLabelOptionCloneMarker();
		}

		/// <summary>
		/// Each call creates a new container view that holds this definition and the given plot
		/// view.
		/// </summary>
		public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
		{
			return new _BelrovanSwappedBarAlignmentDataPointLabelContainerView(plotView, this);
		}
	}
}
