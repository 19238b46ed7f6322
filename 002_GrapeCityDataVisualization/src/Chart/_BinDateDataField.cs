/*
 * Wraps a date field as a binned field. Name, display name and date parser come from the wrapped
 * field, while the encoding name is the option's outputAs. toSteps turns a value range into bin
 * boundaries, taken either from the user's steps list or from generated nice ticks.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _BinDateDataField : _BaseDataField, IBinDataField, IDataField, IEquatable<IDataField>, IDateDataField
	{
		private readonly IDateDataField @field;
		private readonly IBinTransformOption _option;
		public _BinDateDataField(IBinTransformOption option, IDateDataField field) : base(option.outputAs, field._dataSource)
		{
			this._option = option;
			this.@field = field;
		}

		public override string _getName()
		{
			return this.@field._getName();
		}

		public override string _getEncodingName()
		{
			return _option.outputAs;
		}

		public override string _getDisplayName()
		{
			return this.@field._getDisplayName();
		}

		public override string _getDataType()
		{
			return "_aggregatedDateDataField";
		}

		public IDateStringParser _dateParser()
		{
			return @field._dateParser();
		}
		public IDataField originalField()
		{
			return this.@field;
		}

		/// <summary>
		/// Returns an empty list when the option has no bin settings. Without a non-empty steps
		/// list, 31 is passed as the tick count to the generator.
		/// </summary>
		public List<double> toSteps(double minimum, double maximum)
		{
			var dataBinOption = _option.bin;
			if (dataBinOption != null)
			{
				//ユーザー指定の分割数を，配列で指定する
				var steps = dataBinOption.steps;
				if (steps != null && TypeScript.Array.isArray(steps) && steps.Count > 0)
				{
					return _toSteps(minimum, maximum, steps);
				}
                else
                {
					return _toSteps(minimum, maximum, 31);

				}
			}
			return new List<double>();
		}

		/// <summary>
		/// Boundaries are the sorted steps strictly above minimum, with duplicates dropped, plus
		/// maximum when the last kept step is below it; minimum itself is not included. For
		/// example, minimum 0, maximum 10 and steps [5, 3, 3, -1] give [3, 5, 10], while steps [3,
		/// 12] give [3, 12] because 12 already reaches maximum.
		/// </summary>
		private List<double> _toSteps(double minimum, double maximum, List<double> values)
		{
			List<double> result = new List<double>();

			double last = minimum;

			List<double> array = ArrayExtension.concat<double>(new List<double>(), values);
			Comparison<double> sortFunc;
			sortFunc = delegate (double l, double r)
			{
				return l > r ? 1 : l < r ? -1 : 0;
			};
			ArrayExtension.sort<double>(array, sortFunc);

			foreach (var step in array)
			{
				if (step > last)
				{
					result.push(step);
					last = step;
				}
			}

			if (last < maximum)
			{
				result.push(maximum);
			}

			return result;
		}

		//軸のStepはNiceとして取得する
		private List<double> _toSteps(double minimum, double maximum, double count = 4)
		{
			_NumberTicksGenerator generator = new _NumberTicksGenerator(minimum, maximum, count);
			return generator._ticks();
		}

		/// <summary>
		/// Two bin date fields are equal when the base comparison passes and their wrapped fields
		/// are equal; the bin options are not compared.
		/// </summary>
		public override bool equalsWith(IDataField field)
		{
			if (!base.equalsWith(field))
			{
				return false;
			}

			if (field is _BinDateDataField)
			{
				var binDateDataField = (field as _BinDateDataField);
				return this.@field.equalsWith(binDateDataField.@field);
			}

			return false;
		}
	}
}
