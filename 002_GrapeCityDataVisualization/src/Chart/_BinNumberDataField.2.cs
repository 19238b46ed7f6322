/*
 * Applies the same binning as the date variant, but over a number field: the output field is
 * numeric and named by the option's outputAs. toSteps returns sorted, strictly increasing bin
 * boundaries, taken from explicit steps or from generated ticks.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _BinNumberDataField : _BaseDataField, IBinDataField, IDataField, IEquatable<IDataField>
	{	     
		private readonly INumberDataField _originalField;
		private readonly IBinTransformOption _bin;


		public IBinTransformOption _option()
		{
			return _bin;
		}

		public IDataField originalField()
		{
			return _originalField;
		}
		
		public _BinNumberDataField(IBinTransformOption option, INumberDataField field)
			: base(option.outputAs, DataType.Number, field._dataSource)
		{
			if (field == null)
			{
				throw new OptionError(ErrorCode.DataField_0002);
			}
			_bin = option;
			
			_originalField = field;
		}

		/// <summary>
		/// Returns an empty result when no bin settings exist, so callers get no boundaries at all.
		/// </summary>
		public List<double> toSteps(double minimum, double maximum)
		{
			var bin = _option().bin;
			if (bin != null)
			{
				var step = bin.steps;

				if (step != null && GrapeCity.DataVisualization.TypeScript.Array.isArray(step) && step.Count > 0)
				{
					return this._arrayTicketsGenerator(minimum, maximum, step);
				}
				else
				{
					return this._defaultTicketsGenerator(minimum, maximum);
				}
			}
			else
				return new List<double>();
		}

		private List<double> _arrayTicketsGenerator(double a, double b, List<double> c)
		{
			double d;
			var op = new List<double>();
			var f = new List<double>().concat(c);
			f.sort((x, y) =>
			{
				if (x > y)
					return 1;
				if (x < y)
					return -1;
				return 0;
			});

			// Example: minimum 1, maximum 9 and steps [4,0,4,7] sort to [0,4,4,7]. 0 is not above
			// 1 and the second 4 is not above 4, which gives [1,4,7,9].
			d = a;
			op.push(d);
			foreach (var j in f)
			{
				if (j > d)
				{
					op.push(j);
					d = j;
				}

			}
			if (d < b)
			{
				op.push(b);
			}
			return op;
		}

		private List<double> _defaultTicketsGenerator(double a, double b, double c = 4)
		{
			var op = new _NumberTicksGenerator(a, b, c);
			return op._ticks();
		}

		/// <summary>
		/// Equality needs the base check, the same concrete type and equal wrapped number fields,
		/// so a _BinDateDataField never matches.
		/// </summary>
		public override bool equalsWith(IDataField field)
		{
			if (base.equalsWith(field) == false)
				return false;

			if (field is _BinNumberDataField)
			{
				var f = field as _BinNumberDataField;

				return this.originalField().equalsWith(f.originalField());
			}
			return false;
		}


	}
}
