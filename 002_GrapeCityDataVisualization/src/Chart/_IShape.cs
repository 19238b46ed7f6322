namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// shape Prototype
	/// </summary>
	public interface IShapePrototype
	{
		/// <summary>
		/// Refresh.
		/// </summary>
		/// <param name="render"></param>
		void _refresh(IRender render);

		/// <summary>
		/// 刷新所有东西，主要是除了size也要刷新其他东西，是在render周期调用
		/// </summary>
		/// <param name="render"></param>
		void _renderRefresh(IRender render);

		/// <summary>
		/// do draw.
		/// </summary>
		/// <param name="render"></param>
		void _draw(IRender render);

		/// <summary>
		/// containsPoint
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		bool _contain(IPoint p);

		/// <summary>
		/// containStroke
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		bool _containStroke(IPoint p);

		/// <summary>
		/// 获取外接Rect.
		/// </summary>
		/// <returns></returns>
		IRectangle _box();

		/// <summary>
		/// 获取对象的某矩阵变换后junction点。
		/// </summary>
		/// <param name="matrix"></param>
		/// <param name="info"></param>
		/// <returns></returns>
		IPoint _junction(IMatrix matrix, _PointAttachInfo info);
	}

	/// <summary>
	/// _ILabelShape
	/// </summary>
	public interface ILabelShapePrototype : IShapePrototype
	{
		/// <summary>
		///获取文本
		/// </summary>
		/// <returns></returns>
		string _getText();

		/// <summary>
		/// 设置文本
		/// </summary>
		/// <param name="value"></param>
		void _setText(string value);
	}
}
