/*
 * Holds a list of plot options plus a config option, both null until a JSON element is applied
 * through _JsonOptionConverter._fromJsonString; the converter attributes on each property name the
 * forms it accepts.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class _PlotPointsOption : _Option, IPlotPointsOption {
		#region ordinary properties

		List<IPlotOption> _plots;

		IPlotPointsConfigOption _config;

		/// <summary>
		/// Three converters are listed for plots: array, null and object, with both option
		/// converters tagged "_PlotOption".
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonArrayOptionArrayConverter), new object[] {true, "_PlotOption"})]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] {true})]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), new object[] {true, "_PlotOption"})]
		public List<IPlotOption> plots{
			get{return _plots;}
			set{
				if(_plots != value){
					_plots = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] {false})]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), new object[] {false, "_PlotPointsConfigOption"})]
		public IPlotPointsConfigOption config{
			get{return _config;}
			set{
				if(_config != value){
					_config = value;
				}
			}
		}
		#endregion

		#region ctor
		public _PlotPointsOption(
			JsonElement? option = null, 
			bool? strictMode = null
		) : base(
			null, 
			strictMode
		) {
			// #region 1. 设置所有属性的初始值
			_plots = null;
			
			_config = null;
			// #endregion 1

			// #region 2. 设置属性值(根据option和缺省值规则)
			if(option != null){
				_JsonOptionConverter._fromJsonString(
					this, 
					option, 
					strictMode
				);
			}
			// #endregion 2
		}
		#endregion

		#region method
		#endregion
	}
}
