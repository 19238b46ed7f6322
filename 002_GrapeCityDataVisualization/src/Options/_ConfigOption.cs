/*
 * Holds the top-level chart configuration as one option object with eighteen properties, each kept
 * in a private backing field whose setter stores a new value only when it differs by the !=
 * operator. JSON input is handled by converters named in the attributes stacked on each property;
 * each attribute carries a converter type, and some also carry a class name string such as
 * "_BarOption". The palette, shapes and plotAreas setters pass every incoming list through a
 * validator first, so a value read back may be the validator's result rather than the list
 * assigned. The constructor sets every field to a default and only then applies the JSON element,
 * if one is given.
 */
using GrapeCity.DataVisualization.Chart;
using System.Collections.Generic;
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 图表配置
    /// </summary>
    public interface IConfigOption : IOption
    {
        /// <summary>
        /// 柱形图配置
        /// </summary>
        IBarOption bar { get; set; }
        /// <summary>
        /// 标题配置
        /// </summary>
        IHeaderOption header { get; set; }
        /// <summary>
        /// 页脚配置
        /// </summary>
        IFooterOption footer { get; set; }
        /// <summary>
        /// 调色板
        /// </summary>
        List<IPaletteItemOption> palette { get; set; }
        /// <summary>
        /// 图形数组
        /// </summary>
        List<ISymbolItemOption> shapes { get; set; }
        /// <summary>
        /// 绘图区
        /// </summary>
        List<IPlotAreaOption> plotAreas { get; set; }
        /// <summary>
        /// 绘图区的布局
        /// </summary>
        IPlotAreaLayoutOption plotAreaLayout { get; set; }
        /// <summary>
        /// 样式
        /// </summary>
        IStyleOption dvStyle { get; set; }
        /// <summary>
        /// 全局图例
        /// </summary>
        IGlobalLegendOption legend { get; set; }
        /// <summary>
        /// 选中方式
        /// </summary>
        SelectionMode selectionMode { get; set; }
        /// <summary>
        /// 选中样式
        /// </summary>
        ISelectionStyleOption selectedStyle { get; set; }
        /// <summary>
        /// 未选中样式
        /// </summary>
        ISelectionStyleOption unselectedStyle { get; set; }
        /// <summary>
        /// 选中文字样式
        /// </summary>
        ITextStyleOption selectedTextStyle { get; set; }
        /// <summary>
        /// 未选中文字样式
        /// </summary>
        ITextStyleOption unselectedTextStyle { get; set; }
        /// <summary>
        /// 默认样式
        /// </summary>
        IStyleOption style { get; set; }
        /// <summary>
        /// 默认文字样式
        /// </summary>
        ITextStyleOption textStyle { get; set; }
        /// <summary>
        /// 默认数值类型的边距
        /// </summary>
        IPaddingOption padding { get; set; }
        /// <summary>
        /// 插件
        /// </summary>
        List<IConfigPluginOption> plugins { get; set; }
    }

    /// <summary>
    /// Every setter here compares with !=, which for the interface-typed and List-typed properties
    /// is a reference comparison, so assigning an equal but distinct object still replaces the
    /// stored one.
    /// </summary>
    public class _ConfigOption : _Option, IConfigOption
    {
        /// <summary>
        /// Like header, footer, plotAreaLayout, legend and the selection and text style properties,
        /// bar lists a null converter and an object converter given a class name, and has no
        /// validator, so a value assigned from code is stored as is.
        /// </summary>
        IBarOption _bar;
        /// <summary>
        /// 柱形图配置
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_BarOption")]
        public IBarOption bar { get { return _bar; } set { if (_bar != value) { _bar = value; } } }

        /// <summary>
        /// Null until assigned or read from JSON; the object converter is given "_HeaderOption".
        /// </summary>
        IHeaderOption _header;
        /// <summary>
        /// 标题配置
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_HeaderOption")]
        public IHeaderOption header { get { return _header; } set { if (_header != value) { _header = value; } } }

        IFooterOption _footer;
        /// <summary>
        /// 页脚配置
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_FooterOption")]
        public IFooterOption footer { get { return _footer; } set { if (_footer != value) { _footer = value; } } }

        /// <summary>
        /// palette lists six converters, one named for each of array, object, string, null, number
        /// and boolean, more than any other property here. Its setter calls
        /// _PaletteItemOptionsValidator.validate with the range label "base.palette" and this
        /// object, then stores what the validator returns; this runs on every assignment, including
        /// null or the same list again, before the != check.
        /// </summary>
        List<IPaletteItemOption> _palette;
        /// <summary>
        /// 调色板
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonArrayPaletteItemOptionArrayConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectPaletteItemOptionArrayConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringPaletteItemOptionArrayConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNumberPaletteItemOptionArrayConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonBooleanPaletteItemOptionArrayConverter), true)]
        [Validator(typeof(_PaletteItemOptionsValidator), false)]
        public List<IPaletteItemOption> palette { get { return _palette; } set { value = new _PaletteItemOptionsValidator(_this.EnableValidator).validate(value, range: "base.palette", this); if (_palette != value) { _palette = value; } } }

        /// <summary>
        /// The setter routes every value through _SymbolShapesValidator with range "base.shapes"
        /// before the change check; only array, object and null converters are listed.
        /// </summary>
        List<ISymbolItemOption> _shapes;
        /// <summary>
        /// 图形数组
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonArraySymbolItemOptionArrayConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectSymbolItemOptionArrayConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [Validator(typeof(_SymbolShapesValidator), false)]
        public List<ISymbolItemOption> shapes { get { return _shapes; } set { value = new _SymbolShapesValidator(_this.EnableValidator).validate(value, range: "base.shapes", this); if (_shapes != value) { _shapes = value; } } }

        /// <summary>
        /// Both the array and object converters are given "_PlotAreaOption", and the setter stores
        /// the result of _PlotAreasValidator for range "base.plotAreas"; this is the only Validator
        /// attribute in the class whose flag is true.
        /// </summary>
        List<IPlotAreaOption> _plotAreas;
        /// <summary>
        /// 绘图区
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonArrayOptionArrayConverter), true, "_PlotAreaOption")]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionArrayConverter), true, "_PlotAreaOption")]
        [Validator(typeof(_PlotAreasValidator), true)]
        public List<IPlotAreaOption> plotAreas { get { return _plotAreas; } set { value = new _PlotAreasValidator(_this.EnableValidator).validate(value, range: "base.plotAreas", this); if (_plotAreas != value) { _plotAreas = value; } } }

        /// <summary>
        /// Built as _PlotAreaLayoutOption when read from JSON; null until set.
        /// </summary>
        IPlotAreaLayoutOption _plotAreaLayout;
        /// <summary>
        /// 绘图区的布局
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_PlotAreaLayoutOption")]
        public IPlotAreaLayoutOption plotAreaLayout { get { return _plotAreaLayout; } set { if (_plotAreaLayout != value) { _plotAreaLayout = value; } } }

        /// <summary>
        /// dvStyle and style both use _JsonObjectStyleOptionConverter with no class name, and
        /// unlike the other single-object properties their converter attributes pass true.
        /// </summary>
        IStyleOption _dvStyle;
        /// <summary>
        /// 样式
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption dvStyle { get { return _dvStyle; } set { if (_dvStyle != value) { _dvStyle = value; } } }

        /// <summary>
        /// Built as _GlobalLegendOption; no validator runs on it.
        /// </summary>
        IGlobalLegendOption _legend;
        /// <summary>
        /// 全局图例
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_GlobalLegendOption")]
        public IGlobalLegendOption legend { get { return _legend; } set { if (_legend != value) { _legend = value; } } }

        /// <summary>
        /// selectionMode is the only value-type property here, so it can never be null; the
        /// constructor starts it at SelectionMode.none, and its two converters are the string and
        /// number enum converters given typeof(SelectionMode), with no null converter listed.
        /// </summary>
        SelectionMode _selectionMode;
        /// <summary>
        /// 选中方式
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringEnumConverter), true, typeof(SelectionMode))]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNumberEnumConverter), true, typeof(SelectionMode))]
        public SelectionMode selectionMode { get { return _selectionMode; } set { if (_selectionMode != value) { _selectionMode = value; } } }

        /// <summary>
        /// selectedStyle and unselectedStyle both build _SelectionStyleOption objects but use
        /// separate fields, so setting one never changes the other.
        /// </summary>
        ISelectionStyleOption _selectedStyle;
        /// <summary>
        /// 选中样式
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_SelectionStyleOption")]
        public ISelectionStyleOption selectedStyle { get { return _selectedStyle; } set { if (_selectedStyle != value) { _selectedStyle = value; } } }

        ISelectionStyleOption _unselectedStyle;
        /// <summary>
        /// 未选中样式
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_SelectionStyleOption")]
        public ISelectionStyleOption unselectedStyle { get { return _unselectedStyle; } set { if (_unselectedStyle != value) { _unselectedStyle = value; } } }

        /// <summary>
        /// selectedTextStyle, unselectedTextStyle and textStyle all build _TextStyleOption objects,
        /// each kept in its own field.
        /// </summary>
        ITextStyleOption _selectedTextStyle;
        /// <summary>
        /// 选中文字样式
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption selectedTextStyle { get { return _selectedTextStyle; } set { if (_selectedTextStyle != value) { _selectedTextStyle = value; } } }

        ITextStyleOption _unselectedTextStyle;
        /// <summary>
        /// 未选中文字样式
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption unselectedTextStyle { get { return _unselectedTextStyle; } set { if (_unselectedTextStyle != value) { _unselectedTextStyle = value; } } }

        /// <summary>
        /// Built the same way as dvStyle but stored separately from it.
        /// </summary>
        IStyleOption _style;
        /// <summary>
        /// 默认样式
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectStyleOptionConverter), true)]
        public IStyleOption style { get { return _style; } set { if (_style != value) { _style = value; } } }

        ITextStyleOption _textStyle;
        /// <summary>
        /// 默认文字样式
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_TextStyleOption")]
        public ITextStyleOption textStyle { get { return _textStyle; } set { if (_textStyle != value) { _textStyle = value; } } }

        /// <summary>
        /// Besides the null and object converters, padding lists string and number padding
        /// converters, and its object converter gets a trailing true after "_PaddingOption" that no
        /// other object converter in this class receives.
        /// </summary>
        IPaddingOption _padding;
        /// <summary>
        /// 默认数值类型的边距
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonStringPaddingOptionConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNumberPaddingOptionConverter), false)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_PaddingOption", true)]
        public IPaddingOption padding { get { return _padding; } set { if (_padding != value) { _padding = value; } } }

        /// <summary>
        /// The converters build _ConfigPluginOption items the same way plotAreas builds plot areas,
        /// but this setter has no validator, so the list is stored as given.
        /// </summary>
        List<IConfigPluginOption> _plugins;
        /// <summary>
        /// 插件
        /// </summary>
        [_JsonDeserializerConverterAttribute(typeof(_JsonArrayOptionArrayConverter), true, "_ConfigPluginOption")]
        [_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
        [_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionArrayConverter), true, "_ConfigPluginOption")]
        public List<IConfigPluginOption> plugins { get { return _plugins; } set { if (_plugins != value) { _plugins = value; } } }

        /// <summary>
        /// _ConfigOption
        /// </summary>
        public _ConfigOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
        {
            // Fields are reset directly rather than through the setters, so no validator runs on
            // the defaults. These lines run after the base constructor, which was handed null
            // instead of option, and the JSON is applied only below, so parsed values are never
            // overwritten by these defaults.
            _bar = null;
            _header = null;
            _footer = null;
            _palette = null;
            _shapes = null;
            _plotAreas = null;
            _plotAreaLayout = null;
            _dvStyle = null;
            _legend = null;
            _selectionMode = SelectionMode.none;
            _selectedStyle = null;
            _unselectedStyle = null;
            _selectedTextStyle = null;
            _unselectedTextStyle = null;
            _style = null;
            _textStyle = null;
            _padding = null;
            _plugins = null;
            // With no element the object keeps the defaults above; strictMode has still reached
            // the base constructor.
            if (option.HasValue)
            {
                this.Initialize(option, strictMode);
            }
        }
    }
}
