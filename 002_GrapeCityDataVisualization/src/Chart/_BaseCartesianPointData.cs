/*
 * Base class for a Cartesian chart point. It keeps the owning group, the x dimension value and an
 * optional detail value, and leaves the y values and the numeric value to subclasses. When the
 * filtered state changes, it removes or re-adds the point's x value and each y value in the
 * owner's x and y dimensions. _generateItem writes the x raw value into the point's item, and each
 * subclass constructor calls it once that subclass's own fields are set.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.TypeScript;

	public abstract class _BaseCartesianPointData<TOwner> : _PointDataModel, ICartesianPointData, ICartesianPointDataModel, ICartesianValuePointDataModel
		where TOwner : class, ICartesianGroupData
	{
		/// <summary>
		/// Optional detail value from construction; it may be null, so detail uses a
		/// null-conditional and then yields null.
		/// </summary>
		private readonly IDetailValue m;

		private readonly IDimensionValue n;

		protected readonly TOwner _owner;

		/// <summary>
		/// Y-side dimension values; subclasses build a new list on each call in a fixed order, and
		/// the filter handler walks it.
		/// </summary>
		public abstract List<IDimensionValue> _yValues();

		/// <summary>
		/// Numeric value of the point as each subclass defines it, such as a cached aggregate or an
		/// upper-minus-lower span.
		/// </summary>
		public abstract double? _value();

		public _BaseCartesianPointData(
				TOwner group,
				IDataSlices dataSlices,
				IDimensionValue xValue,
				IDetailValue detailValue,
				Dictionary<string/*FieldDefinition Id*/, DataValueType> extendValues,
				_Map<string/*Measure Field name*/, DataValueType> aggregateValues = null
			)
			: base(dataSlices, extendValues, aggregateValues)
		{
			this._owner = group;

			this.n = xValue;
			this.m = detailValue;
		}

		public ICartesianGroupData _getCartesianGroupData()
			=> this._owner;

		//-------------------------------------------------------------------------
		// attrs

		public IDimensionValue _xValue()
			=> this.n;

		public IDetailValue _detailValue()
			=> this.m;

		public DataValueType detail
			=> this.m?._key();

		/// <summary>
		/// Identifier of the owner's y value definition, so every point of one group reports the
		/// same value.
		/// </summary>
		public string valueDefinition
			=> this._owner._yValueDefinition()._getIdentifier();

		public override IQueryInterface queryInterface(string name)
		{
			if (name == "")
			{
				return this;
			}
			return base.queryInterface(name);
		}

		//-------------------------------------------------------------------------
		// filted

		protected override void _onFilteredChanged(bool filtered)
		{
			// Filtering a point pulls its x value and every y value out of the owner's dimensions,
			// and unfiltering puts them back.
			var xDimension = this._owner._x();
			var yDimension = this._owner._y();

			//cartesian category point need involved
			//cartesian aggregation point need involved

			this._updateDimension(xDimension, this.n, filtered);

			foreach (var yValue in this._yValues())
			{
				this._updateDimension(yDimension, yValue, filtered);
			}
		}

		private void _updateDimension(IDimension dimension, IDimensionValue value, bool filted)
		{
			// Dimensions without an encoding definition are left untouched in both directions.
			if (dimension._getDefinition()._getEncodingDefinition() != null)
			{
				if (filted)
				{
					dimension._removeValue(value);
				}
				else
				{
					dimension._addValue(value);
				}
			}
		}

		//-------------------------------------------------------------------------
		// generate

		protected virtual void _generateItem()
		{
			// Without an x value nothing is written, so the item gets no x entry.
			if (this.n != null)
			{
				var plotDefinition = this._owner._getCartesianPlotData()._getCartesianPlotDefinition();
				var valueEncodingDefinitions = plotDefinition._getGenericEncodingsDefinition()._getValueEncodingDefinitions();
				var categoryEncodingDefinition = plotDefinition._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();
				// A category encoding takes precedence, and the xy-style value encodings are
				// consulted only when it is absent.
				if (categoryEncodingDefinition != null)
				{
					// Only the first data field of the category encoding receives the x raw value.
					this._setItem(categoryEncodingDefinition._dataFieldDefinitions.get(0)._getDataField()._getEncodingName(), this.n.rawValue);
				}
                else if (valueEncodingDefinitions != null && valueEncodingDefinitions.Length != 0)
				{
					// Each xy-style encoding that has an x field gets its own entry, so several
					// names can carry the same x raw value.
					foreach (var v in valueEncodingDefinitions)
					{
						if (v is IXyStyleValueEncodingDefinition mapping6V)
						{
							var xFieldEncodingDefinition = mapping6V._getXFieldEncodingDefinition();
							if (xFieldEncodingDefinition != null)
							{
								this._setItem(xFieldEncodingDefinition._getXDataFieldDefinition()._getDataField()._getEncodingName(), this.n.rawValue);
							}
						}
					}
				}
			}
		}
	}
}
