/*
 * Models a Fourier series y = a0 + Σ (a·cos(f·h·x) + b·sin(f·h·x)) for least-squares fitting. Here
 * h is a harmonic number taken from the coefficient index, and f is derived from the period.
 * matrixX builds a constant column followed by cosine/sine column pairs per harmonic, up to order.
 * matrixY passes the y values through, and setCoefficients stores the solved list. y and
 * expression then walk that list: one constant first, then a cos/sin pair per harmonic.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _Fourier : GrapeCity.DataVisualization.Chart.IEquation, GrapeCity.DataVisualization.Chart.IFunction
	{
		private System.Collections.Generic.List<double> coefficients;
		private double? orderValue;
		private double? periodValue;
		/// <summary>
		/// Computed once in the constructor from period; y and expression use it, while matrixX
		/// recomputes its own factor from the current period.
		/// </summary>
		private double frequency;
		public double? order
		{
			get
			{
				return this.orderValue;
			}
			set
			{
				// The order is kept only when TypeOf matches the dt.j string and the value is
				// above ds.d(0); otherwise it stays as it was.
				if (GrapeCity.DataVisualization.TypeScript.Functions.TypeOf(value) == dt.j("", 61984) && value.GetValueOrDefault() > ds.d(0) && value.HasValue)
				{
					this.orderValue = value;
				}
			}
		}
		public double? period
		{
			get
			{
				// An unset period reads as _PI2·ds.d(24), so period.Value never throws here.
				if (!this.periodValue.HasValue)
				{
					return new double?(_Utility._PI2 * ds.d(24));
				}

				return this.periodValue;
			}
			set
			{
				// Null or non-positive periods are ignored, keeping the previous or default
				// period.
				if (value.HasValue && value.GetValueOrDefault() > ds.d(0))
				{
					this.periodValue = value;
				}
			}
		}
		public _Fourier(double? order = default(double?), double? period = default(double?))
		{
			this.order = order;
			this.period = period;
			// Relies on the period getter's default when no valid period was passed.
			this.frequency = ds.d(24) * _Utility._PI2 / this.period.Value;
		}

		public string type()
		{
			return dt.j("", 57959);
		}

		public System.Nullable<double> y(System.Nullable<double> x)
		{
			if (GrapeCity.DataVisualization.TypeScript.Functions.TypeOf(x) != dt.j("", 61981) || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(x))
			{
				return default(System.Nullable<double>);
			}

			// The coefficient at ds.a(0) is the constant term; the loop then reads pairs starting
			// at ds.a(1).
			double result = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(coefficients, ds.a(0));
			for (int i = ds.a(1); i < coefficients.Count; i += ds.a(2))
			{
				// The harmonic number grows by one step for each coefficient pair advanced, so the
				// first pair is harmonic ds.d(1).
				double harmonic = (i - ds.a(1)) / ds.d(24) + ds.d(1);
				double f = frequency * harmonic;
				double? angle = x.HasValue ? new double?(f * x.GetValueOrDefault()) : (double?)null;
				// Within each pair, the first coefficient scales the cosine and the second scales
				// the sine of the same angle.
				result = result + (GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(coefficients, i) * GrapeCity.DataVisualization.TypeScript.Math.cos(angle) + GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(coefficients, i + ds.a(1)) * GrapeCity.DataVisualization.TypeScript.Math.sin(angle));
			}

			return new System.Nullable<double>(result);
		}

		public bool setCoefficients(System.Collections.Generic.List<double> coef)
		{
			if (coef != null)
			{
				// A fit is accepted only with more than ds.a(1) coefficients and a non-NaN
				// frequency; otherwise earlier coefficients are kept.
				if (coef.Count > ds.a(1))
				{
					if (!GrapeCity.DataVisualization.TypeScript.Functions.isNaN(frequency))
					{
						coefficients = GrapeCity.DataVisualization.TypeScript.ArrayExtension.slice(coef);
						return ds.a(1) != 0;
					}
				}
			}

			return ds.a(0) != 0;
		}

		public System.Collections.Generic.List<System.Collections.Generic.List<double>> matrixX(System.Collections.Generic.List<double?> xs)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<double>> result = new System.Collections.Generic.List<System.Collections.Generic.List<double>>();
			double? m = this.order;
			// A missing order, or one below ds.a(1), falls back to ds.a(1) harmonics, so at least
			// one cos/sin pair is produced.
			if (!m.HasValue || m.GetValueOrDefault() < ds.a(1))
			{
				m = new double?((double)ds.a(1));
			}

			// The constant column matches the coefficient that y reads first.
			GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(result, new System.Collections.Generic.List<double>[] {GrapeCity.DataVisualization.TypeScript.ArrayExtension.map<double, double?>(xs, v => ds.d(1))});
			double l = _Utility._PI2 * ds.d(24) / this.period.Value;
			// Each pass adds its cosine column before its sine column, in the same order in which
			// y and expression read the solved pairs.
			for (double n = ds.d(1); n <= m.Value; n += ds.d(1))
			{
				System.Collections.Generic.List<double> cosines = new System.Collections.Generic.List<double>();
				System.Collections.Generic.List<double> sines = new System.Collections.Generic.List<double>();
				foreach (System.Nullable<double> v in xs)
				{
					// Null x values are treated as ds.d(0).
					double x = v.HasValue ? v.Value : ds.d(0);
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(cosines, new double[] {GrapeCity.DataVisualization.TypeScript.Math.cos(l * n * x)});
					GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(sines, new double[] {GrapeCity.DataVisualization.TypeScript.Math.sin(new double?(l * n * x))});
				}

				GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(result, new System.Collections.Generic.List<double>[] {cosines});
				GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(result, new System.Collections.Generic.List<double>[] {sines});
			}

			return result;
		}

		public System.Collections.Generic.List<System.Collections.Generic.List<double>> matrixY(System.Collections.Generic.List<double?> ys)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<double>> result = new System.Collections.Generic.List<System.Collections.Generic.List<double>>();
			// Nulls become ds.d(0) so that the target column stays aligned with the design rows.
			GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(result, new System.Collections.Generic.List<double>[] {GrapeCity.DataVisualization.TypeScript.ArrayExtension.map<double, double?>(ys, v => v.HasValue ? v.Value : ds.d(0))});
			return result;
		}

		public Expression expression()
		{
			Expression result = Expression._fx();
			Expression current = result.append(Expression._eq());
			for (int i = ds.a(1); i < coefficients.Count; i += ds.a(2))
			{
				double harmonic = (i - ds.a(1)) / ds.d(24) + ds.d(1);
				double f = harmonic * frequency;
				// Printed precision rises with the harmonic number but is capped at ds.d(32).
				double digits = GrapeCity.DataVisualization.TypeScript.Math.min(harmonic + ds.d(1), ds.d(32));
				// Only the first pair is printed with _multiplyNum; later pairs use _addNum so
				// that they join the previous terms.
				if (i != ds.a(1))
				{
					current = current.append(Expression._addNum(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(coefficients, i), digits, ds.a(1) != 0));
				}
				else
				{
					current = current.append(Expression._multiplyNum(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(coefficients, i), digits, ds.a(1) != 0));
				}

				// Each pair prints as coefficient·cos(f·var) followed by an added
				// coefficient·sin(f·var), reusing the same frequency and digits.
				current = current.join(Expression._cos()).join(Expression._multiplyNum(f, digits, ds.a(1) != 0)).join(Expression._var(dt.j("", 63695))).append(Expression._addNum(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(coefficients, i + ds.a(1)), digits, ds.a(1) != 0)).join(Expression._sin()).join(Expression._multiplyNum(f, digits, ds.a(1) != 0)).join(Expression._var(dt.j("", 63695)));
			}

			// The constant term is appended last, after all harmonics, even though it is stored
			// first.
			current.append(Expression._addNum(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(coefficients, ds.a(0)), ds.d(1), ds.a(0) != 0));
			return result;
		}
	}
}
