/*
 * Data label frame tied to one data point and its view.
 */
namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// 针对单个样本点数据标签视图接口
	/// </summary>
	public interface IPointDataLabelFrame : IDataLabelFrame
	{
		string _id();

		IPointView _pointView();
	}
}
