/*
 * Holds four optional price values (high, low, open and close) and renders them as text.
 * `_toString` always emits four lines in that order. It uses the stored `IStringFormatting` when
 * one was given, and plain number conversion otherwise.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HLOCValueInfo : _ValueInfo, IHLOCValue
    {
        private readonly double? _high;
        private readonly double? _low;
        private readonly double? _open;
        private readonly double? _close;
        private readonly IStringFormatting _stringFormatting;

        public _HLOCValueInfo(double? high, double? low, double? open, double? close, IStringFormatting stringFormatting)
        {
            this._high = high;
            this._low = low;
            this._open = open;
            this._close = close;
            this._stringFormatting = stringFormatting;
        }

        public IHLOCValue value
        {
            // The returned copy carries no formatting, so calling `_toString` on it always takes
            // the plain-number branch.
            get { return new _HLOCValueInfo(this._high, this._low, this._open, this._close, null); }
        }

        public double? high
        {
            get { return this._high; }
        }

        public double? low
        {
            get { return this._low; }
        }

        public double? open
        {
            get { return this._open; }
        }

        public double? close
        {
            get { return this._close; }
        }

        public override string _toString(string format = null, string type = null)
        {
            if (this._stringFormatting != null)
            {
                if (format == null)
                {
                    // With no explicit format, the formatter's default for the String data type is
                    // used for all four values.
                    format = this._stringFormatting.defaultFormat(GrapeCity.DataVisualization.Options.DataType.String, false);
                }
                // Each value goes through `_fromNumberOrNull` before formatting, so a null price
                // is handed to the formatter rather than skipped.
                return $"{this._stringFormatting.format(format, _DataValueTypeUtility._fromNumberOrNull(this._high), type)}\n{this._stringFormatting.format(format, _DataValueTypeUtility._fromNumberOrNull(this._low), type)}\n{this._stringFormatting.format(format, _DataValueTypeUtility._fromNumberOrNull(this._open), type)}\n{this._stringFormatting.format(format, _DataValueTypeUtility._fromNumberOrNull(this._close), type)}";
            }
            // A null price becomes an empty line, so the result still has three newlines. For
            // example, high 10, low null, open 8, close 9 gives "10\n\n8\n9".
            return $"{(this._high != null ? NumberExtension.toString(this._high) : "")}\n{(this._low != null ? NumberExtension.toString(this._low) : "")}\n{(this._open != null ? NumberExtension.toString(this._open) : "")}\n{(this._close != null ? NumberExtension.toString(this._close) : "")}";
        }
    }
}
