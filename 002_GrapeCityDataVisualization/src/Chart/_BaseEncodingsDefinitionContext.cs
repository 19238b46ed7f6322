/*
 * Holds one plot's set of encoding definitions so that derived contexts can fill them in. These
 * are legend-style slots (color, shape, size, background color, lightness), three lists of content
 * definitions (text, tooltip, extend) and a filter slot. The constructor stores the plot
 * definition and takes its data schema from it. It creates the three lists empty, while the legend
 * and filter slots stay null until something assigns them.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 编码定义构建上下文基类
    /// </summary>
    public abstract class _BaseEncodingsDefinitionContext : IEncodingsDefinitionContext
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="plotDefinition">图定义</param>
        public _BaseEncodingsDefinitionContext(IPlotDefinition plotDefinition)
        {
            //初始化
            this._plotDefinition = plotDefinition;
            // The schema is read once here and kept in this property, so a later change to
            // plotDefinition._dataSchema is not seen through this context.
            this._dataSchema = plotDefinition._dataSchema;
            // The lists start empty rather than null so builders can append at once, but their
            // setters are public, so a caller can still replace a list with another one or with
            // null.
            this._textEncodingDefinitions = new List<IAggregateContentEncodingDefinition>();
            this._tooltipEncodingDefinitions = new List<IAggregateContentEncodingDefinition>();
            this._extendEncodingDefinitions = new List<IAggregateContentEncodingDefinition>();
        }

        /// <summary>
        /// 图定义
        /// </summary>
        public IPlotDefinition _plotDefinition { get; private set; }

        /// <summary>
        /// 数据类型声明
        /// </summary>
        public IDataSchema _dataSchema { get; private set; }

        /// <summary>
        /// 颜色编码定义
        /// </summary>
        public IEncodingLegendDefinition _colorEncodingDefinition { get; set; }

        /// <summary>
        /// 形状编码定义
        /// </summary>
        public IEncodingLegendDefinition _shapeEncodingDefinition { get; set; }

        /// <summary>
        /// 大小编码定义
        /// </summary>
        public IEncodingLegendDefinition _sizeEncodingDefinition { get; set; }

        /// <summary>
        /// 背景颜色编码定义
        /// </summary>
        public IEncodingLegendDefinition _backgroundColorEncodingDefinition { get; set; }

        /// <summary>
        /// 明度编码定义
        /// </summary>
        public IEncodingLegendDefinition _lightnessEncodingDefinition { get; set; }

        /// <summary>
        /// 文本编码定义
        /// </summary>
        public List<IAggregateContentEncodingDefinition> _textEncodingDefinitions { get; set; }

        /// <summary>
        /// 提示编码定义
        /// </summary>
        public List<IAggregateContentEncodingDefinition> _tooltipEncodingDefinitions { get; set; }

        /// <summary>
        /// 扩展编码定义
        /// </summary>
        public List<IAggregateContentEncodingDefinition> _extendEncodingDefinitions { get; set; }

        /// <summary>
        /// 筛选编码定义
        /// </summary>
        public IFilterDefinition _filterEncodingDefinition { get; set; }
    }
}
