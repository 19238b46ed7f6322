/*
 * Holds a source–target value pair and renders it as text in the form "source - target". When a
 * string formatting object is supplied, both ends go through it with one shared format. When the
 * caller gives no format, that format defaults from the source's data type. Without a formatting
 * object, each end uses its own toString.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SourceTargetValueInfo : _ValueInfo, ISourceTargetValue
    {
        public ISourceTargetValue value
        {
            get
            {
                // Returns a copy with no formatting object, so text from the copy always takes the
                // plain toString branch.
                return new _SourceTargetValueInfo(this._source, this._target, null);
            }
        }

        public DataValueType source => this._source;

        public DataValueType target => this._target;

        private readonly DataValueType _source;

        private readonly DataValueType _target;

        private readonly IStringFormatting _stringFormatting;

        public _SourceTargetValueInfo(DataValueType source, DataValueType target, IStringFormatting stringFormatting)
        {
            this._source = source;
            this._target = target;
            this._stringFormatting = stringFormatting;
        }

        public override string _toString(string format = null, string type = null)
        {
            if (this._stringFormatting != null)
            {
                if (format == null)
                {
                    // Only the source's type picks the default format. A numeric source applies
                    // the number format to both ends, and a date source applies the date format.
                    // Any other source leaves the format null.
                    if (_DataValueTypeUtility._isNumber(this._source))
                    {
                        format = this._stringFormatting.defaultFormat(DataType.Number, null);
                    }
                    else if (_DataValueTypeUtility._isDate(this._source))
                    {
                        format = this._stringFormatting.defaultFormat(DataType.Date, null);
                    }
                }

                return $"{this._stringFormatting.format(format, this._source, type)} - {this._stringFormatting.format(format, this._target, type)}";
            }
            else
            {
                // A null end renders as empty text, so a pair with a source of A and a null target
                // gives "A - ".
                return $"{(this._source != null ? this._source.toString() : "")} - {(this._target != null ? this._target.toString() : "")}";
            }
        }
    }
}
