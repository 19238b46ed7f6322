/*
 * Holds the Rankflow node layout sizes: the unit width and height of node placement plus the row,
 * column and group separation spacings. All five are nullable doubles that start null and are
 * filled from JSON when an element is given. Only width and height are checked: each assignment
 * runs a _NumberOrNullValidator and stores what it returns. The three spacing setters store values
 * exactly as given.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _RankflowOption : _Option,IRankflowOption
    {
        private double? _width = null;
        private double? _height = null;
        private double? _rowSpace = null;
        private double? _columnSpace = null;
        private double? _separationSpace = null;

        /// <summary>
        /// 节点排列的单位宽度。
        /// </summary>
        [_JsonDeserializerConverter<_JsonNullConverter, double?>(true)]
        [_JsonDeserializerConverter<_JsonNumberConverter, double?>(true)]
        [Validator(typeof(_NumberOrNullValidator), true, 0)]
        public double? width {
            get => this._width; set {
                // The arguments true and 0 mirror the Validator attribute on this property, so
                // keep them in step when changing either. The returned value, not the raw input,
                // is what gets compared and stored.
                value = new _NumberOrNullValidator(true, 0,null,false, false, false, false).validate(value, "width", this);
            if(this._width != value) 
                this._width = value;
            } }

        /// <summary>
        /// 节点排列的单位高度。
        /// </summary>
        [_JsonDeserializerConverter<_JsonNullConverter, double?>(true)]
        [_JsonDeserializerConverter<_JsonNumberConverter, double?>(true)]
        [Validator(typeof(_NumberOrNullValidator), true, 0)]
        public double? height {
            get => this._height; set {
                // This is the same construction as width, so both dimensions follow one rule; a
                // change to one validator call should be made to the other.
                value = new _NumberOrNullValidator(true, 0, null, false, false, false, false).validate(value, "height", this);
            if(this._height != value) 
                    this._height = value;
            } }

        /// <summary>
        /// 节点排列的行间距。
        /// </summary>
        [_JsonDeserializerConverter<_JsonNullConverter, double?>(true)]
        [_JsonDeserializerConverter<_JsonNumberConverter, double?>(true)]
        public double? rowSpace
        {
            get => this._rowSpace; set
            {
                // No validator runs here, so any double, including negatives, is stored unchanged;
                // the same holds for columnSpace and separationSpace.
                if(this._rowSpace != value) 
                    this._rowSpace = value;
            }
        }

        /// <summary>
        /// 节点排列的列间距。
        /// </summary>
        [_JsonDeserializerConverter<_JsonNullConverter, double?>(true)]
        [_JsonDeserializerConverter<_JsonNumberConverter, double?>(true)]
        public double? columnSpace
        {
            get => this._columnSpace; set
            {
                if(this._columnSpace != value) 
                    this._columnSpace = value;
            }
        }

        /// <summary>
        /// 两行独立的节点分组间距。
        /// </summary>
        [_JsonDeserializerConverter<_JsonNullConverter, double?>(true)]
        [_JsonDeserializerConverter<_JsonNumberConverter, double?>(true)]
        public double? separationSpace
        {
            get => this._separationSpace; set
            {
                if(this._separationSpace != value) 
                    this._separationSpace = value;
            }
        }
        /// <summary>
        /// 构造一个 IRankflowOption 的实例。
        /// </summary>
        /// <param name="option"></param>
        /// <param name="strictMode"></param>
        public _RankflowOption (JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // All five start unset before deserialization, which fills only those the JSON element
            // supplies.
            this._width = null;
            this._height = null;
            this._rowSpace = null;
            this._columnSpace = null;
            this._separationSpace = null;
            if(option.HasValue)
                _Deserializer.deserialize(this, option.Value, strictMode);
        }
    }
}
