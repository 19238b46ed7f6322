/*
 * Holds the color encoding settings of a chart: an aggregate mode, a sort setting and a list of
 * legend items. It builds on _EncodingOption. It uses the same pattern as the other option
 * classes: backing fields behind change-checked setters, converter attributes per property, and a
 * constructor that clears its own fields before an optional JsonOption.to call. Fields declared in
 * _EncodingOption are not reset here.
 */
using System.Text.Json;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _ColorEncodingOption : _EncodingOption, IColorEncodingOption
    {
		//----------------------------------------------------------
		//schemaId: /properties/@@ChartConfig/properties/root/properties/plotArea/properties/encodingOptions/properties/sizeEncodingOptionDefinition/properties/aggregate
		//schemaType: enum
		private Aggregate? _aggregate;

		/// <summary>
		/// Aggregate is a nullable enum. Converters are listed for null, for an enum name as a
		/// string, and for a number, each typed with Aggregate.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Aggregate))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Aggregate))]
		public Aggregate? aggregate
			{ get {
				return this._aggregate;
			}
			set
			{
				if(this._aggregate != value)
				{
					this._aggregate = value;
				}
			}
			}
		//----------------------------------------------------------
		//schemaId: /properties/@@ChartConfig/properties/root/properties/plotArea/properties/encodingOptions/properties/mainCategoryEncodingOptionDefinition/properties/sort
		//schemaType: oneOf
		private ISortEncodingOption _sort;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectSortEncodingOptionConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringSortEncodingOptionConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberSortEncodingOptionConverter), true)]
		public ISortEncodingOption sort
			{ get {
				return this._sort;
			}
			set
			{
				if(this._sort != value)
				{
					this._sort = value;
				}
			}
			}
		//----------------------------------------------------------
		//schemaId: /properties/@@ChartConfig/properties/root/properties/plotArea/properties/encodingOptions/properties/colorEncodingOptionDefinition/properties/items
		//schemaType: array
		private List<ILegendItemEncodingOption> _items;

		/// <summary>
		/// Both the array converter and the object converter are given the type name
		/// "_LegendItemEncodingOption" as a string. The list can therefore be built from a JSON
		/// array or from a single JSON object.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), true, "_LegendItemEncodingOption")]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), true, "_LegendItemEncodingOption")]
		public List<ILegendItemEncodingOption> items
			{ get {
				return this._items;
			}
			set
			{
				// List inequality compares references, not contents. A different list holding
				// equal items still replaces the stored one, and the caller's list is kept, not
				// copied.
				if(this._items != value)
				{
					this._items = value;
				}
			}
			}
		//----------------------------------------------------------


        public _ColorEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // init all member
			_aggregate = null;
			_sort = null;
			_items = null;

            // if option is not provided, create default options.
            if (option == null) return;

            JsonOption.to(this, option, strictMode);
        }




    }
}
