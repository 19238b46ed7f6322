/*
 * Holds one number, space, which starts at 0 and changes from that only through its setter or when
 * a JSON element is passed to the constructor and handed to JsonOption.to.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class _PointSpacePolicyPluginArgumentsOption : _Option, IPointSpacePolicyPluginArgumentsOption {
		#region ordinary properties

		double _space;

		/// <summary>
		/// No validator is attached, so any double, negative values included, is stored as given.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] {true})]
		public double space{
			get{return _space;}
			set{
				if(_space != value){
					_space = value;
				}
			}
		}
		#endregion

		#region ctor
		public _PointSpacePolicyPluginArgumentsOption(
			JsonElement? option = null, 
			bool? strictMode = null
		) : base(
			null, 
			strictMode
		) {
			// #region 1. 设置所有属性的初始值
			_space = 0;
			// #endregion 1

			// #region 2. 设置属性值(根据option和缺省值规则)
			if(option != null){
				JsonOption.to(this, option, strictMode);
			}
			// #endregion 2
		}
		#endregion

		#region method
		#endregion
	}
}
