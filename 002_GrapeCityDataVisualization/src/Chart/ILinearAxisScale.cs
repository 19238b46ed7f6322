namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// ILinearAxisScale
	/// </summary>
	public interface ILinearAxisScale : IAxisScale
	{
        /// <summary>
        /// tickNumber的值。
        /// </summary>
        double? _getTickNumber();
	}
}
