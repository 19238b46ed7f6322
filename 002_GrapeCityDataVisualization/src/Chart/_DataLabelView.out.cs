// Copies kept out of the build, moved unchanged from _DataLabelView.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{

	/// <summary>
	/// 基于单样本视图标签视图基类
	/// </summary>
	/// <typeparam name="TShape"></typeparam>
	public abstract class _PointDataLabelFrame<TShape> : _BaseDataLabelFrame<TShape>, IPointDataLabelFrame where TShape : class, ILabelShapePrototype
    {
        private string _pointViewId;

        protected IPointView ___pointView;
		
		public string _id()
		{
			if (_pointViewId == null)
			{
				_pointViewId = _pointView()._id() + ID_SEPARATOR + _createIdentityContent();
			}

			return _pointViewId;
		}

		protected string _createIdentityContent()
		{
			return _Utility._hashCode("dataLabel");
		}

		public IPointView _pointView()
		{
			return ___pointView;
		}

		public override IViewModel parent
		{
			get { return ___pointView; }
		}

		protected override IColor _defaultStrokeColor()
		{
			return ___pointView._getPointColor();
		}

		public override bool _isVisible()
		{
			if (_pointView()._isVisible())
			{ 
				return _visible;
			}
			return false;
		}
	}
}
