/*
 * Holds the settings of a power trendline, which adds only an optional forecast to the base
 * trendline option and fixes its type to "power".
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
	public class _PowerTrendlineOverlayOption : _TrendlineOverlayOption, IPowerTrendlineOverlayOption {
		#region ordinary properties
		ITrendlineForecastOption _forecast;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] {true})]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] {true})]
		public override string type{get{return __type;}set{}}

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
		public _PowerTrendlineOverlayOption(
			JsonElement? option = null, 
			bool? strictMode = null
		) : base(
			null, 
			strictMode
		) {
			// #region 1. 设置所有属性的初始值
			__type = @"power";
			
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
