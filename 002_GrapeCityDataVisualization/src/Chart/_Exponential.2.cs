/*
 * Models the exponential curve y = scale·e^(rate·x) so that it can be fitted by linear least
 * squares on logarithms. matrixX and matrixY turn raw points into design and target columns, with
 * ln(y) as the target. setCoefficients takes the solved values back into [scale, rate] form and
 * stores them. y and expression then evaluate and print the curve. When intercept is set, it fixes
 * the scale, and only the rate is fitted.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _Exponential : GrapeCity.DataVisualization.Chart.IEquation, GrapeCity.DataVisualization.Chart.IFunction
	{
		/// <summary>
		/// Ordered as [scale, rate]. It stays null until setCoefficients succeeds, so y and
		/// expression depend on that call happening first.
		/// </summary>
		private System.Collections.Generic.List<double> coefficients;
		private double? interceptValue;
		public System.Nullable<double> intercept
		{
			get
			{
				return this.interceptValue;
			}
			set
			{
				// A value is stored only when TypeOf matches the dt.j string; any other value
				// leaves the previous intercept in place, including the null given by the default
				// constructor argument.
				if (GrapeCity.DataVisualization.TypeScript.Functions.TypeOf(value) == dt.j("", 61007))
				{
					this.interceptValue = value;
				}
			}
		}
		public _Exponential(double? intercept = default(double?))
		{
			this.intercept = intercept;
		}

		public string type()
		{
			return dt.j("", 59519);
		}

		public System.Nullable<double> y(System.Nullable<double> x)
		{
			if (GrapeCity.DataVisualization.TypeScript.Functions.TypeOf(x) == dt.j("", 57585) && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(x))
			{
				// Fewer stored coefficients than ds.a(2) yields null instead of a value.
				if (coefficients.Count >= ds.a(2))
				{
					double scale = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(coefficients, ds.a(0));
					double rate = GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(coefficients, ds.a(1));
					// For example, scale 2, rate 0.5 and x 2 give 2·e^1 ≈ 5.437.
					return new System.Nullable<double>(scale * GrapeCity.DataVisualization.TypeScript.Math.exp(x.HasValue ? new double?(rate * x.GetValueOrDefault()) : (double?)null));
				}
			}

			return default(System.Nullable<double>);
		}

		public bool setCoefficients(System.Collections.Generic.List<double> coef)
		{
			if (coef != null)
			{
				// With a fixed intercept, the solver returns only the rate, found at position
				// ds.a(0), and the intercept is reinserted as the scale.
				if (intercept.HasValue)
				{
					coef = new System.Collections.Generic.List<double>(new double[] {intercept.Value, GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(coef, ds.a(0))});
				}
				else
				{
					// Without an intercept, the first solved value is ln(scale) because matrixY
					// used logarithms, so exp restores it; for example, a solved 0.693 gives a
					// scale of about 2.
					coef = new System.Collections.Generic.List<double>(new double[] {GrapeCity.DataVisualization.TypeScript.Math.exp(new double?(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(coef, ds.a(0)))), GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(coef, ds.a(1))});
				}
				// A NaN in either converted value rejects the fit and keeps any earlier
				// coefficients.
				if (!GrapeCity.DataVisualization.TypeScript.Functions.isNaN(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(coef, ds.a(0))) && !GrapeCity.DataVisualization.TypeScript.Functions.isNaN(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(coef, ds.a(1))))
				{
					coefficients = GrapeCity.DataVisualization.TypeScript.ArrayExtension.slice(coef);
					return ds.a(1) != 0;
				}

				return ds.a(0) != 0;
			}

			return ds.a(0) != 0;
		}

		public System.Collections.Generic.List<System.Collections.Generic.List<double>> matrixX(System.Collections.Generic.List<double?> xs)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<double>> result = new System.Collections.Generic.List<System.Collections.Generic.List<double>>();
			// The constant column, one ds.d(1) per point, is added only when the scale is fitted;
			// with a fixed intercept the design has just the x column.
			if (!intercept.HasValue)
			{
				GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(result, new System.Collections.Generic.List<double>[] {GrapeCity.DataVisualization.TypeScript.ArrayExtension.map<double, double?>(xs, v => ds.d(1))});
			}

			// Null x values enter the design as ds.d(0).
			GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(result, new System.Collections.Generic.List<double>[] {GrapeCity.DataVisualization.TypeScript.ArrayExtension.map<double, double?>(xs, v => v.HasValue ? v.Value : ds.d(0))});
			return result;
		}

		public System.Collections.Generic.List<System.Collections.Generic.List<double>> matrixY(System.Collections.Generic.List<double?> ys)
		{
			System.Collections.Generic.List<System.Collections.Generic.List<double>> result = new System.Collections.Generic.List<System.Collections.Generic.List<double>>();
			// Taking logs makes ln(y) = ln(scale) + rate·x linear in the unknowns.
			System.Collections.Generic.List<double> logs = GrapeCity.DataVisualization.TypeScript.ArrayExtension.map<double, double?>(ys, v => GrapeCity.DataVisualization.TypeScript.Math.log(v));
			if (intercept.HasValue)
			{
				// With a fixed scale, ln(intercept) is moved to the target side, so the fit solves
				// ln(y) − ln(intercept) = rate·x.
				double logIntercept = GrapeCity.DataVisualization.TypeScript.Math.log(intercept);
				GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(result, new System.Collections.Generic.List<double>[] {GrapeCity.DataVisualization.TypeScript.ArrayExtension.map<double, double>(logs, v => v - logIntercept)});
				return result;
			}

			GrapeCity.DataVisualization.TypeScript.ArrayExtension.push(result, new System.Collections.Generic.List<double>[] {logs});
			return result;
		}

		public Expression expression()
		{
			Expression result = Expression._fx();
			// Prints the stored scale with ds.d(26) as its digits argument, then a variable,
			// raised to a power built from the second coefficient and another variable; it fails
			// if coefficients was never set.
			result.append(Expression._eq()).append(Expression._multiplyNum(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(coefficients, ds.a(0)), ds.d(26), ds.a(1) != 0)).join(Expression._var(dt.j("", 59526))).raise(new Expression(dt.j("", 58840)).append(Expression._multiplyNum(GrapeCity.DataVisualization.TypeScript.ArrayExtension.@get(coefficients, ds.a(1)), ds.d(32), ds.a(1) != 0)).join(Expression._var(dt.j("", 58839))));
			return result;
		}
	}
}
