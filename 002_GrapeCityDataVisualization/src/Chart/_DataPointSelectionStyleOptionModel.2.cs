namespace GrapeCity.DataVisualization.Chart
{
	#region classes

	/// <summary>
	/// @en The class indicates the series selection style option.
	/// </summary>
	public class _DataPointSelectionStyleOptionModel : _DataPointStyleOptionModel, GrapeCity.DataVisualization.Options.ISelectionStyleOption, GrapeCity.DataVisualization.Options.IDataPointStyleOption, GrapeCity.DataVisualization.Options.IStyleOption, GrapeCity.DataVisualization.Options.IOption, GrapeCity.DataVisualization.Options.IInternalSelectionStyleOption, GrapeCity.DataVisualization.Options.IInternalDataPointStyleOption, GrapeCity.DataVisualization.Options.IInternalStyleOption
	{
		public static _DataPointSelectionStyleOptionModel _buildEmptySelectionStyleOption()
		{
			return new _DataPointSelectionStyleOptionModel(null);
		}

		/// <summary>
		/// @en Whether to enable the adorners on zoomed marker.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
		public bool adorners
		{
			get
			{
				return this._adorners;
			}
			set
			{
				if (this._adorners != value)
				{
					this._adorners = value;
					this._onPropertyChanged("adorners");
				}
			}
		}
		private bool _adorners;

		/// <summary>
		/// @en Gets whether to enable the adorners on zoomed marker.
		/// </summary>
		/// <returns>@en Whether to enable the adorners on zoomed marker. @ja ズームされたマーカーにアドナーを使用できるかどうか。</returns>
		public bool _getAdorners()
		{
			return this._adorners;
		}

		/// <summary>
		/// @en Set whether to enable the adorners on zoomed marker.
		/// </summary>
		/// <param name="value">@en Whether to enable the adorners on zoomed marker. @ja ズームされたマーカーにアドナーを使用できるかどうか。</param>
		public void _setAdorners(bool value)
		{
			this._adorners = value;
		}

		public _DataPointSelectionStyleOptionModel(GrapeCity.DataVisualization.Options.ISelectionStyleOption? option) : base(option)
		{
			this._adorners = false;

			if (option != null)
			{
				var selectionOptionModel = (_DataPointSelectionStyleOptionModel)option;
				this._adorners = selectionOptionModel.adorners;
			}
		}

	}

	#endregion classes
}
