// Copies kept out of the build, moved unchanged from IFlexDvModel.2.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
	internal interface IFlexDvModel:IDvModel,IViewModel,IModel,IQueryInterface {
		IControl control { get; }
	}
}
