using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Infrastructure;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    /// <exclude/>
    public class _SizeEncodingOption : _EncodingOption, ISizeEncodingOption
    {

        private Aggregate? _aggregate;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(Aggregate))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(Aggregate))]
        public Aggregate? aggregate
        {
            get { return this._aggregate; }
            set
            {
                if (this._aggregate != value)
                {
                    this._aggregate = value;
                }
            }
        }

        private ISortEncodingOption _sort;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectSortEncodingOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringSortEncodingOptionConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonNumberSortEncodingOptionConverter), true)]
        public ISortEncodingOption sort
        {
            get { return this._sort; }
            set
            {
                if (this._sort != value)
                {
                    this._sort = value;
                }
            }
        }

        public _SizeEncodingOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            this._aggregate = null;
            this._sort = null;
            if (option != null)
            {
                this._setOption(option, strictMode);
            }
        }
    }

}
