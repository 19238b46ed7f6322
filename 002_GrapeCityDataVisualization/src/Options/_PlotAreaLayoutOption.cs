using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	/**
	* @internal
	* _PlotAreaLayoutOption
	*/
	public class _PlotAreaLayoutOption : _Option, IPlotAreaLayoutOption
	{
		List<IValueOption> _rowHeights = null;
		
		/**
		* @en
		* The row height value list for all rows of plot area.<br/>
		* You may set it with following rules of {@link GrapeCity.DataVisualization.Chart.IValueOption}:<br/>
		* number, it is considered as pixel value and fixed to the value.<br/>
		* string, if it ends with 'px', it is considered as pixel value, otherwise, it is considered as relative value, like '1*', and it is calculated accordingto the star value circumstance of current chart.<br/>
		* object like {value:&lt;value>,type:&lt;px|star>}.<br/>
		* array, it can be any of above, each row will take the value from the items with corresponding index. If the value count is less than rows count, the rest rows will get full empty space.
		* @example
		* // set the height of each plot area row the same star value.
		* {rowHeights: [1, "1*", {value:1,type:"star"}]}
		* // set the height of first row equal 20 px
		* {rowHeights: [{"value":20, "type": "px"}]}
		* // set the height of the second row equal to 20 px, the rest rows will share empty space together.
		* {rowHeights: [null, {"value":20, "type": "px"}]}
		*/

		/**
		* @ja
		* プロット領域のすべての行の行の高さ値のリスト。<br/>
		* {@link GrapeCity.DataVisualization.Chart.IValueOption} <br/>次の規則で設定できます.<br/>
		* 数字。 ピクセル値とみなされ、その値に修正されます。<br/>
		* string。末尾が「px」の場合は、ピクセル値と見なされます。そうでない場合、それは「1 *」のような相対値と見なされ、現在のチャートのスター値の状況に従って計算されます。<br/>
		* {value：<value> ， type：<px | star> }のようなオブジェクト。<br/>
		* 配列。これは上記のような何でもかまわない。各行は、対応するインデックスを持つ項目から値を取得します。 値の数が行数より少ない場合、残りの行は完全空白スペースになります。
		* @example
		* // 各プロット面積行の高さと同じ手アスタリスク値を設定します。
		* {rowHeights: [1, "1*", {value:1,type:"star"}]}
		* // 最初の行の高さを20pxに等しく設定します。
		* {rowHeights: [{"value":20, "type": "px"}]}
		* // 2行目の高さを20pxに等しく設定します。残りの行は空のスペースを分け合います。
		* {rowHeights: [null, {"value":20, "type": "px"}]}
		*/
		[_JsonDeserializerConverter(typeof(_JsonArrayPixelStarValueOptionArrayConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonStringPixelStarValueOptionArrayConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberPixelValueOptionArrayConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectValueOptionArrayConverter), false, false, false)]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[Validator(typeof(_ValueOptionPixelStarValidator), false)]
		public List<IValueOption> rowHeights
		{
			get { return _rowHeights; }
			set
			{
				value = new _ValueOptionPixelStarValidator(false).validate(value, "rowHeights", this);
				if (_rowHeights != value)
				{
					_rowHeights = value;
				}
			}
		}

		List<IValueOption> _columnWidths = null;
		
		/**
		* @en
		* The column width value list for all columns of plot area.<br/>
		* The element rules is same as {@link GrapeCity.DataVisualization.Chart.IPlotAreaLayoutOption.rowHeights}.
		*/

		/**
		* @ja
		* プロット領域のすべての列のの列幅値のリスト。<br/>
		* 要素規則は {@link GrapeCity.DataVisualization.Chart.IPlotAreaLayoutOption.rowHeights} と同じです。
		*/
		[_JsonDeserializerConverter(typeof(_JsonArrayPixelStarValueOptionArrayConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonStringPixelStarValueOptionArrayConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberPixelValueOptionArrayConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectValueOptionArrayConverter), false, false, false)]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[Validator(typeof(_ValueOptionPixelStarValidator), false)]
		public List<IValueOption> columnWidths
		{
			get { return _columnWidths; }
			set
			{
				value = new _ValueOptionPixelStarValidator(false).validate(value, "columnWidths", this);
				if (_columnWidths != value)
				{
					_columnWidths = value;
				}
			}
		}

		/**
		* @constructor
		* @param option
		* @param strictMode
		*/
		public _PlotAreaLayoutOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			_columnWidths = null;
			_rowHeights = null;

			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}
	}
}
