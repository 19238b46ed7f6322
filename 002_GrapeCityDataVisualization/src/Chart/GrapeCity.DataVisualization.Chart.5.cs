namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Calculator of Standard Error Variability.
	/// </summary>
	public  class _StandardError : IVariabilityCalculator
	{
		/// <summary>
		/// Nothing need to do.
		/// </summary>
		public bool _replaceJoin()
		{
			return false;
		}
		/// <summary>
		/// Return Standard Error Variability of the samples. numerical values only.
		/// null if samples do not have more than 1 numeric values.
		/// </summary>
		/// <param name="samples">a sample</param>
		public System.Collections.Generic.List<IVariability> _calculate(System.Collections.Generic.List<double? > samples)
		{
			System.Collections.Generic.List<IVariability> v = default(System.Collections.Generic.List<IVariability>);
			double std = default(double), vsum = default(double);
			var @values = TypeScript.ArrayExtension.filter(samples, (s) =>
			{
				return s != null && !TypeScript.Functions.isNaN(s);
			});
			// At least two numeric values are required, because the n - 1 divisor below would be
			// zero for a single value; otherwise null is returned.
			if (@values != null && @values.Count > 1)
			{
				int num = @values.Count;
				// Every filtered value is non-null, so the null branch in the accumulator is never
				// taken here.
				var mean = (double)TypeScript.ArrayExtension.reduce(@values, (a, b) =>
				{
					return (a != null && b != null) ? (a + b) : null;
				}, 0) / num;
				vsum = (double)TypeScript.ArrayExtension.reduce(@values, (System.Func<double? , double? , double? >)((sum, x) =>
				{
					return sum != null && x != null ? sum + (x - mean) * (x - mean) : null;
				}), 0);
				// Sample standard deviation (n - 1 divisor) divided by sqrt(n). Example: values 2,
				// 4, 6 give mean 4, vsum 8, sqrt(8/2)=2, then 2/sqrt(3) ≈ 1.155.
				std = TypeScript.Math.sqrt((double)vsum / (num - 1)) / TypeScript.Math.sqrt(num);
				v = new System.Collections.Generic.List<IVariability>();
				// Iterates the original samples, not the filtered ones, so the output has one
				// entry per input position and stays aligned with the series.
				foreach (var n in  samples)
				{
					if (n != null && !TypeScript.Functions.isNaN(n))
					{
						TypeScript.ArrayExtension.push(v, _Variability._from(std, std, (double)n));
						continue;
					}
					// Null or NaN samples keep their slot with a placeholder bar that has no join
					// value.
					v.Add(_Variability._illegal());
				}
				return v;
			}
			return null;
		}

	}
	/// <summary>
	/// Class for Variability value.
	/// </summary>
	public  class _Variability : IVariability
	{
		private double _plus;
		/// <summary>
		/// Creates an instance of the class.
		/// </summary>
		/// <param name="plus">Maximum value.</param>
		/// <param name="minus">Minimum value.</param>
		/// <param name="join">Joining value.</param>
		public static IVariability _from(double ? plus, double ? minus, double join)
		{
			// A NaN join yields null instead of a bar.
			if (TypeScript.Functions.isNaN(join))
			{
				return null;
			}
			return new _Variability(plus, minus, join);
		}
		/// <summary>
		/// Create illegal Variablity object.
		/// </summary>
		 public static IVariability _illegal()
		{
			return new _Variability(2, 2, null);
		}
		public double plus
		{
			get
			{
				return this._plus;
			}
		}
		public  void setPlus(double ? value)
		{
			// Null or NaN becomes 2, the same value _illegal passes in.
			if (value == null || TypeScript.Functions.isNaN(value))
			{
				this._plus = 2;
				return;
			}
			this._plus = (double)value;
		}
		private double _minus;
		public double minus
		{
			get
			{
				return this._minus;
			}
		}
		public  void setMinus(double ? value)
		{
			if (value == null || TypeScript.Functions.isNaN(value))
			{
				this._minus = 2;
				return;
			}
			this._minus = (double)value;
		}
		private double ? _join;
		public double ? join
		{
			get
			{
				return this._join;
			}
			set
			{
				// Null or NaN assignments are ignored and the previous join is kept, while the
				// constructor stores null directly.
				if (value != null && !TypeScript.Functions.isNaN(value))
				{
					this._join = value;
				}
			}
		}

		protected _Variability(double ? plus, double ? minus, double ? join)
		{
			setPlus(plus);
			setMinus(minus);
			this._join = join;
		}
	}
}
