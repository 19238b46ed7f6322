/*
 * Holds the settings of a polynomial trendline: the order, an optional intercept and an optional
 * forecast, on top of the base trendline option. Defaults are written first, order 2 and intercept
 * and forecast null, and any JSON element is applied only after them.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
	public class _PolynomialTrendlineOverlayOption : _TrendlineOverlayOption, IPolynomialTrendlineOverlayOption {
		#region ordinary properties
		double _order;

		double? _intercept;

		ITrendlineForecastOption _forecast;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] {true})]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] {true})]
		public override string type{get{return __type;}set{}}

		[_JsonDeserializerConverter(typeof(_JsonIntegerConverter), new object[] {true})]
		[Validator(
			typeof(_NumberValidator), 
			new object[]{false, 2, 6, true, true}
		)]
		public double order{
			get{return _order;}
			set{
				// The stored value is whatever _NumberValidator returns for the input, reported
				// under the name Trendline.Polynomial.order; the default 2 in the constructor is
				// written to the field directly and skips this step.
				value = new _NumberValidator(
					((bool?)false) == true,
					((double)2),
					((double)6), 
					((bool?)true) == true,  
					((bool?)true) == true
				).validate(
					value, 
					@"Trendline.Polynomial.order", 
					this
				);
				if(_order != value){
					_order = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] {true})]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] {true})]
		public double? intercept{
			get{return _intercept;}
			set{
				if(_intercept != value){
					_intercept = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] {false})]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), new object[] {false, "_TrendlineForecastOption"})]
		public ITrendlineForecastOption forecast{
			get{return _forecast;}
			set{
				if(_forecast != value){
					_forecast = value;
				}
			}
		}
		#endregion

		#region ctor
		public _PolynomialTrendlineOverlayOption(
			JsonElement? option = null, 
			bool? strictMode = null
		) : base(
			null, 
			strictMode
		) {
			// #region 1. 设置所有属性的初始值
			__type = @"polynomial";
			
			_order = 2;
			
			_intercept = null;
			
			_forecast = null;
			// #endregion 1

			// #region 2. 设置属性值(根据option和缺省值规则)
			if(option != null){
				JsonOption.to(this, option, strictMode);
			}
			// #endregion 2
		}
		#endregion
	}
}
