namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.TypeScript;

	/// <summary>
	/// Represents a _AxisView instance that converts axis data model into visual elements.
	/// </summary>
	public class _ParallelAxisView : _AxisView, IParallelAxisView1
	{

		private readonly string _styleClass;

		private readonly IParallelCategoryValueModel _categoryValue;
		private readonly IDimension _dimension;

		public IParallelCategoryValueModel _getCategoryValue()
		{
			return _categoryValue;
		}

		public IParallelPlotView _parallelPlotView()
		{
			return this._owner as IParallelPlotView;
		}

		/// <summary>
		/// Gets the format pattern at runtime.
		/// </summary>
		/// <returns>The format pattern.</returns>
		public override string _format()
		{
			string format = this._option().format == null ? null : this._option().format.value;
			if (format != null)
			{
				return format;
			}

			return this._categoryValue._getValueDataFieldDefinition()._format;
		}

		protected override string _styleClassName()
		{
			return this._styleClass;
		}

		/// <summary>
		/// Create a _ParallelAxisView instance for the specified parallel plot view, option value, category value and dimension.
		/// </summary>
		/// <param name="plotView">The IParallelPlotView object.</param>
		/// <param name="option">The axis option value.</param>
		/// <param name="categoryValue">The category value model.</param>
		/// <param name="dimension">The dimension.</param>
		public _ParallelAxisView(IParallelPlotView plotView, IAxisOption option, IParallelCategoryValueModel categoryValue, IDimension dimension)
			: base(plotView, option, new _LinearAxisScale(null, null, false, false, new _BaseLinearAxisScalePolicy(), null))
		{
			this._styleClass = "";
			this._categoryValue = categoryValue;
			this._dimension = dimension;
		}


		public virtual IPoint _toLocation(DataValueType value)
		{

			return null;
		}


		public virtual void _initScale()
		{
			IDimension dimension = this._dimension;

			IAxisScale scale = this._scale();

			double? min = null;
			double? max = null;

			if (dimension != null)
			{
				List<double> values = new List<double>();

				foreach (IDimensionValue dimensionValue in dimension._dimensionValues())
				{
					double? dimensionValues = dimensionValue._value();

					if (dimensionValue._value() != null)
					{
						values.push(dimensionValue._value().Value);
					}
				}

				if (values.Count > 0)
				{
					min = _Utility._findMinValue(values);
					max = _Utility._findMaxValue(values);
				}
			}

			var axisOption = this._option();
			if (axisOption.min != null)
			{
				var minValue = axisOption.min;
				if (minValue.type == ValueOptionType.Number)
				{
					min = minValue.value;
				}
			}

			if (axisOption.max != null)
			{
				var maxValue = axisOption.max;
				if (maxValue.type == ValueOptionType.Number)
				{
					max = maxValue.value;
				}
			}
			var maxNonNumber = _NativeExtension._toNonNullNumber(max);
			double minNonNumber;
			if (min != null && min > 0)
			{
				minNonNumber = min.Value;
				min = minNonNumber - (maxNonNumber - minNonNumber) * _Constants._ParallelRateMin;
			}
			else
			{
				minNonNumber = _NativeExtension._toNonNullNumber(min);
			}

			List<double?> domainValue;
			if (min == null)
			{
				domainValue = new List<double?> { 0, max };
			}
			else
			{
				domainValue = new List<double?> { min, max };
			}

			scale._setDomain(domainValue);
		}

		/// <summary>
		/// Gets the dimension.
		/// </summary>
		/// <returns>The dimension.</returns>
		public IDimension _getDimension()
		{
			return this._dimension;
		}
	}
}
