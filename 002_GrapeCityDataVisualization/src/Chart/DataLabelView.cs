/*
 * Declares a data label frame that also supports translation and exposes its label shape prototype
 * and its transform info.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

	public interface IDataLabelFrame : IDataLabelView, ISupportTranslateLabelView
	{
		ILabelShapePrototype _labelShape();
		ITransformInfo _getTransformInfo();
	}
}
