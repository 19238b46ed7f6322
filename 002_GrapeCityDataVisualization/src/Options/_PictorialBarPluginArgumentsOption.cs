using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	/**
	* @internal
	* _PictorialBarPluginArgumentsOption
	*/
	public class _PictorialBarPluginArgumentsOption : _Option, IPictorialBarPluginArgumentsOption
	{
		string _symbolShape = null;
		
		/**
		* @en
		* Extend to use predefined shapes.
		* @example
		* plot.pictorialBar.argumentAxis.customElements: {
		* symbolShape: ["Image1", "Image2",...]
		*}
		*/

		/**
		* @ja
		* 定義済みのシェイプを使用するために拡張します。
		* @example
		* plot.pictorialBar.argumentAxis.customElements:{
		*   symbolShape: ["画像1", "画像2",...]
		*}
		*/
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true/*writeThrough*/)]
		[_JsonDeserializerConverter(typeof(_JsonStringConverter), true/*writeThrough*/)]
		public string symbolShape
		{
			get { return _symbolShape; }
			set
			{
				if (_symbolShape != value)
				{
					_symbolShape = value;
				}
			}
		}

		List<IValueOption> _symbolSize = null;

		/**
		* @en
		* The size of symbol.<br />
		* The position of {@link GrapeCity.DataVisualization.Chart.IPictorialBarPluginArgumentsOption.symbolTranslate} is same.<br />
		* See {@link https://echarts.apache.org/option.html#series-pictorialBar.symbolSize symbolSize}.<br />
		* ({@link https://echarts.apache.org/next/option.html#series-pictorialBar.symbolSize symbolSize})
		* @example
		*  symbolSize: "20px" // number{single}, string{single}  is pixel, width and height.
		* @example
		*  symbolSize: ["20px","30px"] // number[], string[]  index[0] is width, index[1] is height.
		* @example
		*  symbolSize: "50%" // number{single}, string{single}  is percentage, width and height.
		* @example
		*  symbolSize: ["20px", "50%"] // number[],string[] index[0] is width, index[1] is height.
		*/

		/**
		* @ja
		* シンボルのサイズ。<br />
		* {@link GrapeCity.DataVisualization.Chart.IPictorialBarPluginArgumentsOption.symbolTranslate} の位置が同じであります。<br />
		* {@link https://echarts.apache.org/option.html#series-pictorialBar.symbolSize symbolSize}を参考してください<br />
		*  ({@link https://echarts.apache.org/next/option.html#series-pictorialBar.symbolSize symbolSize})
		* @example
		*  symbolSize: "20px" // number{single}, string{single} ピクセル 幅と高さです。
		* @example
		*  symbolSize: ["20px","30px"] // number[], string[] index[0] 幅です, index[1] 高さです。
		* @example
		*  symbolSize: "50%" // number{single}, string{single}  パーセンテージ。 幅と高さです。
		* @example
		*  symbolSize: ["20px", "50%"] // number[],string[] index[0] 幅です, index[1] 高さです。
		*/
		[_JsonDeserializerConverter(typeof(_JsonArrayPixelPercentageValueOptionArrayConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberPixelPercentageValueOptionArrayConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonStringPixelPercentageValueOptionArrayConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectValueOptionArrayConverter), false, false)]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[Validator(typeof(_ValueOptionWithPixelPercentageArrayValidator), false, 0, null, 2)]
		public List<IValueOption> symbolSize
		{
			get { return _symbolSize; }
			set
			{
				value = new _ValueOptionWithPixelPercentageArrayValidator(false, 0, null, 2).validate(value, "symbolSize", this);
				if (_symbolSize != value)
				{
					_symbolSize = value;
				}
			}
		}

		bool _symbolRepeat = false;
		
		/**
		* @en
		* The pictorial shapes used to draw bar in a line.<br />
		* If the value is true,repeat is used to draw and the repeat infinitely.<br />
		* If the value is a number,repeat is used to draw and the repeat times is equal to the number.<br />
		* symbolRepeat: "80px"
		* symbolRepeat: "80%"
		* @example
		* series.customElements.symbolRepeat: "20px"
		*/

		/**
		* @ja
		* グラフィカルな形状は、線形棒を行うために使用されます。<br />
		* もし値が true の場合は繰り返しを使用して描画し、無限に繰り返します。<br />
		* もし値が数字の場合は繰り返しを使用して描画し、回数は数字と等しくなります。:<br />
		* symbolRepeat: "80px"
		* symbolRepeat: "80%"
		* @example
		* series.customElements.symbolRepeat:  "20px"
		*/
		[_JsonDeserializerConverter(typeof(_JsonBooleanConverter), true/*writeThrough*/)]
		public bool symbolRepeat
		{
			get { return _symbolRepeat; }
			set
			{
				if (_symbolRepeat != value)
				{
					_symbolRepeat = value;
				}
			}
		}

		double? _symbolMargin = null;

		/**
		* @en
		* The symbol margin.<br />
		* The symbol is divided according to the number of points.<br />
		* symbol margin relative or absolute.<br />
		* For example,when margin is relative "10%",<br />
		* it divides the rectangle equally according to the number of points (horizontal or vertical is determined by the direction of series.pictorialBar.column().horizontal().vertical()).<br />
		* (When the width of the rectangle is greater than the height,it is divided horizontally,when the width of the rectangle is less than the height,it is divided vertically).<br />
		* The bars are arranged on the right.<br />
		* For example,when margin is absolute value "20px",<br />
		* it takes width(or height) as interval.<br />
		* The size of symbol may be scale(see {@link https://echarts.apache.org/option.html#series-pictorialBar.symbolSize symbolSize} for details).
		* @example
		* series.customElements.symbolMargin: "10%"
		*/

		/**
		* @ja
		* シンボルのマージンです。<br />
		* シンボルは、ポイントの数につれて分けられています。<br />
		* シンボルのマージンは相対的または絶対的です。<br />
		* たとえば、マージンが相対の場合「10%」は、<br />
		* （ポイントの数につれて（横向きまたは縦向きは、series.pictorialBar.column().horizontal()/series.pictorialBar.column().vertical()の方向により属します。<br />
		* （四角形の幅が高さより大きい場合は、横向きを分割、四角形の幅が高さより低い場合は、縦向きを分割します。<br />
		* 右側にバーを配置されます。<br />
		* たとえば、マージンが絶対値の場合「20px」は<br />
		* 幅（または高さ）に配置されます。シンボルのサイズは、拡大率ことがあります（詳しくは参照{@link https://echarts.apache.org/option.html#series-pictorialBar.symbolSize symbolSize}）。
		* @example
		* series.customElements.symbolMargin: "10%"、
		*/
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true/*writeThrough*/)]
		public double? symbolMargin
		{
			get { return _symbolMargin; }
			set
			{
				if (_symbolMargin != value)
				{
					_symbolMargin = value;
				}
			}
		}

		double? _symbolRotate = null;
		
		/**
		* @en
		* The rotate angle of symbol.<br />
		* In degree.<br />
		* See {@link https://echarts.apache.org/option.html#series-pictorialBar.symbolRotate symbolRotate}.<br />
		* ({@link https://echarts.apache.org/next/option.html#series-pictorialBar.symbolRotate symbolRotate})
		* @example
		* series.customElements.symbolMargin: 180 // number{single}  is angle in degrees.
		* @example
		* series.customElements.symbolMargin: {dataIndex:180}//IIndexMapValueOption.
		*/

		/**
		* @ja
		* シンボルの回転の角度です。<br />
		* 「度」単位です。<br />
		* {@link https://echarts.apache.org/option.html#series-pictorialBar.symbolRotate symbolRotate}を参考してください。<br />
		* ({@link https://echarts.apache.org/next/option.html#series-pictorialBar.symbolRotate symbolRotate})
		* @example
		* series.customElements.symbolMargin: 180 // number{single} 角度単位です。
		* @example
		* series.customElements.symbolMargin: {dataIndex:180}//IIndexMapValueOption。
		*/
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true/*writeThrough*/)]
		public double? symbolRotate
		{
			get { return _symbolRotate; }
			set
			{
				if (_symbolRotate != value)
				{
					_symbolRotate = value;
				}
			}
		}

		/**
		* @constructor
		* @param option
		* @param strictMode
		*/
		public _PictorialBarPluginArgumentsOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			_symbolShape = null;
			_symbolSize = null;
			_symbolRepeat = false;
			_symbolMargin = null;
			_symbolRotate = null;

			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}
	}
}
