/*
 * Holds a style with four separate border styles, one per side, each null unless set or read from
 * JSON. clone builds a fresh instance with the same strict mode, copies the base style and the
 * stored option into it, then copies each border through the shared clone maker.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class _QuadrangleStyleOption : _BaseStyleOption, IQuadrangleStyleOption {
		#region ordinary properties

		IStyleOption _leftBorder;

		IStyleOption _topBorder;

		IStyleOption _rightBorder;

		IStyleOption _bottomBorder;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] {true})]
		[_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), new object[] {true})]
		public IStyleOption leftBorder{
			get{return _leftBorder;}
			set{
				if(_leftBorder != value){
					_leftBorder = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] {true})]
		[_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), new object[] {true})]
		public IStyleOption topBorder{
			get{return _topBorder;}
			set{
				if(_topBorder != value){
					_topBorder = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] {true})]
		[_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), new object[] {true})]
		public IStyleOption rightBorder{
			get{return _rightBorder;}
			set{
				if(_rightBorder != value){
					_rightBorder = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] {true})]
		[_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), new object[] {true})]
		public IStyleOption bottomBorder{
			get{return _bottomBorder;}
			set{
				if(_bottomBorder != value){
					_bottomBorder = value;
				}
			}
		}
		#endregion

		#region ctor
		public _QuadrangleStyleOption(
			JsonElement? option = null, 
			bool? strictMode = null
		) : base(
			null, 
			strictMode
		) {
			// #region 1. 设置所有属性的初始值
			_leftBorder = null;
			
			_topBorder = null;
			
			_rightBorder = null;
			
			_bottomBorder = null;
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

		/// <summary>
		/// Declared with new, so it hides the base clone: a call through a base-typed reference
		/// runs the base version, not this one.
		/// </summary>
		new public IQuadrangleStyleOption clone(){
			JsonElement? emptyOption = null;
			var bi_option = new _QuadrangleStyleOption(
				emptyOption, 
				_strictMode
			);
			
			// 调用基类(父类)的copy方法, 拷贝子类的内容
			_copyStyleTo(bi_option);
			
			// The borders are assigned after this step, so the cloned borders are the final border
			// values on the copy.
			bi_option._setOption(option());
			
			// Each non-null border is replaced by the clone maker's copy rather than sharing the
			// original reference; a null border stays null instead of being passed to the clone
			// maker.
			bi_option.leftBorder = _leftBorder != null ? _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(
				_leftBorder
			) : null;
			
			bi_option.topBorder = _topBorder != null ? _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(
				_topBorder
			) : null;
			
			bi_option.rightBorder = _rightBorder != null ? _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(
				_rightBorder
			) : null;
			
			bi_option.bottomBorder = _bottomBorder != null ? _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(
				_bottomBorder
			) : null;
			
			return bi_option;
		}
		#endregion
	}
}
