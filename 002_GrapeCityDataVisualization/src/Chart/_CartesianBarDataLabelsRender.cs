/*
 * Renders data labels for cartesian bar plots: it fills in an unset overlap mode, then leaves all
 * drawing to the base cartesian render.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CartesianBarDataLabelsRender : _CartesianDataLabelsRender
	{
		private OverlappingLabels ___overlappingLabels;

		public _CartesianBarDataLabelsRender(ICartesianPlotView plotView) : base(plotView)
		{
		}

		public override void _render(IRender render, List<IDataLabelView> labels, IRenderContext context)
		{
			// Only a field still holding the enum's zero value is replaced with Auto; a mode set
			// earlier is kept.
			if (this.___overlappingLabels == default(OverlappingLabels))
			{
				this.___overlappingLabels = OverlappingLabels.Auto;
			}

			base._render(render, labels, context);
		}
	}
}
