/*
 * Holds one high/low/open/close reading as four nullable doubles and an optional formatter, all
 * fixed at construction. _toString renders the values in the order high, low, open, close. With a
 * formatter, each value goes through it, and a default numeric format fills in when none is
 * passed. Without one, each present value is converted by NumberExtension.toString, and a missing
 * value becomes an empty string.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
	public class _HLOCValueInfo : _ValueInfo, IHLOCValue, IValue, GrapeCity.DataVisualization.Chart.IQueryInterface 
	{
		
		public IHLOCValue value
		{
			get
			{
				 // Each read builds a new instance with the same four values but a null formatter,
				 // so _toString on the result always takes the unformatted branch.
				 return new _HLOCValueInfo(this._high,this._low,this._open,this._close, null); 
			}
		}
		
		public Nullable<double> high
		{
			get
			{
				 return this._high; 
			}
		}
		
		public Nullable<double> low
		{
			get
			{
				 return this._low; 
			}
		}
		
		public Nullable<double> open
		{
			get
			{
				 return this._open; 
			}
		}
		
		public Nullable<double> close
		{
			get
			{
				 return this._close; 
			}
		}
		
		private readonly Nullable<double> _high;

		private readonly Nullable<double> _low;

		private readonly Nullable<double> _open;

		private readonly Nullable<double> _close;

		/// <summary>
		/// May be null; whether it is set decides which branch of _toString runs.
		/// </summary>
		private readonly IStringFormatting _stringFormatting;

		public _HLOCValueInfo(Nullable<double> high, Nullable<double> low, Nullable<double> open, Nullable<double> close, IStringFormatting stringFormatting) {
			this._high=high;

			this._low=low;

			this._open=open;

			this._close=close;

			this._stringFormatting=stringFormatting;
 
		}

		public override string _toString(string format = null,  string type = null)
		{
			if (this._stringFormatting != null)
			{
				if (format == null)
				{
					// Used only when the caller gave no format; an explicit format skips the
					// formatter's numeric default.
					format = this._stringFormatting.defaultFormat(DataType.NUMERIC, false);
				}
				return string.Concat(new string[]
				{
					this._stringFormatting.format(format, (DataValueType)this._high, type),
					dt.j(", ", 58279),
					this._stringFormatting.format(format, (DataValueType)this._low, type),
					dt.j("", 58279),
					this._stringFormatting.format(format, (DataValueType)this._open, type),
					dt.j("", 58279),
					this._stringFormatting.format(format, (DataValueType)this._close, type)
				});
			}
			// Separators between the parts come from dt.j. A missing value still leaves its slot,
			// so each part keeps its position; for example, a null open still leaves an empty
			// third part between low and close.
			return string.Concat(new string[]
			{
				this._high.HasValue ? NumberExtension.toString(this._high) : "",
				dt.j("", 58279),
				this._low.HasValue ? NumberExtension.toString(this._low) : "",
				dt.j("", 58279),
				this._open.HasValue ? NumberExtension.toString(this._open) : "",
				dt.j("", 58279),
				this._close.HasValue ? NumberExtension.toString(this._close) : ""
			});
		}
	}
}
