namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// HLOC 组试图
	/// </summary>
	/// <typeparam name="TOwnerView"></typeparam>
	/// <typeparam name="TData"></typeparam>
	public class _HlocGroupView<TOwnerView, TData> : _BaseCartesianGroupView<ICartesianPlotDefinition, TOwnerView, TData, ICartesianSeriesView>
		where TOwnerView : class, ICartesianPlotView, IWithDefinition<ICartesianPlotDefinition>
		where TData : class, ICartesianGroupData
	{
		/// <summary>
		/// HLOC 组试图
		/// </summary>
		/// <param name="ownerView"></param>
		/// <param name="data"></param>
		public _HlocGroupView(TOwnerView ownerView, TData data) : base(ownerView, data)
		{
		}

		/// <summary>
		/// 创建 HLOC 序列试图
		/// </summary>
		/// <param name="data"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		protected override ICartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
		{
			return new _HlocSeriesView<_HlocGroupView<TOwnerView, TData>>(this, data);
		}
	}
}
