using System.Collections.Generic;
using GrapeCity.DataVisualization.Infrastructure;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// 作用于一组离散点的算法接口。
	/// </summary>
	public abstract class _DiscretePointTrendline : IQueryInterface
	{
		/// <summary>
		/// 用相应算法更新一组离散点的y轴数值。
		/// </summary>
		/// <param name="xs">x轴数值</param>
		/// <param name="ys">y轴数值</param>
		/// <returns>IPolyline</returns>
		public abstract IPolyline _calc(List<double> xs, List<double> ys);


		/// <summary>
		/// 如果实现了该接口，则返回非null对象。
		/// </summary>
		/// <param name="name">接口名</param>
		/// <returns>接口对象</returns>
		public IQueryInterface queryInterface(string name)
		{
			return null;
		}
	}
}
