/*
 * Converts point and plot data to their model interfaces through queryInterface; null input, and
 * data that does not offer the interface, both yield null.
 */
namespace GrapeCity.DataVisualization.Chart
{
	/**
	 * @internal
	 */
	public partial class _DataModelUtility
	{
		public static IPointDataModel? _toPointDataModel(IPointData? data)
		{
			if (data == null)
			{
				return null;
			}
			return data.queryInterface(nameof(IPointDataModel)) as IPointDataModel;
		}
		public static IPlotDataModel? _toPlotDataModel(IPlotData? data)
		{
			if (data == null)
			{
				return null;
			}
			return data.queryInterface(nameof(IPlotDataModel)) as IPlotDataModel;
		}
	}
}
