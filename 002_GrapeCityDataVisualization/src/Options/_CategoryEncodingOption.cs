/*
 * Holds the settings for how a chart's category axis reads its data: a source field, its label,
 * sort, filter and date handling, and two flags. Each setting sits in a private backing field
 * behind a public property. The property's setter writes only when the new value differs from the
 * stored one. Attributes on each property list the JSON converters that may supply its value. The
 * constructor resets every backing field and then, only when a JSON element is given, passes
 * itself, the element and the strict-mode flag to JsonOption.to to fill the properties.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _CategoryEncodingOption : _Option, ICategoryEncodingOption
    {
		//----------------------------------------------------------
		//schemaId: /properties/@@ChartConfig/properties/root/properties/plotArea/properties/encodingOptions/properties/categoryEncodingOptionDefinition/properties/field
		//schemaType: string
		private string _field;

		/// <summary>
		/// Two converters are listed for field: one for a JSON null and one for a JSON string.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter), false)]
		public string field
			{ get {
				return this._field;
			}
			set
			{
				// The C# string != operator compares text, not references. Assigning an equal
				// string therefore skips the write, and the stored value is the same either way.
				if(this._field != value)
				{
					this._field = value;
				}
			}
			}
		//----------------------------------------------------------
		//schemaId: /properties/@@ChartConfig/properties/root/properties/plotArea/properties/encodingOptions/properties/categoryEncodingOptionDefinition/properties/label
		//schemaType: string
		private string _label;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
		public string label
			{ get {
				return this._label;
			}
			set
			{
				if(this._label != value)
				{
					this._label = value;
				}
			}
			}
		//----------------------------------------------------------
		//schemaId: /properties/@@ChartConfig/properties/root/properties/plotArea/properties/encodingOptions/properties/categoryEncodingOptionDefinition/properties/sort
		//schemaType: oneOf
		private ISortEncodingOption _sort;

		/// <summary>
		/// The schema type is oneOf, so four converters are listed. They cover a JSON null, an
		/// object, a string and a number as possible shapes of the sort setting.
		/// </summary>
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
		//schemaId: /properties/@@ChartConfig/properties/root/properties/plotArea/properties/encodingOptions/properties/categoryEncodingOptionDefinition/properties/excludeNulls
		//schemaType: boolean
		private bool _excludeNulls;

		/// <summary>
		/// The property is a plain bool that cannot hold null, so only a boolean converter is
		/// listed. It keeps its false default unless the JSON sets it.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
		public bool excludeNulls
			{ get {
				return this._excludeNulls;
			}
			set
			{
				if(this._excludeNulls != value)
				{
					this._excludeNulls = value;
				}
			}
			}
		//----------------------------------------------------------
		//schemaId: /properties/@@ChartConfig/properties/root/properties/plotArea/properties/encodingOptions/properties/categoryEncodingOptionDefinition/properties/filter
		//schemaType: object
		private IFilterEncodingOption _filter;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectFilterEncodingOptionConverter), true)]
		public IFilterEncodingOption filter
			{ get {
				return this._filter;
			}
			set
			{
				if(this._filter != value)
				{
					this._filter = value;
				}
			}
			}
		//----------------------------------------------------------
		//schemaId: /properties/@@ChartConfig/properties/root/properties/plotArea/properties/encodingOptions/properties/categoryEncodingOptionDefinition/properties/onlySortBeforeGrouping
		//schemaType: boolean
		private bool _onlySortBeforeGrouping;

		[_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
		public bool onlySortBeforeGrouping
			{ get {
				return this._onlySortBeforeGrouping;
			}
			set
			{
				if(this._onlySortBeforeGrouping != value)
				{
					this._onlySortBeforeGrouping = value;
				}
			}
			}
		//----------------------------------------------------------
		//schemaId: /properties/@@ChartConfig/properties/root/properties/plotArea/properties/encodingOptions/properties/categoryEncodingOptionDefinition/properties/dateMode
		//schemaType: enum
		private DateMode? _dateMode;

		/// <summary>
		/// The enum converters are given typeof(DateMode) so they can map a string name or a number
		/// onto DateMode. A null converter is also listed because the property is nullable.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(DateMode))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(DateMode))]
		public DateMode? dateMode
			{ get {
				return this._dateMode;
			}
			set
			{
				if(this._dateMode != value)
				{
					this._dateMode = value;
				}
			}
			}
		//----------------------------------------------------------


        public _CategoryEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // init all member
			_field = null;
			_label = null;
			_sort = null;
			// Both flags start false, and every nullable or reference setting starts null. An
			// instance built without JSON keeps exactly these values.
			_excludeNulls = false;
			_filter = null;
			_onlySortBeforeGrouping = false;
			_dateMode = null;

            // if option is not provided, create default options.
            if (option == null) return;

            // The base constructor was given null, not option, so the JSON is read here. This runs
            // after the resets above; if the order were reversed, the resets would wipe the values
            // read from JSON.
            JsonOption.to(this, option, strictMode);
        }




    }
}
