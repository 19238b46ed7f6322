/*
 * Declares the chart model as seen from outside: its config option, header and footer models and
 * plot area models. A variant also exposes the control that hosts it.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	# region IDvModel

	public interface IDvModel : IViewModel, IModel, IQueryInterface
	{
		IConfigOption option { get; }

		IHeaderFooterModel header { get; }
		IHeaderFooterModel footer { get; }

		List<IPlotAreaModel> plotAreas { get; }
	}

	public interface IFlexDvModel : IDvModel
	{
		IControl control { get; }
	}
	#endregion
}
