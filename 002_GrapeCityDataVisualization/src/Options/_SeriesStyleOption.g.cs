using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Options
{
    /// <exclude/>
    public class _SeriesStyleOption : _BaseDataPointStyleOption,ISeriesStyleOption, ICloneable<ISeriesStyleOption>
    {


        private string _valueField;
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter), true)]
        public string valueField
        {
            get { return this._valueField; }
            set
            {
                if (!(this._valueField == null
                && value == null
                ) && this._valueField != value)
                {
                    this._valueField = value;
                }
            }
        }

        private DataValueType _key;
        /// <summary>
        /// Any valid data type
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonDataValueTypeConverter), false)]
        public DataValueType key
        {
            get { return this._key; }
            set
            {
                if (!(this._key == null
                && value == null
                ) && this._key != value)
                {
                    this._key = value;
                }
            }
        }

        private bool? _symbols;
        /// <summary>
        /// This prop is used to enable/disable the symbols.
        /// </summary>
        [_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true)]
        public bool? symbols 
        {
            get { return this._symbols; }
            set 
            {
                if (this._symbols != value)
                {
                    this._symbols = value;
                }
            }
        }

        public _SeriesStyleOption(JsonElement? option = null, bool? strictMode = null):base(null, strictMode)
        {
            this._valueField = null;
            this._key = null;
            this._symbols = null;
            if (option != null)
            {
                this._setOption(option, strictMode);
            }
        }

        public ISeriesStyleOption clone()
        {
            var _option = new _SeriesStyleOption(null, _strictMode);
            this._copyDataPointStyleTo(_option);
            _option._symbols = _symbols;
            _option._valueField = _valueField;
            _option._setOption(option());
            _option._key = _key;
            return _option;
        }
    }
}
