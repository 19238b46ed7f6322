/*
 * Holds one optional number, radius, for a radial layout plugin; it starts null and is set from
 * JSON when an element is passed to the constructor.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class _RadialCartesianCoordinateSystemLayoutPluginArgumentsOption : _Option, IRadialCartesianCoordinateSystemLayoutPluginArgumentsOption {
		#region ordinary properties

		double? _radius;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] {true})]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] {true})]
		[Validator(
			typeof(_NumberOrNullValidator), 
			new object[]{true, 0, 1, true}
		)]
		public double? radius{
			get{return _radius;}
			set{
				// Every assignment through this setter goes through _NumberOrNullValidator under
				// the name radius, and the validator's result is what gets stored; the null
				// default in the constructor is written to the field directly.
				value = new _NumberOrNullValidator(
					((bool?)true) == true,
					((double?)0),
					((double?)1), 
					((bool?)true) == true, false, false, false
				).validate(
					value, 
					@"radius", 
					this
				);
				if(_radius != value){
					_radius = value;
				}
			}
		}
		#endregion

		#region ctor
		public _RadialCartesianCoordinateSystemLayoutPluginArgumentsOption(
			JsonElement? option = null, 
			bool? strictMode = null
		) : base(
			null, 
			strictMode
		) {
			// #region 1. 设置所有属性的初始值
			_radius = null;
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
